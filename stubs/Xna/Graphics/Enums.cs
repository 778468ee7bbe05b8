// Stand-in of the XNA Framework 3.1: the graphics enumerations the game uses.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum DepthFormat
    {
        Depth24Stencil8,
    }

    public enum ShaderProfile
    {
        PS_2_0,
    }

    public enum SurfaceFormat
    {
        Color,
    }

    public enum MultiSampleType
    {
        None,
    }

    [Flags]
    public enum ClearOptions
    {
        Target = 1,
        DepthBuffer = 2,
    }

    public enum PrimitiveType
    {
        TriangleList,
    }

    public enum SpriteBlendMode
    {
        AlphaBlend,
    }

    /// <summary>
    /// XNA also has Texture, BackToFront and FrontToBack; only these two exist here.
    /// </summary>
    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
    }

    public enum SaveStateMode
    {
        SaveState,
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
    }

    public enum VertexElementFormat
    {
        Vector3,
    }

    public enum VertexElementMethod
    {
        Default,
    }

    public enum VertexElementUsage
    {
        Position,
    }
}
