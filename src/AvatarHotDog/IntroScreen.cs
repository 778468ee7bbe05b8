/*
 * Shows a full-screen intro image until a player presses Start on any gamepad or Enter on the
 * keyboard, then switches to the main menu screen.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion
namespace AvatarHotDog {
    public class IntroScreen : GameScreen {
        private Texture2D IntroScreenImage;
        public override void LoadContent(ContentManager Content) {
            IntroScreenImage = Content.Load<Texture2D>("IntroScreen");
        }

        public override void Update(GameTime gameTime) {
            // Pads are checked in order from One to Four, and the first one holding Start becomes
            // FirstPlayerIndex. Singleton.Update reads the gamepad from that index, so this choice
            // decides which controller drives the rest of the game.
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++) {
                if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed) {
                    Game1.GameHelper.FirstPlayerIndex = i;
                    Game1.ChangeScreen(Game1.MainMenuScreen);
                    break;
                }
            }
            // The keyboard path leaves FirstPlayerIndex unchanged. CheckInput only fires on the
            // update where Enter goes from up to down.
            if (Game1.GameHelper.CheckInput(Keys.Enter)) {
                Game1.ChangeScreen(Game1.MainMenuScreen);
            }
        }
        public override void Draw(GameTime gameTime, ref SpriteBatch Sprite) {
            Sprite.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Sprite.Draw(IntroScreenImage, Vector2.Zero, Color.White);
            Sprite.End();
        }
    }
}
