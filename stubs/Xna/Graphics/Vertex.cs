// Stand-in of the XNA Framework 3.1: vertex declarations and VertexPositionNormalTexture.
namespace Microsoft.Xna.Framework.Graphics
{
    public class VertexDeclaration
    {
        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
        {
        }
    }

    public struct VertexElement
    {
        public VertexElement(short stream, short offset, VertexElementFormat elementFormat, VertexElementMethod elementMethod, VertexElementUsage elementUsage, byte usageIndex)
        {
        }
    }

    public struct VertexPositionNormalTexture
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 TextureCoordinate;

        // Empty: only PrimitiveRectangle, which is never built, reads it.
        public static readonly VertexElement[] VertexElements = new VertexElement[0];
    }
}
