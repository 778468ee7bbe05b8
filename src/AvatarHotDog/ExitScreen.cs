/*
 * Shows a full-screen credits image and reacts to input: A sets Quit, B or Back returns to the
 * previous screen, and in trial mode X opens the purchase screen. Update only polls input. Draw
 * picks the image on every frame from Guide.IsTrialMode, so LoadContent must have loaded both
 * textures first.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

#endregion

namespace AvatarHotDog
{
    public class ExitScreen : GameScreen
    {
        public bool FirstRun = true;
        Texture2D QuitScreenImage, QuitScreenTrialImage;

        public override void LoadContent(ContentManager Content)
        {
            QuitScreenImage = Content.Load<Texture2D>("CreditsFull");
            QuitScreenTrialImage = Content.Load<Texture2D>("Credits");
        }

        public override void Update(GameTime gameTime)
        {
            UpdateInput();
        }

        public override void Draw(GameTime gameTime, ref SpriteBatch Sprite)
        {
            
            // SaveState restores the device's render states after End, so 3D drawing that follows
            // is not affected by this sprite pass.
            Sprite.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            if (Guide.IsTrialMode)
            {
                Sprite.Draw(QuitScreenTrialImage, Vector2.Zero, Color.White);
            }
            else
            {
                Sprite.Draw(QuitScreenImage, Vector2.Zero, Color.White);
            }

            Sprite.End();
        }

        public override void ActivateMusic()
        {
            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.MenuTheme);
        }

        public void UpdateInput()
        {
            // A sets Quit, and B, Back or keyboard B return to the previous screen. A is checked
            // first, so pressing A and B together quits.
            if (Game1.GameHelper.CheckInput(Buttons.A))
                {
                    Quit = true;
                }
                else if (Game1.GameHelper.CheckInput(Buttons.Back) || Game1.GameHelper.CheckInput(Buttons.B) || Game1.GameHelper.CheckInput(Keys.B))
                {
                    Game1.LastScreen();
                }
            // This check is separate from the A/B branch, so X is still read in a frame where A or
            // B was pressed.
            if (Guide.IsTrialMode)
            {
                if (Game1.GameHelper.CheckInput(Buttons.X))
                {
                    Game1.TheStore.ActivateBuyScreen(Game1.GameHelper.FirstPlayerIndex);
                }
            }
        }
    }
}
