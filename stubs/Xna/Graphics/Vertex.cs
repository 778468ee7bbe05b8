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

        public static readonly VertexElement[] VertexElements = new VertexElement[]
        {
            new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
            new VertexElement(0, 12, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Normal, 0),
            new VertexElement(0, 24, VertexElementFormat.Vector2, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0),
        };
    }
}
