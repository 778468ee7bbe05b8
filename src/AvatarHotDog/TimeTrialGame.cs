/*
 * Runs a one-player round by switching on the shared GameState each update: the count-down hands
 * over to Playing, where GameTimer runs down from 30; time up records the score and moves to
 * GameOver; A there calls TotalReset, which goes back to CountDown. Back, Start or a pulled pad
 * moves play to Paused, where A resumes and X leaves the screen. Draw always draws the table scene
 * first, then the overlay of the current state on top.
 */
using System.Collections.Generic;
using Highscores;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    /// <summary>
    /// One player eats against the clock for 30 seconds; the count goes into the high scores.
    /// There is no one to duel, so the water duel never starts and no versus panels are drawn.
    /// </summary>
    public class TimeTrialGame : BasicGame
    {
        /// <summary>
        /// Holds a single player, read everywhere as Players[0].
        /// </summary>
        public List<AvatarPlayer> Players;

        /// <summary>
        /// Seconds left in the round; it can dip just below zero on the last frame, which DrawTimer
        /// shows as 0.
        /// </summary>
        public double GameTimer = 0;

        /// <summary>
        /// Updates spent on the game-over screen, counted so that input is ignored at first.
        /// </summary>
        int GameOverCount = 0;

        /// <summary>
        /// Updates spent paused; set back to 0 on resume, on quit and by TotalReset.
        /// </summary>
        int PauseCount = 0;

        /// <summary>
        /// Signed-in gamer count from the last update; a change seen while the guide is open
        /// reloads the player's avatar.
        /// </summary>
        int NumSignedIn = 0;

        public TimeTrialGame()
        {
            Players = new List<AvatarPlayer>();
            // Starts on pad One with a random avatar; TotalReset swaps in the avatar of the pad
            // stored as the first player.
            Players.Add(new AvatarPlayer(PlayerIndex.One, Game1.GameHelper.AvatarValues[0], AvatarDescription.CreateRandom()));
            GameTimer = 30;
        }

        public void TotalReset()
        {
            // Rebuilds the player from GameHelper.FirstPlayerIndex, so the next round uses that
            // pad and that gamer's avatar.
            Players[0].TotallyResetPlayer(Game1.GameHelper.FirstPlayerIndex, Game1.Campaign.TryToLoadUserAvatar(Game1.GameHelper.FirstPlayerIndex));

            overTime = false;
            WaterMode = false;
            GameTimer = 30;
            GameState = BaseGameState.CountDown;
            GameOverCount = 0;
            PauseCount = 0;

            // Brings back the game theme after the win theme started at time up.
            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.GameTheme);
        }

        public override void Update(GameTime gameTime)
        {
            // While the guide is open, play is paused and the other screens wait. Only play is
            // paused, since A resumes into Playing and a finished round must not end twice.
            if (Guide.IsVisible)
            {
                if (GameState == BaseGameState.Playing)
                {
                    GameState = BaseGameState.Paused;
                }

                // A gamer signed in or out through the guide, so a new avatar is loaded and a
                // renderer is built around it.
                if (NumSignedIn != Gamer.SignedInGamers.Count)
                {
                    NumSignedIn = Gamer.SignedInGamers.Count;
                    Players[0].Discription = Game1.Campaign.TryToLoadUserAvatar(Players[0].playerIndex);
                    Players[0].Renderer = new AvatarRenderer(Players[0].Discription);
                }
            }
            else
            {
                // Kept in step outside the guide, so only changes made while the guide is open
                // cause a reload.
                NumSignedIn = Gamer.SignedInGamers.Count;
                switch (GameState)
                {
                    case BaseGameState.Playing:
                        MainGame.GameCamera.UpdateRegularMode();
                        Game1.Crowd.UpdateNoWater();
                        UpdateGameplay(gameTime);
                        break;
                    case BaseGameState.CountDown:
                        MainGame.GameCamera.UpdateRegularMode();
                        Game1.Crowd.UpdateNoWater();
                        // The player only idles during the count-down; nothing is counted yet.
                        Players[0].UpdateIdleTransforms(gameTime);
                        UpdateCountDown();
                        break;
                    case BaseGameState.GameOver:
                        MainGame.GameCamera.UpdateWinMode();
                        Game1.Crowd.UpdateGameOver();
                        UpdateGameOver(gameTime);
                        break;
                    // Camera and crowd are not updated here, so they hold still while paused.
                    case BaseGameState.Paused:
                        UpdatePause(gameTime);
                        break;
                }
            }
        }

        public void UpdateGameplay(GameTime gameTime)
        {
            // Picks this frame's ActiveButton before the player is updated, so the player is
            // checked against it.
            UpdateNormalGame();
            Players[0].Update(gameTime, ActiveButton, MainGame.CurrentSession.Pause, false);

            // A pulled pad, Back or Start pauses before the clock is looked at, so time up is
            // only reached from play.
            if (!Players[0].GS.IsConnected || Players[0].CheckInput(Buttons.Back) || Players[0].CheckInput(Buttons.Start))
            {
                GameState = BaseGameState.Paused;
                return;
            }

            // The clock is checked before it is cut, so the round ends on the first update after
            // it drops below zero; at 60 updates a second the frame time is about 0.0167, which is
            // a little over 30 seconds in all.
            if (GameTimer < 0)
            {
                Players[0].CurrentAnimation = AvatarPlayer.AimationState.Celebrate;
                // Recorded once, since the state leaves Playing right after; with no gamer signed
                // in on the pad, the name is "Player".
                Game1.highScoreManager.AddScore(GamerName(), Players[0].NumberHotDogsEaten);
                GameState = BaseGameState.GameOver;
                GameOverCount = 0;
                Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.WinTheme);
            }
            else
            {
                GameTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        public void UpdateGameOver(GameTime gameTime)
        {
            // The player celebrates from the first frame, but input waits 60 updates so a button
            // still mashed from play doesn't start the next round.
            Players[0].Update(gameTime, ActiveButton, false, false);

            GameOverCount++;
            // Holding off for 60 updates means a button still being mashed when play ends does not
            // start the next round at once.
            if (GameOverCount > 60 && Players[0].CheckInput(Buttons.A))
            {
                TotalReset();
            }
        }

        public void DrawGameOver()
        {
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Game1.spriteBatch.Draw(GlobalModelLibrary.GameOver, Vector2.Zero, Color.White);

            // The top five, best first.
            Vector2 position = new Vector2(440, 220);
            List<Highscore> scores = Game1.highScoreManager.Highscores;
            // With fewer than five scores every score is listed; an empty table shows only the
            // picture.
            for (int i = 0; i < scores.Count && i < 5; i++)
            {
                // Y moves down before each line is drawn, so the first line sits one line below
                // 220.
                position.Y += GlobalModelLibrary.Font.LineSpacing;
                Game1.spriteBatch.DrawString(GlobalModelLibrary.Font, (i + 1) + ". " + scores[i].Gamer + " " + scores[i].Score, position, Color.White);
            }

            Game1.spriteBatch.End();
        }

        public void UpdatePause(GameTime gameTime)
        {
            PauseCount++;
            // The same 60-update guard as the game-over screen.
            if (PauseCount > 60)
            {
                // The pad state behind CheckInput is only refreshed through the player's Update,
                // so it must be called here for A or X to register.
                Players[0].Update(gameTime, ActiveButton, true, false);

                //unpause
                if (Players[0].CheckInput(Buttons.A))
                {
                    GameState = BaseGameState.Playing;
                    PauseCount = 0;
                }
                //quit to frontend
                else if (Players[0].CheckInput(Buttons.X))
                {
                    // State stays Paused, so if this screen is shown again the round resumes from
                    // the pause screen.
                    Game1.LastScreen();
                    PauseCount = 0;
                }
            }
        }

        public void DrawPause()
        {
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Game1.spriteBatch.Draw(GlobalModelLibrary.PauseScreen, Vector2.Zero, Color.White);
            Game1.spriteBatch.End();
        }

        /// <summary>
        /// The duel never starts in a time trial; this only keeps the round consistent.
        /// </summary>
        public override void SwitchOutOfWaterMode(PlayerIndex WinnerIndex)
        {
            ResetWaterMode();
        }

        public override void Draw(GameTime gameTime)
        {
            // The scene goes first so the state's overlay is drawn over it.
            DrawGamePlay();

            switch (GameState)
            {
                case BaseGameState.Playing:
                    break;
                case BaseGameState.CountDown:
                    DrawCountDown();
                    break;
                case BaseGameState.GameOver:
                    DrawGameOver();
                    break;
                case BaseGameState.Paused:
                    DrawPause();
                    break;
            }
        }

        public void DrawGamePlay()
        {
            Players[0].Draw3D(MainGame.GameCamera);

            GlobalModelLibrary.Table.Draw(MainGame.GameCamera);
            GlobalModelLibrary.HotDogPlatter.Draw(MainGame.GameCamera);
            // The hot dog burst and the spinning button appear only while the clock runs.
            if (GameState == BaseGameState.Playing)
            {
                Game1.GameHelper.hotDogExplosion.Draw(MainGame.GameCamera);
                Game1.GameHelper.SpinningButton.Draw(MainGame.GameCamera);
            }

            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            if (GameState == BaseGameState.Playing)
            {
                if (Players[0].Slowly)//mashing helper
                {
                    // Draws the Mash picture at the spinning button's place on screen, with the
                    // button's scale.
                    Game1.spriteBatch.Draw(GlobalModelLibrary.Mash, Game1.GameHelper.SpinningButton.TransformedPosition, null, Color.White, 0f,
                        Vector2.Zero, Game1.GameHelper.SpinningButton.Scale2D, SpriteEffects.None, 0.0f);
                }
                DrawTimer(GameTimer);
                Game1.GameHelper.fallingCrumbs.Draw(ref Game1.spriteBatch);
            }

            // The count over the head is hidden during the count-down.
            if (GameState != BaseGameState.CountDown)
            {
                // Outside the count-down the player's 2D part is drawn in the same batch as the
                // timer.
                Players[0].Draw2D(ref Game1.spriteBatch);
            }

            Game1.Crowd.Draw();
            Game1.spriteBatch.End();
        }

        /// <summary>
        /// The gamer signed in on that pad, or null.
        /// </summary>
        private SignedInGamer FindGamer(PlayerIndex Index)
        {
            // The first gamer whose pad matches wins; null if none is signed in on that pad.
            for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
            {
                if (Gamer.SignedInGamers[i].PlayerIndex == Index)
                {
                    return Gamer.SignedInGamers[i];
                }
            }
            return null;
        }

        private string GamerName()
        {
            SignedInGamer gamer = FindGamer(Players[0].playerIndex);
            return gamer != null ? gamer.Gamertag : "Player";
        }
    }
}
