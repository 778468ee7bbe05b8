// Stand-in of the XNA Framework 3.1: Color.
using System;

namespace Microsoft.Xna.Framework
{
    // Four bytes, each settable (FallingCrumbs fades a crumb with color.A -= 5).
    public struct Color
    {
        public static readonly Color White = new Color((byte)255, (byte)255, (byte)255, (byte)255);
        public static readonly Color Black = new Color((byte)0, (byte)0, (byte)0, (byte)255);
        public static readonly Color CornflowerBlue = new Color((byte)100, (byte)149, (byte)237, (byte)255);
        public static readonly Color TransparentBlack = new Color((byte)0, (byte)0, (byte)0, (byte)0);

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public Color(byte r, byte g, byte b)
            : this(r, g, b, (byte)255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        // Components 0..1, clamped and rounded to bytes; opaque.
        public Color(float r, float g, float b)
            : this(ToByte(r), ToByte(g), ToByte(b), (byte)255)
        {
        }

        public Color(Color rgb, byte a)
            : this(rgb.R, rgb.G, rgb.B, a)
        {
        }

        public Vector4 ToVector4()
        {
            return new Vector4(R / 255f, G / 255f, B / 255f, A / 255f);
        }

        private static byte ToByte(float value)
        {
            return (byte)Math.Round(MathHelper.Clamp(value, 0f, 1f) * 255f);
        }

        public static bool operator ==(Color a, Color b)
        {
            return a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
        }

        public static bool operator !=(Color a, Color b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Color && this == (Color)obj;
        }

        public override int GetHashCode()
        {
            return (R << 24) | (G << 16) | (B << 8) | A;
        }
    }
}
