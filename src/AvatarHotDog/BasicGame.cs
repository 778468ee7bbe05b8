using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    /// <summary>
    /// The parts of a round that every game mode shares: the count-down with the versus panels, the
    /// spinning button, the timer and the end of the water duel.
    /// </summary>
    public abstract class BasicGame
    {
        public BaseGameState GameState = BaseGameState.CountDown;
        public bool WaterMode = false;
        // Seconds left on the clock when the water duel starts; -1 once it has run this round.
        public int WaterModeCount = 0;
        public bool overTime = false;
        public Buttons ActiveButton = Buttons.A;

        // The water-fight caption swings about its centre at this point of the screen.
        public Vector2 WaterFightTextPos = new Vector2(640, 150);
        public float WaterFightRotation = 0;
        public Vector2 WaterFightTextOrigin;

        // In the order of GlobalModelLibrary.ButtonModels.
        private static readonly Buttons[] ButtonOrder = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y };

        // Counts frames down from 500: the panels slide in above 300, then 3, 2, 1 show.
        private int CountDownCount = 500;
        private int ButtonChangeCount;
        private float WaterFightSwing = 0.01f;
        private Vector3 WaterJugStart;
        private Random Rand = new Random();

        /// <summary>
        /// Game1.GameHelper and the model library must be loaded first.
        /// </summary>
        public BasicGame()
        {
            WaterJugStart = Game1.GameHelper.WaterJug.Position;
            WaterFightTextOrigin = new Vector2(GlobalModelLibrary.WaterFight3.Width / 2, GlobalModelLibrary.WaterFight3.Height / 2);
            ButtonChangeCount = Rand.Next(120, 300);
        }

        public abstract void Update(GameTime gameTime);

        public abstract void Draw(GameTime gameTime);

        /// <summary>
        /// Called by the player whose pulls brought the water jug to them.
        /// </summary>
        public abstract void SwitchOutOfWaterMode(PlayerIndex WinnerIndex);

        public void UpdateCountDown()
        {
            CountDownCount--;
            Game1.vRScreenManager.Update(CountDownCount);

            if (CountDownCount <= 0)
            {
                GameState = BaseGameState.Playing;
                CountDownCount = 500;
                // A duel left unfinished by a quit must not carry its jug into this round.
                ResetWaterMode();
                // The spinning button is shared by every mode, so it is set to this mode's button.
                Game1.GameHelper.SpinningButton.ActiveIndex = Array.IndexOf(ButtonOrder, ActiveButton);
            }
        }

        /// <summary>
        /// Draws outside any SpriteBatch: the left versus panel is rendered into its target first,
        /// once a round, since VRSScreen.Render uses Game1.spriteBatch itself.
        /// </summary>
        public void DrawCountDown()
        {
            VRSScreen left = Game1.vRScreenManager.LeftScreen;
            if (!left.Rendered && left.Avatar != null)
            {
                left.Render(Game1.vRScreenManager.renderTarget);
            }

            if (CountDownCount <= 300)
            {
                // 300..201 shows 3, 200..101 shows 2, 100..1 shows 1.
                string text = ((CountDownCount - 1) / 100 + 1).ToString();
                Vector2 origin = GlobalModelLibrary.Font.MeasureString(text) / 2;

                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Game1.spriteBatch.DrawString(GlobalModelLibrary.Font, text, new Vector2(640, 360), Color.White, 0, origin, 4f, SpriteEffects.None, 0);
                Game1.spriteBatch.End();
            }
        }

        public void UpdateNormalGame()
        {
            Game1.GameHelper.SpinningButton.Update(MainGame.GameCamera);
            Game1.GameHelper.fallingCrumbs.Update();
            Game1.GameHelper.hotDogExplosion.Update();

            // Every 2 to 5 seconds another button must be mashed, and hot dogs burst out of it.
            ButtonChangeCount--;
            if (ButtonChangeCount < 0)
            {
                ButtonChangeCount = Rand.Next(120, 300);

                int index = (Array.IndexOf(ButtonOrder, ActiveButton) + Rand.Next(1, 4)) % 4;
                ActiveButton = ButtonOrder[index];
                Game1.GameHelper.SpinningButton.ResetButton(index);
                Game1.GameHelper.hotDogExplosion.ActivateHotDogExplosion(Game1.GameHelper.SpinningButton.DrawPosition);
            }
        }

        /// <summary>
        /// Must be called between the caller's SpriteBatch Begin and End.
        /// </summary>
        public void DrawTimer(double seconds)
        {
            string text = ((int)Math.Max(seconds, 0)).ToString();
            Vector2 origin = new Vector2(GlobalModelLibrary.Font.MeasureString(text).X / 2, 0);
            Game1.spriteBatch.DrawString(GlobalModelLibrary.Font, text, new Vector2(640, 40), Color.White, 0, origin, 1.5f, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Must be called between the caller's SpriteBatch Begin and End.
        /// </summary>
        public void DrawOverTime()
        {
            if (overTime)
            {
                string text = "Overtime";
                Vector2 origin = new Vector2(GlobalModelLibrary.Font.MeasureString(text).X / 2, 0);
                Game1.spriteBatch.DrawString(GlobalModelLibrary.Font, text, new Vector2(640, 100), Color.White, 0, origin, 1f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Swings the water-fight caption between -0.25 and 0.25 radians.
        /// </summary>
        public void UpdateQwenchRotation()
        {
            WaterFightRotation += WaterFightSwing;
            if (WaterFightRotation > 0.25f || WaterFightRotation < -0.25f)
            {
                WaterFightSwing = -WaterFightSwing;
            }
        }

        /// <summary>
        /// Ends the duel and puts the water jug back in the middle of the table.
        /// </summary>
        public void ResetWaterMode()
        {
            WaterMode = false;
            Game1.GameHelper.WaterJug.Position = WaterJugStart;
            // Moving by zero rebuilds the jug's World from its Position.
            Game1.GameHelper.WaterJug.Update2dPos(Vector3.Zero);
        }
    }
}
