// Stand-in of the XNA Framework 3.1: Mouse; it never moves.
namespace Microsoft.Xna.Framework.Input
{
    public static class Mouse
    {
        public static MouseState GetState()
        {
            return new MouseState();
        }
    }

    public struct MouseState
    {
    }
}
