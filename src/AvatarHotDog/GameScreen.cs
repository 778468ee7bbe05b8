using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    /// <summary>
    /// One screen on Game1's stack. Only the topmost screen is updated and drawn.
    /// </summary>
    public abstract class GameScreen
    {
        /// <summary>
        /// Set by a screen to end the whole game; Game1 checks it after each update.
        /// </summary>
        public bool Quit;

        public virtual void LoadContent(ContentManager Content)
        {
        }

        public abstract void Update(GameTime gameTime);

        public abstract void Draw(GameTime gameTime, ref SpriteBatch Sprite);

        /// <summary>
        /// Called when the screen comes on top. By default it leaves the music as it is.
        /// </summary>
        public virtual void ActivateMusic()
        {
        }
    }
}
