/*
 * Runs a single-player campaign of hot-dog eating rounds against one AI opponent per level, as a
 * state machine over countdown, playing, paused and game-over states. Update dispatches on
 * GameState each frame, and Draw renders the 3D scene through DrawGamePlay before laying that
 * state's 2D overlay on top. A round runs a 30-second clock, switches once into water mode partway
 * through, and on expiry compares hot dogs eaten to pick a winner or add overtime. From the
 * game-over screen a win advances the level, a loss replays it, and in trial mode progress past a
 * set level stops at a buy screen. Players[0] is always the human and Players[1] the AI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace AvatarHotDog
{
    public class CampaignGame : BasicGame
    {
        public List<AvatarPlayer> Players;

        public double GameTimer = 0;

        /// <summary>
        /// Zero-based level that LoadLevel keeps within 0..8; it indexes Quotes and
        /// GlobalModelLibrary.AIDescriptions and is shown to the player as Level + 1.
        /// </summary>
        private int Level = 0;

        /// <summary>
        /// One generator shared by the water-mode threshold and the game-over fireworks.
        /// </summary>
        private Random RockRand = new Random();

        /// <summary>
        /// Last seen signed-in gamer count; Update compares it while the guide is open to decide
        /// when to reload the human's avatar.
        /// </summary>
        int NumSignedIn = 0;

        /// <summary>
        /// Counts updates spent on the game-over screen; input is ignored until it passes 60.
        /// ResetGame does not clear it, so the callers that leave the screen reset it themselves.
        /// </summary>
        int GameOverCount = 0;

        /// <summary>
        /// Set when a trial player wins at Level 4 or later; it switches game-over input to Y and X
        /// and overlays the locked-feature image. It is cleared only when a later round's clock
        /// runs out.
        /// </summary>
        bool ShowBuyScreen = false;

        /// <summary>
        /// Counts updates spent paused; input is ignored until it passes 60.
        /// </summary>
        int PauseCount = 0;

        /// <summary>
        /// One line per level, read as Quotes[Level], so it needs at least nine entries.
        /// </summary>
        public List<string> Quotes = new List<string>();

        /// <summary>
        /// True only after the human ends a round with more hot dogs than the AI; ResetGame clears
        /// it.
        /// </summary>
        bool HumanPlayerWon = false;

        /// <summary>
        /// Drives the blink between the two water-fight overlay images during water mode.
        /// </summary>
        int ShowWaterOverlayCount = 0;


        public CampaignGame()
        {
            Players = new List<AvatarPlayer>();
            GameTimer = 30;
            // Random.Next excludes its upper bound, so the threshold is 10 to 19 seconds of
            // remaining time.
            WaterModeCount = RockRand.Next(10, 20);

            Players.Clear();
            Players.Add(new AvatarPlayer(PlayerIndex.One, Game1.GameHelper.AvatarValues[0], TryToLoadUserAvatar(PlayerIndex.One)));
            // The AI opponent is built from the description for the current level and shares
            // PlayerIndex.One with the human.
            Players.Add(new AvatarPlayer(PlayerIndex.One, Game1.GameHelper.AvatarValues[3], GlobalModelLibrary.AIDescriptions[Level], Level));

            LoadQuotes();
        }
        /// <summary>
        /// Entry n is the quote shown for level n + 1, so the order must match the AI order.
        /// </summary>
        private void LoadQuotes()
        {
            Quotes.Add("Sleep over at my\n house after!\nSo eat it,\n just eat it...");
            Quotes.Add("Watchu talkin bout\nhot dogs");
            Quotes.Add("My Boyfriend has been\n training me for this");
            Quotes.Add("Oops I'm getting fat\n again!");
            Quotes.Add("There are more hot dogs\n there than Bill ever put\n in me");
            Quotes.Add("You may eat all those\n hot dogs, but you will never\n take my freedom... unless\n you buy this game");
            Quotes.Add("I prefer my competition\n shaken, not stirred");        //Brunch Dad
            Quotes.Add("BZZZZZZZZZZZZZZZZZZZZZZZZ");        //Robot Teen Clone
            Quotes.Add("Super Boise.\nAlways Victorious.");     //Superboise the cat
        }

        /// <summary>
        /// Restarts the campaign at the first level without advancing.
        /// </summary>
        public void TotalReset()
        {
            Level = 0;
            ResetGame();
        }
        /// <summary>
        /// Advances one level and wraps after the last: Level 8 becomes 0, so beating the final
        /// level restarts the campaign.
        /// </summary>
        public void LoadLevel()
        {
            if (Level < 8)
            {
                Level++;
            }
            else
            {
                Level = 0;
            }
            ResetGame();
        }
        /// <summary>
        /// Rebuilds both players, the HUD and the round clock for the current Level and returns to
        /// the countdown. The human's avatar is looked up again on each call.
        /// </summary>
        public void ResetGame()
        {
            Players[0].TotallyResetPlayer(Game1.GameHelper.FirstPlayerIndex, TryToLoadUserAvatar(Game1.GameHelper.FirstPlayerIndex));
            Players[1].TotallyResetPlayer(PlayerIndex.One, GlobalModelLibrary.AIDescriptions[Level], Level);


            //update the hud
            Game1.vRScreenManager.LeftScreen.Text = "Level " + (Level + 1);
            Game1.vRScreenManager.RightIndex = Level + 1;
            Game1.vRScreenManager.ResetScreens(Players[0], Players[1]);
            // Safe only while Level stays in 0..8, since exactly nine quotes are loaded.
            Game1.vRScreenManager.RightScreen.Text = Quotes[Level];
            overTime = false;
            WaterMode = false;

            GameTimer = 30;
            GameState = BaseGameState.CountDown;
            // A fresh threshold each round, so water mode starts at a different time.
            WaterModeCount = RockRand.Next(10, 20);
            HumanPlayerWon = false;

            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.GameTheme);
        }

        public override void Update(GameTime gameTime)
        {
            // While the guide is open the game is held, and play is paused, since A resumes into
            // Playing. The avatar reloads once each time the sign-in count changes.
            if (Guide.IsVisible)
            {
                if (GameState == BaseGameState.Playing)
                {
                    GameState = BaseGameState.Paused;
                }

                if (NumSignedIn != Gamer.SignedInGamers.Count)
                {
                    NumSignedIn = Gamer.SignedInGamers.Count;
                    Players[0].Discription = TryToLoadUserAvatar(Players[0].playerIndex);
                    Players[0].Renderer = new AvatarRenderer(Players[0].Discription);
                }

            }
            else
            {
                // The count is refreshed every frame while the guide is hidden, so only sign-in
                // changes made while the guide is open cause a reload.
                NumSignedIn = Gamer.SignedInGamers.Count;
                switch (GameState)
                {
                    case BaseGameState.Playing:
                        if (!WaterMode)
                        {
                            MainGame.GameCamera.UpdateRegularMode();
                            Game1.Crowd.UpdateNoWater();
                        }
                        else
                        {
                            MainGame.GameCamera.UpdateWaterMode();
                            Game1.Crowd.UpdateWater();
                        }
                        UpdateGameplay(gameTime);
                        break;
                    case BaseGameState.CountDown:
                        MainGame.GameCamera.UpdateRegularMode();
                        Game1.Crowd.UpdateNoWater();
                        // Players only play idle animations during the countdown; gameplay input
                        // is not processed.
                        foreach (AvatarPlayer P in Players) { P.UpdateIdleTransforms(gameTime); }
                        UpdateCountDown();
                        break;
                    case BaseGameState.GameOver:
                        MainGame.GameCamera.UpdateWinMode();
                        Game1.Crowd.UpdateGameOver();
                        UpdateGameOver(gameTime);
                        break;
                    // Camera and crowd are not updated here, so the scene holds still while
                    // paused.
                    case BaseGameState.Paused:
                        UpdatePause(gameTime);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the game-over screen: fireworks after a human win, then after a 60-update delay
        /// the play-again input or, when ShowBuyScreen is set, the buy or quit input.
        /// </summary>
        public void UpdateGameOver(GameTime gameTime)
        {
            if (HumanPlayerWon)
            {
                Game1.SpriteEffects.Update(gameTime);

                if (MainGame.GameCamera.GoForFireworks)
                {
                    // Next(10) == 3 gives a one-in-ten chance per update; the square is 150 to 399
                    // pixels wide with its corner at x 0..1279 and y 0..199.
                    if (RockRand.Next(10) == 3)
                    {
                        int size = RockRand.Next(150, 400);

                        switch (RockRand.Next(3))
                        {
                            case 0:
                                Game1.SpriteEffects.AddBulletExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), size, size));
                                break;
                            case 1:
                                Game1.SpriteEffects.AddRockExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), size, size));
                                break;
                            case 2:
                                Game1.SpriteEffects.AddShipExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), size, size));
                                break;
                        }
                    }
                }
            }

            GameOverCount++;
            // The first 60 updates after entering game-over ignore input, so a press made during
            // play does not at once choose an option.
            if (GameOverCount > 60)
            {
                if (!ShowBuyScreen)
                {
                    foreach (AvatarPlayer P in Players)
                    {
                        P.Update(gameTime, ActiveButton, false, false);

                        //play again
                        if (P.CheckInput(Buttons.A))
                        {
                            //if we won, go to the next level
                            if (HumanPlayerWon)
                            {
                                // Outside trial mode a win always advances. In trial mode, wins at
                                // Level 0 to 3 advance, while a win at Level 4 or higher shows the
                                // buy screen, so trial play covers displayed levels 1 to 5.
                                if (Level < 4 || !Guide.IsTrialMode)
                                {
                                    LoadLevel();
                                    GameOverCount = 0;
                                }
                                else
                                {
                                    // Level is not advanced here, so the game-over screen stays
                                    // and switches to buy-or-quit input.
                                    ShowBuyScreen = true;
                                }
                            }
                            //otherwise reset the game
                            else
                            {
                                ResetGame();
                                GameOverCount = 0;
                            }
                        }
                    }
                }
                else
                {
                    foreach (AvatarPlayer P in Players)
                    {
                        P.Update(gameTime, ActiveButton, false, false);

                        //buy game
                        if (P.CheckInput(Buttons.Y))
                        {
                            // GameOverCount is reset, so the buy screen again waits 60 updates
                            // before reading input.
                            Game1.TheStore.ActivateBuyScreen(P.playerIndex);
                            GameOverCount = 0;
                            break;
                        }

                        //go back
                        if (P.CheckInput(Buttons.X))
                        {
                            GameOverCount = 0;
                            Game1.LastScreen();
                            break;
                        }
                    }
                }
            }
        }
        public void DrawGameOver()
        {
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            if (HumanPlayerWon)
            {
                // Level still holds the level just won, since LoadLevel runs only after A is
                // pressed; a win at Level 8 shows the final-victory image.
                if (Level == 8)
                {
                    Game1.spriteBatch.Draw(GlobalModelLibrary.BeatGame, Vector2.Zero, Color.White);
                }
                else
                {
                    Game1.spriteBatch.Draw(GlobalModelLibrary.GameOverHappy, Vector2.Zero, Color.White);
                }
            }
            else
            {
                Game1.spriteBatch.Draw(GlobalModelLibrary.GameOver, Vector2.Zero, Color.White);
            }

            if (ShowBuyScreen)
            {
                // Drawn after the result image, so it covers it.
                Game1.spriteBatch.Draw(GlobalModelLibrary.FeatureLocked, Vector2.Zero, Color.White);
            }

            Game1.spriteBatch.End();
        }
        public void UpdatePause(GameTime gameTime)
        {
            PauseCount++;
            // PauseCount is reset only when leaving the pause, so every new pause waits 60 updates
            // before accepting A or X.
            if (PauseCount > 60)
            {
                foreach (AvatarPlayer P in Players)
                {
                    P.Update(gameTime, ActiveButton, true, false);

                    //unpause
                    if (P.CheckInput(Buttons.A))
                    {
                        // Resumes straight into Playing without a new countdown.
                        GameState = BaseGameState.Playing;
                        PauseCount = 0;
                        break;
                    }
                    //quit to frontend
                    else if (P.CheckInput(Buttons.X))
                    {
                        Game1.LastScreen();
                        PauseCount = 0;
                        break;
                    }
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
        /// Stuns every player whose WonWater is false, then clears the flag on all players so the
        /// next water round starts fresh, and finally calls ResetWaterMode.
        /// </summary>
        public override void SwitchOutOfWaterMode(PlayerIndex WinnerIndex)
        {
            //put whoever didn't win into a stunned state
            for (int i = 0; i < Players.Count; i++)
            {
                if (!Players[i].WonWater)
                {
                    Players[i].Stun();
                }
                Players[i].WonWater = false;
            }
            ResetWaterMode();
        }

        public void UpdateGameplay(GameTime gameTime)
        {
            //regular mode
            if (!WaterMode)
            {
                UpdateNormalGame();
                // For example, with WaterModeCount 14, water mode starts on the first update where
                // the clock reads under 14. Setting it to -1 makes the switch happen once per
                // round, because the round resolves as soon as the clock drops below 0, and
                // overtime restarts it near 10.
                if (GameTimer < WaterModeCount)
                {
                    WaterMode = true;
                    WaterModeCount = -1;
                }

                for (int i = 0; i < Players.Count; i++)
                {
                    // Players update before the clock is checked in the same frame.
                    Players[i].Update(gameTime, ActiveButton, MainGame.CurrentSession.Pause, false);
                }

                // The clock is tested before it is decremented, so the round resolves on the
                // update after it goes negative.
                if (GameTimer < 0)
                {
                    // Clearing the flag here makes every game-over screen start in play-again
                    // mode.
                    ShowBuyScreen = false;
                    Game1.SpriteEffects.Reset();

                    //finished normal round
                    if (Players[0].NumberHotDogsEaten > Players[1].NumberHotDogsEaten)
                    {
                        GameState = BaseGameState.GameOver;
                        HumanPlayerWon = true;
                        Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.WinTheme);
                        //signal the animations
                        Players[0].CurrentAnimation = AvatarPlayer.AimationState.Celebrate;
                        Players[1].CurrentAnimation = AvatarPlayer.AimationState.Sad;
                    }
                    else if (Players[0].NumberHotDogsEaten == Players[1].NumberHotDogsEaten)
                    {
                        // On a tie, a clock of -0.02 becomes 9.98 and play continues; since
                        // WaterModeCount is already -1, no second water mode starts.
                        GameTimer += 10;
                        overTime = true;
                    }
                    else
                    {
                        GameState = BaseGameState.GameOver;
                        Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.LoseTheme);
                        //signal the animations
                        Players[1].CurrentAnimation = AvatarPlayer.AimationState.Celebrate;
                        Players[0].CurrentAnimation = AvatarPlayer.AimationState.Sad;
                    }
                }
                else
                {
                    // The clock only runs in regular mode, so time spent in water mode does not
                    // count down.
                    GameTimer -= gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
            //water mode
            else
            {
                // The counter runs from 20 down to 0 and then wraps, a 21-update cycle.
                // DrawGamePlay shows WaterFight2 for values 20 to 10 (11 updates) and WaterFight1
                // for 9 to 0 (10 updates).
                ShowWaterOverlayCount--;
                if (ShowWaterOverlayCount < 0)
                {
                    ShowWaterOverlayCount = 20;
                }

                for (int i = 0; i < Players.Count; i++)
                {
                    Players[i].Update(gameTime, ActiveButton, MainGame.CurrentSession.Pause, true);
                }

                // Make the water point
                UpdateQwenchRotation();
            }

            //pause when a controller is disconnected or pause is pressed
            for (int i = 0; i < Players.Count; i++)
            {
                // Checked in both modes; AI players skip the connection test, and any player's
                // Back or Start pauses.
                if (!Players[i].AI && !Players[i].GS.IsConnected)
                {
                    GameState = BaseGameState.Paused;
                }
                if (Players[i].CheckInput(Buttons.Back) || Players[i].CheckInput(Buttons.Start))
                {
                    GameState = BaseGameState.Paused;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Fireworks go into their own sprite batch before the 3D scene and HUD, so those are
            // drawn over them.
            if (GameState == BaseGameState.GameOver && MainGame.GameCamera.GoForFireworks)
            {
                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);//start making things draw
                Game1.SpriteEffects.Draw(ref Game1.spriteBatch);
                Game1.spriteBatch.End();
            }

            DrawGamePlay();//draw background and all 3d stuff

            switch (GameState)//draw the new screen on top(assumes no 3d in the drawing)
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
            for (int i = 0; i < Players.Count; i++)
            {
                Players[i].Draw3D(MainGame.GameCamera);
            }

            if (!WaterMode)
            {
                //3d items that need to be drawn
                GlobalModelLibrary.Table.Draw(MainGame.GameCamera); //Table
                GlobalModelLibrary.HotDogPlatter.Draw(MainGame.GameCamera); //hotdogdish
                // The hot-dog explosion and spinning button appear only while Playing, not during
                // countdown, pause or game-over.
                if (GameState == BaseGameState.Playing)
                {
                    Game1.GameHelper.hotDogExplosion.Draw(MainGame.GameCamera);
                    Game1.GameHelper.SpinningButton.Draw(MainGame.GameCamera);//spinning button
                }

                //draw the hud
                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

                if (GameState == BaseGameState.Playing)
                {
                    // Draws the Mash prompt at the spinning button's screen position and scale
                    // whenever the human's Slowly flag is set.
                    if (Players[0].Slowly)//mashing helper
                    {
                        Game1.spriteBatch.Draw(GlobalModelLibrary.Mash, Game1.GameHelper.SpinningButton.TransformedPosition, null, Color.White, 0f,
                        Vector2.Zero, Game1.GameHelper.SpinningButton.Scale2D, SpriteEffects.None, 0.0f);
                    }

                    if (GameState == BaseGameState.Playing)
                    {
                        DrawTimer(GameTimer);
                        Game1.GameHelper.fallingCrumbs.Draw(ref Game1.spriteBatch);
                    }

                    DrawOverTime();
                }

                // Per-player 2D elements are hidden during the countdown.
                if (GameState != BaseGameState.CountDown)
                {
                    for (int i = 0; i < Players.Count; i++)
                    {
                        Players[i].Draw2D(ref Game1.spriteBatch);
                    }
                }

                Game1.Crowd.Draw();

                Game1.vRScreenManager.Draw2D(ref Game1.spriteBatch);
                Game1.spriteBatch.End();//done making things draw
            }
            else
            {
                //3d items that need to be drawn
                GlobalModelLibrary.Table.Draw(MainGame.GameCamera); //Table
                Game1.GameHelper.WaterJug.Draw(MainGame.GameCamera);


                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);//start making things draw
                // Alternates between the two overlay images as ShowWaterOverlayCount cycles,
                // producing a blink.
                if (ShowWaterOverlayCount < 10)
                {
                    Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight1, Vector2.Zero, Color.White);
                }
                else
                {
                    Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight2, Vector2.Zero, Color.White);
                }
                // The text image is drawn at WaterFightTextPos, rotated by WaterFightRotation
                // about WaterFightTextOrigin.
                Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight3, WaterFightTextPos, null, Color.White, WaterFightRotation, WaterFightTextOrigin, 1f, SpriteEffects.None, 0.0f);
                Game1.spriteBatch.End();//done making things draw
            }
        }

        /// <summary>
        /// Returns the avatar of the first signed-in gamer whose PlayerIndex matches. With no match
        /// it returns a random avatar, so a human who is not signed in gets a new look on every
        /// reset.
        /// </summary>
        public AvatarDescription TryToLoadUserAvatar(PlayerIndex Index)
        {
            for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
            {
                if (Gamer.SignedInGamers[i].PlayerIndex == Index)
                {
                    return Gamer.SignedInGamers[i].Avatar;
                }
            }
            return AvatarDescription.CreateRandom();
        }
    }
}
