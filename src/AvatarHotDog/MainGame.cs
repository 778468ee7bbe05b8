using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ObvoRa;

namespace AvatarHotDog
{
    /// <summary>
    /// The play screen: the scenery (sky, terrain, ocean and billboards) around the current
    /// session. The camera, the ocean and the session are static, so the menu and the game
    /// classes reach them directly.
    /// </summary>
    public class MainGame : GameScreen
    {
        public static AvatarCamera GameCamera;
        public static Ocean GameOcean;
        /// <summary>
        /// Set by the menu before it changes to this screen.
        /// </summary>
        public static GameSesh CurrentSession;

        private SkyBox Sky;
        private TerrainManager Terrain;

        public override void LoadContent(ContentManager Content)
        {
            GameCamera = new AvatarCamera(Game1.graphics.GraphicsDevice.Viewport);

            Sky = new SkyBox();
            Sky.LoadContent(Content);

            Terrain = new TerrainManager();
            Terrain.LoadTerrain(Content, Game1.graphics);

            GameOcean = new Ocean();
            GameOcean.LoadContent(Content);
        }

        public override void Update(GameTime gameTime)
        {
            // The session moves the camera toward its mode's place first, so the view is rebuilt
            // from this frame's position.
            CurrentSession.Update(gameTime);
            GameCamera.Update();
            GameOcean.Update(GameCamera);
        }

        public override void Draw(GameTime gameTime, ref SpriteBatch Sprite)
        {
            // Scenery first, from the farthest in, then the session's models and pictures on top.
            Sky.Draw(gameTime, GameCamera);
            Terrain.Draw(GameCamera);
            GameOcean.Draw(GameCamera);
            Game1.billboardManager.Draw(GameCamera);

            CurrentSession.Draw(gameTime);
        }

        public override void ActivateMusic()
        {
            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.GameTheme);
        }
    }
}
