// Stand-in of the XNA Framework 3.1: Color.
namespace Microsoft.Xna.Framework
{
    // Only the channels the game reads: R (Terrain, of blank texture data) and A (FallingCrumbs
    // fades a crumb with color.A -= 5).
    public struct Color
    {
        public static readonly Color White = new Color { R = 255, A = 255 };
        public static readonly Color CornflowerBlue = new Color { R = 100, A = 255 };

        public byte R { get; set; }
        public byte A { get; set; }

        public Color(Color rgb, byte a)
        {
            R = rgb.R;
            A = a;
        }

        // Only passed to EffectParameter.SetValue, which drops it.
        public Vector4 ToVector4()
        {
            return new Vector4();
        }
    }
}
