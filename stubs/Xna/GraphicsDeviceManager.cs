// Stand-in of the XNA Framework 3.1: GraphicsDeviceManager.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GraphicsDeviceManager
    {
        private GraphicsDevice graphicsDevice;
        // XNA's default back buffer is 800 by 600.
        public int PreferredBackBufferWidth = 800;
        public int PreferredBackBufferHeight = 600;
        // Kept and never read: there is no real device to choose.
        public DepthFormat PreferredDepthStencilFormat = DepthFormat.Depth24;
        public ShaderProfile MinimumPixelShaderProfile = ShaderProfile.PS_1_1;

        public GraphicsDeviceManager(Game game)
        {
            game.GraphicsManager = this;
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        // Called by Game.Run: each run gets a new device sized from the preferred back buffer.
        internal void CreateDevice()
        {
            graphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }
    }
}
