// Stand-in of the XNA Framework 3.1: GraphicsDeviceManager.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GraphicsDeviceManager
    {
        private GraphicsDevice graphicsDevice;
        // XNA's default back buffer is 800 by 600.
        private int preferredBackBufferWidth = 800;
        private int preferredBackBufferHeight = 600;
        private DepthFormat preferredDepthStencilFormat = DepthFormat.Depth24;
        private ShaderProfile minimumPixelShaderProfile = ShaderProfile.PS_1_1;

        public GraphicsDeviceManager(Game game)
        {
            game.GraphicsManager = this;
        }

        public int PreferredBackBufferWidth
        {
            get { return preferredBackBufferWidth; }
            set { preferredBackBufferWidth = value; }
        }

        public int PreferredBackBufferHeight
        {
            get { return preferredBackBufferHeight; }
            set { preferredBackBufferHeight = value; }
        }

        public DepthFormat PreferredDepthStencilFormat
        {
            get { return preferredDepthStencilFormat; }
            set { preferredDepthStencilFormat = value; }
        }

        public ShaderProfile MinimumPixelShaderProfile
        {
            get { return minimumPixelShaderProfile; }
            set { minimumPixelShaderProfile = value; }
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        // Called by Game.Run: each run gets a new device sized from the preferred back buffer.
        internal void CreateDevice()
        {
            graphicsDevice = new GraphicsDevice(preferredBackBufferWidth, preferredBackBufferHeight);
        }
    }
}
