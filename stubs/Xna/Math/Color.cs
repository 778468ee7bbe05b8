// Stand-in of the XNA Framework 3.1: Color.
namespace Microsoft.Xna.Framework
{
    // Four bytes, each settable (FallingCrumbs fades a crumb with color.A -= 5).
    public struct Color
    {
        public static readonly Color White = new Color((byte)255, (byte)255, (byte)255, (byte)255);
        public static readonly Color CornflowerBlue = new Color((byte)100, (byte)149, (byte)237, (byte)255);

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color(Color rgb, byte a)
            : this(rgb.R, rgb.G, rgb.B, a)
        {
        }

        public Vector4 ToVector4()
        {
            return new Vector4(R / 255f, G / 255f, B / 255f, A / 255f);
        }
    }
}
