/*
 * Builds a textured two-triangle quad and draws it with a BasicEffect. Quad turns an origin,
 * normal, up direction and size into four world-space corners, then fills the vertex and index
 * arrays. Update rebuilds the quad at StartPos and then moves StartPos from the first player's
 * gamepad. Draw sets the vertex declaration, binds the camera matrices and issues one indexed
 * draw. The world matrix stays identity because the corners are already in world space.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion
namespace AvatarHotDog {
	#region Quad Primitive Class
    public class PrimitiveRectangle
    {
        public struct Quad
        {
            public Vector3 Origin;
            public Vector3 UpperLeft;
            public Vector3 LowerLeft;
            public Vector3 UpperRight;
            public Vector3 LowerRight;
            //Just a normal vector of the surface
            public Vector3 Normal;
            public Vector3 Up;
            public Vector3 Left;
            public VertexPositionNormalTexture[] Vertices;
            public int[] Indexes;
            public Quad(Vector3 origin, Vector3 normal, Vector3 up, float width, float height)
            {
                Vertices = new VertexPositionNormalTexture[4];
                Indexes = new int[6];
                Origin = origin;
                Normal = normal;
                Up = up;
                // Left is the cross product of normal and up. For normal Backward (0,0,1) and up
                // (0,1,0) this gives (-1,0,0).
                Left = Vector3.Cross(normal, Up);
                // HalfVector is the centre of the top edge. With origin zero, up (0,1,0), Left
                // (-1,0,0) and width and height 2, the corners come out as UpperLeft (-1,1,0),
                // UpperRight (1,1,0), LowerLeft (-1,-1,0) and LowerRight (1,-1,0).
                Vector3 HalfVector = (Up * height / 2) + origin;
                UpperLeft = HalfVector + (Left * width / 2);
                UpperRight = HalfVector - (Left * width / 2);
                LowerLeft = UpperLeft - (Up * height);
                LowerRight = UpperRight - (Up * height);
                FillVertices();
            }
            /// <summary>
            /// Every vertex gets the same normal, and texture coordinates are mapped so the image's
            /// top-left sits at UpperLeft. The six indexes form triangles (0,1,2) and (2,1,3),
            /// meaning LowerLeft-UpperLeft-LowerRight and LowerRight-UpperLeft-UpperRight, which
            /// together cover the rectangle.
            /// </summary>
            private void FillVertices()
            {
                Vector2 textureUpperLeft = new Vector2(0, 0);
                Vector2 textureUpperRight = new Vector2(1.0f, 0);
                Vector2 textureLowerLeft = new Vector2(0, 1.0f);
                Vector2 textureLowerRight = new Vector2(1.0f, 1.0f);
                for (int i = 0; i < Vertices.Length; i++) {
                    Vertices[i].Normal = Normal;
                }
                //Set the position and texture coordinate for each
                //vertex
                Vertices[0].Position = LowerLeft;
                Vertices[0].TextureCoordinate = textureLowerLeft;
                Vertices[1].Position = UpperLeft;
                Vertices[1].TextureCoordinate = textureUpperLeft;
                Vertices[2].Position = LowerRight;
                Vertices[2].TextureCoordinate = textureLowerRight;
                Vertices[3].Position = UpperRight;
                Vertices[3].TextureCoordinate = textureUpperRight;
                //Set the index buffer for each vertex, using
                //clockwise winding
                Indexes[0] = 0;
                Indexes[1] = 1;
                Indexes[2] = 2;
                Indexes[3] = 2;
                Indexes[4] = 1;
                Indexes[5] = 3;
            }
        }
        private Quad quad;
        private VertexDeclaration quadVertexDecl;
        private BasicEffect quadEffect;
        private Vector3 StartPos = new Vector3(0, 0, 0);
        private Texture2D texture;
        private Matrix RectangleWorld;
        public PrimitiveRectangle(ContentManager Content)
        {

            texture = Content.Load<Texture2D>("Glass");
            // Update replaces this first quad before any drawing that follows an update.
            quad = new Quad(Vector3.Zero, Vector3.Up, Vector3.Up, 2, 2);
            quadEffect = new BasicEffect(Game1.graphics.GraphicsDevice, null);
            quadEffect.EnableDefaultLighting();
            quadEffect.TextureEnabled = true;
            quadEffect.Texture = texture;
            // The declaration is assigned to the device at the start of Draw, because
            // DrawUserIndexedPrimitives needs it to read VertexPositionNormalTexture data.
            quadVertexDecl = new VertexDeclaration(Game1.graphics.GraphicsDevice, VertexPositionNormalTexture.VertexElements);
            RectangleWorld = Matrix.Identity;
        }
        public void Update()
        {
            // The quad is rebuilt from StartPos before StartPos moves, so input shows up one
            // update later. The left stick moves X and Z by up to 0.1 per update, the left trigger
            // raises Y by 0.05, and the left shoulder lowers it by 0.05.
            quad = new Quad(StartPos, Vector3.Backward, Vector3.Up, 2, 2);
            StartPos.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;
            if (Game1.GameHelper.GS.Triggers.Left > 0) {
                StartPos.Y += 0.05f;
            }
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.LeftShoulder)) { StartPos.Y -= 0.05f; }
            StartPos.Z += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;
        }
        public void Draw(AvatarCamera Camera)
        {
            Game1.graphics.GraphicsDevice.VertexDeclaration = quadVertexDecl;
            quadEffect.World = RectangleWorld;
            quadEffect.View = Camera.View;
            quadEffect.Projection = Camera.Projection;
            quadEffect.Begin();
            //Draw the quad
            foreach (EffectPass pass in quadEffect.CurrentTechnique.Passes) {
                pass.Begin();
                // Draws 4 vertices as 2 triangles taken from the six indexes.
                Game1.graphics.GraphicsDevice.DrawUserIndexedPrimitives<VertexPositionNormalTexture>(PrimitiveType.TriangleList, quad.Vertices, 0, 4, quad.Indexes, 0, 2);
                pass.End();
            }
            quadEffect.End();
        }
    }
	#endregion	
}
