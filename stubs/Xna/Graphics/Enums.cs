// Stand-in of the XNA Framework 3.1: the graphics enumerations the game uses.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum DepthFormat
    {
        Unknown,
        Depth16,
        Depth24,
        Depth24Stencil8,
    }

    public enum ShaderProfile
    {
        PS_1_1,
        PS_2_0,
        PS_3_0,
    }

    public enum SurfaceFormat
    {
        Unknown,
        Color,
    }

    public enum MultiSampleType
    {
        None,
        TwoSamples,
        FourSamples,
    }

    [Flags]
    public enum ClearOptions
    {
        Target = 1,
        DepthBuffer = 2,
        Stencil = 4,
    }

    public enum PrimitiveType
    {
        TriangleList,
        TriangleStrip,
    }

    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive,
    }

    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
        Texture,
        BackToFront,
        FrontToBack,
    }

    public enum SaveStateMode
    {
        None,
        SaveState,
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2,
    }

    public enum VertexElementFormat
    {
        Single,
        Vector2,
        Vector3,
        Vector4,
        Color,
    }

    public enum VertexElementMethod
    {
        Default,
    }

    public enum VertexElementUsage
    {
        Position,
        Normal,
        TextureCoordinate,
        Color,
    }
}
