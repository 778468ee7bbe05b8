// Stand-in of the XNA Framework 3.1: GraphicsDeviceManager.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GraphicsDeviceManager
    {
        private GraphicsDevice graphicsDevice;
        // The game sets both before Run.
        public int PreferredBackBufferWidth;
        public int PreferredBackBufferHeight;
        // Kept and never read: there is no real device to choose.
        public DepthFormat PreferredDepthStencilFormat;
        public ShaderProfile MinimumPixelShaderProfile;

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
