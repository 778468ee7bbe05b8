// Stand-in of the XNA Framework 3.1: Keyboard and its state, read from the input script.
namespace Microsoft.Xna.Framework.Input
{
    public enum Keys
    {
        Enter = 13,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
        B = 66,
        S = 83,
        W = 87,
    }

    public static class Keyboard
    {
        public static KeyboardState GetState()
        {
            return new KeyboardState(InputScript.HeldKeys.ToArray());
        }
    }

    public struct KeyboardState
    {
        // Null in a default state: no key down.
        private Keys[] pressedKeys;

        internal KeyboardState(Keys[] pressedKeys)
        {
            this.pressedKeys = pressedKeys;
        }

        public bool IsKeyDown(Keys key)
        {
            return pressedKeys != null && System.Array.IndexOf(pressedKeys, key) >= 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }
    }
}
