// Stand-in of the XNA Framework 3.1: Rectangle.
namespace Microsoft.Xna.Framework
{
    // Holds nothing: the game only makes rectangles and hands them to SpriteBatch.Draw.
    public struct Rectangle
    {
        public static readonly Rectangle Empty = new Rectangle();

        public Rectangle(int x, int y, int width, int height)
        {
        }
    }
}
