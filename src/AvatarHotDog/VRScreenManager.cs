/*
 * Manages two 2D panels, left and right, plus a render target the size of the back buffer.
 * ResetScreens hands each panel its player. Update slides both panels toward X 0 while Count is
 * between 301 and 499 and back to their start X otherwise. Draw2D draws each panel's texture with
 * its text at 0.8 scale. The right panel's texture comes from a library array chosen by
 * RightIndex.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion
namespace AvatarHotDog {
    public class VRScreenManager {
        public RenderTarget2D renderTarget;
        public VRSScreen LeftScreen;
        public VRSScreen RightScreen;
        public int RightIndex = 0;
        public VRScreenManager() {
            // Matches the back buffer's width, height, format and multisampling, with one mip
            // level.
            renderTarget = new RenderTarget2D(Game1.graphics.GraphicsDevice, Game1.graphics.GraphicsDevice.PresentationParameters.BackBufferWidth, Game1.graphics.GraphicsDevice.PresentationParameters.BackBufferHeight, 1, Game1.graphics.GraphicsDevice.PresentationParameters.BackBufferFormat, Game1.graphics.GraphicsDevice.PresentationParameters.MultiSampleType, Game1.graphics.GraphicsDevice.PresentationParameters.MultiSampleQuality);
            LeftScreen = new VRSScreen(GlobalModelLibrary.LeftVrsTexture, true);
            RightScreen = new VRSScreen(false);
        }
        public void ResetScreens(AvatarPlayer Left, AvatarPlayer Right) {
            LeftScreen.Reset(Left);
            RightScreen.Reset(Right);
        }

        public void Update(int Count) {
            // Sliding in covers 25% of the remaining distance each update, so -400 becomes -300
            // and then -225. Sliding back covers only 2% per update, so it returns much more
            // slowly.
            if (Count > 300 && Count < 500) {
                LeftScreen.Position.X = MathHelper.Lerp(LeftScreen.Position.X, 0, 0.25f);
                RightScreen.Position.X = MathHelper.Lerp(RightScreen.Position.X, 0, 0.25f);
            } else {
                LeftScreen.Position.X = MathHelper.Lerp(LeftScreen.Position.X, LeftScreen.StartPosition.X, 0.02f);
                RightScreen.Position.X = MathHelper.Lerp(RightScreen.Position.X, RightScreen.StartPosition.X, 0.02f);
            }
        }
        /// <summary>
        /// Draw2D neither begins nor ends the SpriteBatch, so the caller must have called Begin.
        /// RightIndex must be a valid index into RightVrsTexture.
        /// </summary>
        public void Draw2D(ref SpriteBatch Sprite) {
            Sprite.Draw(LeftScreen.Texture, LeftScreen.Position, Color.White);
            Sprite.DrawString(GlobalModelLibrary.Font, LeftScreen.Text, LeftScreen.Position + LeftScreen.TextOffset, Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);
            Sprite.Draw(GlobalModelLibrary.RightVrsTexture[RightIndex], RightScreen.Position, Color.White);
            Sprite.DrawString(GlobalModelLibrary.Font, RightScreen.Text, RightScreen.Position + RightScreen.TextOffset, Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);
        }
    }
}
