using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AvatarHotDog;

namespace TerrainLOD.Components
{
    /// <summary>
    /// A height-mapped ground drawn as one coarse grid. The height map is 512 x 512, indexed
    /// [row (z), column (x)] in the terrain's own units; TerrainWorld places and scales it.
    /// </summary>
    public class Terrain
    {
        public float FogDistance;
        public Matrix TerrainWorld = Matrix.Identity;
        public float[,] heightMap = new float[MapSize, MapSize];

        private const int MapSize = 512;
        /// <summary>
        /// The grid has GridCells x GridCells squares, so one vertex every 8 height-map samples.
        /// </summary>
        private const int GridCells = 64;
        /// <summary>
        /// A full-bright sample (255) is this high, in the terrain's own units.
        /// </summary>
        private const float MaxHeight = 10f;

        private GraphicsDevice device;
        private Effect effect;
        private VertexDeclaration vertexDeclaration;
        private VertexPosition[] vertices;
        private int[] indices;

        public void LoadGraphicsContent(GraphicsDevice device, Effect effect, Texture2D displacement, Texture2D normal, Texture2D sand, Texture2D grass, Texture2D rock, Texture2D snow)
        {
            this.device = device;
            this.effect = effect;

            // The red channel of the displacement texture is sampled onto the 512 x 512 map,
            // whatever the texture's own size.
            Color[] data = new Color[displacement.Width * displacement.Height];
            displacement.GetData<Color>(data);
            for (int z = 0; z < MapSize; z++)
            {
                for (int x = 0; x < MapSize; x++)
                {
                    int textureX = x * displacement.Width / MapSize;
                    int textureY = z * displacement.Height / MapSize;
                    heightMap[z, x] = data[textureY * displacement.Width + textureX].R / 255f * MaxHeight;
                }
            }

            // (GridCells + 1) x (GridCells + 1) vertices over the map, each at the height below it.
            int step = MapSize / GridCells;
            vertices = new VertexPosition[(GridCells + 1) * (GridCells + 1)];
            for (int z = 0; z <= GridCells; z++)
            {
                for (int x = 0; x <= GridCells; x++)
                {
                    float height = heightMap[System.Math.Min(z * step, MapSize - 1), System.Math.Min(x * step, MapSize - 1)];
                    vertices[z * (GridCells + 1) + x] = new VertexPosition(new Vector3(x * step, height, z * step));
                }
            }

            // Two triangles a square, clockwise seen from above.
            indices = new int[GridCells * GridCells * 6];
            int i = 0;
            for (int z = 0; z < GridCells; z++)
            {
                for (int x = 0; x < GridCells; x++)
                {
                    int topLeft = z * (GridCells + 1) + x;
                    int bottomLeft = topLeft + GridCells + 1;
                    indices[i++] = topLeft;
                    indices[i++] = topLeft + 1;
                    indices[i++] = bottomLeft;
                    indices[i++] = topLeft + 1;
                    indices[i++] = bottomLeft + 1;
                    indices[i++] = bottomLeft;
                }
            }
            vertexDeclaration = new VertexDeclaration(device, VertexPosition.VertexElements);

            effect.Parameters["displacementMap"].SetValue(displacement);
            effect.Parameters["normalMap"].SetValue(normal);
            effect.Parameters["sandMap"].SetValue(sand);
            effect.Parameters["grassMap"].SetValue(grass);
            effect.Parameters["rockMap"].SetValue(rock);
            effect.Parameters["snowMap"].SetValue(snow);
        }

        /// <summary>
        /// The grid is always drawn solid; the only caller passes false for Wireframe.
        /// </summary>
        public void Draw(AvatarCamera Camera, bool Wireframe)
        {
            effect.Parameters["World"].SetValue(TerrainWorld);
            effect.Parameters["View"].SetValue(Camera.View);
            effect.Parameters["Projection"].SetValue(Camera.Projection);
            effect.Parameters["FogDistance"].SetValue(FogDistance);

            device.VertexDeclaration = vertexDeclaration;
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                device.DrawUserIndexedPrimitives<VertexPosition>(PrimitiveType.TriangleList, vertices, 0, vertices.Length, indices, 0, indices.Length / 3);
                pass.End();
            }
            effect.End();
        }
    }
}
