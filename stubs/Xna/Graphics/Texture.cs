// Stand-in of the XNA Framework 3.1: textures and render targets, with no pixels.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class Texture
    {
        private string name;

        internal Texture(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class Texture2D : Texture
    {
        private int width;
        private int height;

        internal Texture2D(string name, int width, int height) : base(name)
        {
            this.width = width;
            this.height = height;
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        // The stand-in holds no pixels, so every element reads as its default value.
        public void GetData<T>(T[] data) where T : struct
        {
            Array.Clear(data, 0, data.Length);
        }
    }

    public class TextureCube : Texture
    {
        internal TextureCube(string name) : base(name)
        {
        }
    }

    public class RenderTarget2D
    {
        private Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
        {
            // Every render target's texture is named "RenderTarget2D", so SpriteBatch lists any
            // number of them as one entry a frame.
            texture = new Texture2D("RenderTarget2D", width, height);
        }

        public Texture2D GetTexture()
        {
            return texture;
        }
    }
}
