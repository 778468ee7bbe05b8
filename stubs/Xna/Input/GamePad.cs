// Stand-in of the XNA Framework 3.1: GamePad and its state, read from the input script.
using System;

namespace Microsoft.Xna.Framework.Input
{
    [Flags]
    public enum Buttons
    {
        DPadLeft = 4,
        DPadRight = 8,
        Start = 16,
        Back = 32,
        LeftShoulder = 256,
        RightShoulder = 512,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = 32768,
        LeftThumbstickLeft = 2097152,
        RightTrigger = 4194304,
        LeftTrigger = 8388608,
        LeftThumbstickRight = 1073741824,
    }

    public enum ButtonState
    {
        Released,
        Pressed,
    }

    public static class GamePad
    {
        // A pad is connected unless the script pulls it out; a pulled-out pad, as in XNA, reads
        // as not connected with no button down.
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (InputScript.Unplugged[(int)playerIndex])
            {
                return new GamePadState();
            }
            return new GamePadState(InputScript.Pads[(int)playerIndex]);
        }
    }

    public struct GamePadState
    {
        private Buttons buttons;
        private bool isConnected;

        internal GamePadState(Buttons buttons)
        {
            this.buttons = buttons;
            isConnected = true;
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public GamePadButtons Buttons
        {
            get { return new GamePadButtons(buttons); }
        }

        // Sticks and triggers always read 0: only never-called code reads them.
        public GamePadThumbSticks ThumbSticks { get; }
        public GamePadTriggers Triggers { get; }

        public bool IsButtonDown(Buttons button)
        {
            return (buttons & button) == button;
        }

        public bool IsButtonUp(Buttons button)
        {
            return (buttons & button) != button;
        }
    }

    public struct GamePadButtons
    {
        private Buttons buttons;

        internal GamePadButtons(Buttons buttons)
        {
            this.buttons = buttons;
        }

        public ButtonState Start
        {
            get { return (buttons & Buttons.Start) != 0 ? ButtonState.Pressed : ButtonState.Released; }
        }
    }

    public struct GamePadThumbSticks
    {
        public Vector2 Left { get; }
        public Vector2 Right { get; }
    }

    public struct GamePadTriggers
    {
        public float Left { get; }
        public float Right { get; }
    }
}
