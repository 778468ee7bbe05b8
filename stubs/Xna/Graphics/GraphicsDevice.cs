// Stand-in of the XNA Framework 3.1: GraphicsDevice; it renders nothing and lists what each frame draws.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
        private PresentationParameters presentationParameters;
        private Viewport viewport;

        // The render target set with SetRenderTarget; null for the back buffer.
        internal RenderTarget2D RenderTarget;

        // What SpriteBatch drew this frame, in order and without repeats: texture names and
        // quoted strings. Game.Run clears it before each frame.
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
            RenderTarget = renderTarget;
        }

        /// <summary>
        /// Checks the ranges as XNA does and draws nothing.
        /// </summary>
        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices, int[] indexData, int indexOffset, int primitiveCount) where T : struct
        {
            if (vertexOffset < 0 || numVertices < 0 || vertexOffset + numVertices > vertexData.Length)
            {
                throw new ArgumentOutOfRangeException("numVertices", "vertexOffset + numVertices is outside the vertex array.");
            }
            int indexCount = primitiveCount * 3;
            if (indexOffset < 0 || primitiveCount <= 0 || indexOffset + indexCount > indexData.Length)
            {
                throw new ArgumentOutOfRangeException("primitiveCount", "indexOffset and primitiveCount reach outside the index array.");
            }
        }

        // Adds one entry to this frame's list unless it is already there.
        internal void Record(string entry)
        {
            if (!Drawn.Contains(entry))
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
