// Stand-in of the XNA Framework 3.1: Vector4.
namespace Microsoft.Xna.Framework
{
    // Holds nothing: only Color.ToVector4 makes one, for EffectParameter.SetValue, which drops it.
    public struct Vector4
    {
    }
}
