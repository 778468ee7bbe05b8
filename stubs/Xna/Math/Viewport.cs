// Stand-in of the XNA Framework 3.1: Viewport.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Holds a screen rectangle and depth range, and Project maps a world point through world, view
    /// and projection to pixel coordinates.
    /// </summary>
    public struct Viewport
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float MinDepth { get; set; }
        public float MaxDepth { get; set; }

        public float AspectRatio
        {
            get { return (float)Width / (float)Height; }
        }

        // World to screen pixels: x grows to the right, y downwards, z in MinDepth..MaxDepth.
        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix matrix = world * view * projection;
            Vector3 v = Vector3.Transform(source, matrix);
            float w = source.X * matrix.M14 + source.Y * matrix.M24 + source.Z * matrix.M34 + matrix.M44;
            v = v / w;
            return new Vector3(
                (v.X + 1f) * 0.5f * Width + X,
                (-v.Y + 1f) * 0.5f * Height + Y,
                v.Z * (MaxDepth - MinDepth) + MinDepth);
        }
    }
}
