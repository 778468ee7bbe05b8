// Stand-in of the XNA Framework 3.1: GraphicsDevice; it renders nothing and lists what each frame draws.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
        private PresentationParameters presentationParameters;
        private Viewport viewport;

        // What SpriteBatch drew this frame, in order: quoted strings each time they are drawn,
        // texture names once. Game.Run clears it before each frame.
        internal List<string> Drawn = new List<string>();

        internal GraphicsDevice(int backBufferWidth, int backBufferHeight)
        {
            presentationParameters = new PresentationParameters(backBufferWidth, backBufferHeight);
            viewport = new Viewport();
            viewport.Width = backBufferWidth;
            viewport.Height = backBufferHeight;
            viewport.MinDepth = 0f;
            viewport.MaxDepth = 1f;
        }

        public PresentationParameters PresentationParameters
        {
            get { return presentationParameters; }
        }

        public Viewport Viewport
        {
            get { return viewport; }
        }

        // Kept and never read: nothing is drawn.
        public VertexDeclaration VertexDeclaration;

        public void Clear(Color color)
        {
        }

        public void Clear(ClearOptions options, Color color, float depth, int stencil)
        {
        }

        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
        {
        }

        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices, int[] indexData, int indexOffset, int primitiveCount) where T : struct
        {
        }

        // Adds a string every time; a texture only if it is not listed yet (crumbs and
        // explosions draw one texture many times a frame).
        internal void Record(string entry, bool everyTime)
        {
            if (everyTime || !Drawn.Contains(entry))
            {
                Drawn.Add(entry);
            }
        }
    }

    public class PresentationParameters
    {
        private int backBufferWidth;
        private int backBufferHeight;

        internal PresentationParameters(int backBufferWidth, int backBufferHeight)
        {
            this.backBufferWidth = backBufferWidth;
            this.backBufferHeight = backBufferHeight;
        }

        public int BackBufferWidth
        {
            get { return backBufferWidth; }
        }

        public int BackBufferHeight
        {
            get { return backBufferHeight; }
        }

        public SurfaceFormat BackBufferFormat
        {
            get { return SurfaceFormat.Color; }
        }

        public MultiSampleType MultiSampleType
        {
            get { return MultiSampleType.None; }
        }

        public int MultiSampleQuality
        {
            get { return 0; }
        }
    }
}
