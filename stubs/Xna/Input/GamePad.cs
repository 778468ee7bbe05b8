// Stand-in of the XNA Framework 3.1: GamePad and its state, read from the input script.
using System;

namespace Microsoft.Xna.Framework.Input
{
    [Flags]
    public enum Buttons
    {
        DPadUp = 1,
        DPadDown = 2,
        DPadLeft = 4,
        DPadRight = 8,
        Start = 16,
        Back = 32,
        LeftStick = 64,
        RightStick = 128,
        LeftShoulder = 256,
        RightShoulder = 512,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = 32768,
        LeftThumbstickLeft = 2097152,
        RightTrigger = 4194304,
        LeftTrigger = 8388608,
        RightThumbstickUp = 16777216,
        RightThumbstickDown = 33554432,
        RightThumbstickRight = 67108864,
        RightThumbstickLeft = 134217728,
        LeftThumbstickUp = 268435456,
        LeftThumbstickDown = 536870912,
        LeftThumbstickRight = 1073741824,
    }

    public enum ButtonState
    {
        Released,
        Pressed,
    }

    public static class GamePad
    {
        // All four pads are always connected.
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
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

        // A held direction reads 1 on its axis; Up is +Y.
        public GamePadThumbSticks ThumbSticks
        {
            get
            {
                Vector2 left = new Vector2(Axis(Input.Buttons.LeftThumbstickRight, Input.Buttons.LeftThumbstickLeft),
                    Axis(Input.Buttons.LeftThumbstickUp, Input.Buttons.LeftThumbstickDown));
                Vector2 right = new Vector2(Axis(Input.Buttons.RightThumbstickRight, Input.Buttons.RightThumbstickLeft),
                    Axis(Input.Buttons.RightThumbstickUp, Input.Buttons.RightThumbstickDown));
                return new GamePadThumbSticks(left, right);
            }
        }

        // A held trigger reads 1.
        public GamePadTriggers Triggers
        {
            get
            {
                return new GamePadTriggers(IsButtonDown(Input.Buttons.LeftTrigger) ? 1f : 0f,
                    IsButtonDown(Input.Buttons.RightTrigger) ? 1f : 0f);
            }
        }

        public bool IsButtonDown(Buttons button)
        {
            return (buttons & button) == button;
        }

        public bool IsButtonUp(Buttons button)
        {
            return (buttons & button) != button;
        }

        private float Axis(Buttons positive, Buttons negative)
        {
            return (IsButtonDown(positive) ? 1f : 0f) - (IsButtonDown(negative) ? 1f : 0f);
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
        private Vector2 left;
        private Vector2 right;

        internal GamePadThumbSticks(Vector2 left, Vector2 right)
        {
            this.left = left;
            this.right = right;
        }

        public Vector2 Left
        {
            get { return left; }
        }

        public Vector2 Right
        {
            get { return right; }
        }
    }

    public struct GamePadTriggers
    {
        private float left;
        private float right;

        internal GamePadTriggers(float left, float right)
        {
            this.left = left;
            this.right = right;
        }

        public float Left
        {
            get { return left; }
        }

        public float Right
        {
            get { return right; }
        }
    }
}
