/*
 * Runs a timed hot dog eating match between avatar players, built on BasicGame's state machine.
 * Update dispatches by GameState: CountDown idles the avatars, Playing runs the eating round and
 * the water interlude, GameOver shows fireworks and waits for A, and Paused waits for A to resume
 * or B to leave. Draw renders the scene through DrawGamePlay and then adds the overlay for the
 * same state. AddPlayer fills Players before ResetGame, which needs at least two entries because
 * it hands the first two to the screen manager. GameTimer, WaterMode and the frame counters are
 * shared between the update and draw paths.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    public class MultiplayerGame : BasicGame
    {
        /// <summary>
        /// Every entry takes part in each update and draw loop. Entries 0 and 1 are also passed to
        /// the screen manager on reset, and entry 0 alone decides whether the mash prompt is drawn.
        /// </summary>
        public List<AvatarPlayer> Players;
        /// <summary>
        /// Signed-in gamer count, recorded on each frame the Guide is closed and compared while it
        /// is open.
        /// </summary>
        int NumSignedIn;
        public double GameTimer = 0;//Countdown Timer during regular game play
        int Level = 0;
        /// <summary>
        /// Shared generator for the water trigger time and the game-over fireworks.
        /// </summary>
        Random RockRand = new Random();
        /// <summary>
        /// Frames spent in GameOver. Input is ignored until the count passes 60, and it is cleared
        /// when A restarts the match.
        /// </summary>
        int GameOverCount = 0;
        /// <summary>
        /// Frames spent in Paused, with the same 60-frame input guard as GameOverCount.
        /// </summary>
        int PauseCount = 0;
        /// <summary>
        /// Chooses the happy game-over image and the win fireworks. ResetGame clears it, and it is
        /// set when a single top score ends the match.
        /// </summary>
        bool HumanPlayerWon = false;
        /// <summary>
        /// Cycles from 20 down to 0 while in water mode. DrawGamePlay shows WaterFight1 for values
        /// below 10 and WaterFight2 otherwise, so the overlay flashes.
        /// </summary>
        int ShowWaterOverlayCount = 0;
   
        public MultiplayerGame()
        {
            Players = new List<AvatarPlayer>();
        }

        public void AddPlayer(AvatarPlayer Play)
        {
            Players.Add(Play);
        }

        public void TotalReset()
        {
            ResetGame();
        }
        /// <summary>
        /// Empties Players without resetting anything else, so ResetGame fails until two players
        /// are added again.
        /// </summary>
        public void InitalReset()
        {
            Players.Clear();

        }

        /// <summary>
        /// Restarts the match with the same players. Each player is rebuilt from its own index and
        /// avatar description, the timer returns to 30 seconds and the state goes back to
        /// CountDown.
        /// </summary>
        public void ResetGame()
        {
            for (int i = 0; i < Players.Count; i++)
            {
                Players[i].TotallyResetPlayer(Players[i].playerIndex, Players[i].Discription);
            }
            Game1.vRScreenManager.LeftScreen.Text = "MultiPlayer";
            Game1.vRScreenManager.RightIndex = 0;
            // Uses entries 0 and 1, so at least two players must be present.
            Game1.vRScreenManager.ResetScreens(Players[0], Players[1]);
            Game1.vRScreenManager.RightScreen.Text = "";
            WaterMode = false;
            overTime = false;
            GameTimer = 30;
            GameState = BaseGameState.CountDown;
            // Next(10, 20) picks 10 to 19. With a pick of 14, water mode starts once the 30-second
            // timer falls below 14, after about 16 seconds of play.
            WaterModeCount = RockRand.Next(10, 20);
            HumanPlayerWon = false;
            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.GameTheme);
        }


        public override void Update(GameTime gameTime)
        {
            // While the Guide is open the game is held, and play is paused, since A resumes into
            // Playing. If the number of signed-in gamers has changed since the last unpaused
            // frame, the match is left, because a player may have signed out.
            if (Guide.IsVisible)
            {
                if (GameState == BaseGameState.Playing)
                {
                    GameState = BaseGameState.Paused;
                }
                
                //Check to see if a player unsignied
                if (Gamer.SignedInGamers.Count != NumSignedIn)
                {
                    //go back to the last screen
                    Game1.LastScreen();
                    TotalReset();
                }
            }
            else
            {
                // Refreshed only while the Guide is closed, so the value compared above is the
                // count from before the Guide opened.
                NumSignedIn = Gamer.SignedInGamers.Count;
                switch (GameState)
                {
                    case BaseGameState.Playing:
                        if (!WaterMode)
                        { 
                            // Camera and crowd follow the WaterMode flag, so both switch together
                            // with the round.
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
                        UpdateCountDown();
                        // During the countdown the avatars only play idle animations, and their
                        // full Update with input is not called.
                        foreach (AvatarPlayer Play in Players)
                        { 
                            Play.UpdateIdleTransforms(gameTime);
                        }
                        break;
                    case BaseGameState.GameOver:
                        MainGame.GameCamera.UpdateWinMode();

                        Game1.Crowd.UpdateGameOver();
                        UpdateGameOver(gameTime);
                        break;
                    case BaseGameState.Paused:
                        UpdatePause(gameTime);
                        break;
                }


               
            }
        }

        /// <summary>
        /// Runs each GameOver frame. It advances the win effects, spawns random fireworks and,
        /// after the 60-frame wait, lets any player's A press restart through ResetGame.
        /// </summary>
        public void UpdateGameOver(GameTime gameTime)
        {
            //Do Win Fireworks if won
            if(HumanPlayerWon)
                Game1.SpriteEffects.Update(gameTime);

            if (MainGame.GameCamera.GoForFireworks)
                if (RockRand.Next(10) == 3)
                {
                    int Size = RockRand.Next(150, 400);
                    switch (RockRand.Next(3))
                    {
                        case 0:
                            Game1.SpriteEffects.AddBulletExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), Size, Size));
                            break;
                        case 1:
                            Game1.SpriteEffects.AddRockExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), Size, Size));
                            break;
                        case 2:
                            Game1.SpriteEffects.AddShipExplosion(new Rectangle(RockRand.Next(0, 1280), RockRand.Next(0, 200), Size, Size));
                            break;

                    }
                }

            GameOverCount++;
            if (GameOverCount > 60)
            {
                foreach(AvatarPlayer Play in Players)
                {
                   Play.Update(gameTime, ActiveButton, false, false);
                    if (Play.CheckInput(Buttons.A))
                        { 
                        ResetGame();
                        GameOverCount = 0;
                        // Stops the loop after a restart so no later player is updated or read
                        // against the reset state in the same frame.
                        break;
                    }
                }
            }
                
        }

        /// <summary>
        /// Drawn after DrawGamePlay in Draw, so the game-over image covers the scene from the
        /// top-left corner.
        /// </summary>
        public void DrawGameOver()
        {
           
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);

            if (HumanPlayerWon)
                Game1.spriteBatch.Draw(GlobalModelLibrary.GameOverHappy, Vector2.Zero, Color.White);
            else
                Game1.spriteBatch.Draw(GlobalModelLibrary.GameOver, Vector2.Zero, Color.White);

            Game1.spriteBatch.End();
        }

        /// <summary>
        /// Updates players with the pause flag set. After the 60-frame guard, A returns to Playing
        /// and B leaves through Game1.LastScreen, and PauseCount is cleared either way so the guard
        /// applies again on the next pause.
        /// </summary>
        public void UpdatePause(GameTime gameTime)
        {  
            PauseCount++;
            if (PauseCount > 60)
            {
                foreach (AvatarPlayer Play in Players)
                {
                    Play.Update(gameTime,ActiveButton, true,false);
                    if (Play.CheckInput(Buttons.A))
                        {
                        GameState = BaseGameState.Playing; 
                        PauseCount = 0;
                        break;
                    }
                    if (Play.CheckInput(Buttons.B))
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
          

            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);

            Game1.spriteBatch.Draw(GlobalModelLibrary.PauseScreen, Vector2.Zero, Color.White);

            Game1.spriteBatch.End();

        }


        /// <summary>
        /// Called when the water round ends. Every player that did not win it is stunned, all
        /// WonWater flags are cleared for the next round, and then ResetWaterMode runs.
        /// </summary>
        public override void SwitchOutOfWaterMode(PlayerIndex WinnerIndex)
        {

            for (int i = 0; i < Players.Count; i++)
            {
                   if(!Players[i].WonWater)
                        Players[i].Stun();

                   Players[i].WonWater = false;
            }
            ResetWaterMode();
        }

        /// <summary>
        /// Handles one Playing frame. Outside water mode the timer runs down and the winner or
        /// overtime is decided; in water mode the timer is held and only the players and the text
        /// rotation move. The pause checks run last in either mode.
        /// </summary>
        public void UpdateGameplay(GameTime gameTime)
        {
            if (!WaterMode)
            {
                UpdateNormalGame();

               
                if (GameTimer < WaterModeCount)
                {//Change to water mode

                    WaterMode = true;
                    // Setting -1 keeps the trigger from firing again. The timer only counts down
                    // while it is at or above 0, so it never drops below -1, even in overtime.
                    WaterModeCount = -1;
                }
                //Update each human and ai player
                for (int i = 0; i < Players.Count; i++)
                {
                    Players[i].Update(gameTime, ActiveButton, MainGame.CurrentSession.Pause, false);
                 }

                if (GameTimer < 0)
                {
                    Game1.SpriteEffects.Reset();//Clear the over time explosions
                    //Find the person that ate the most hotdogs
                    int High = 0;
                    for (int i = 0; i < Players.Count; i++)
                    {
                        if (Players[i].NumberHotDogsEaten >= High)
                            High = Players[i].NumberHotDogsEaten;
                    }


                    //See if there are multipule winners
                    int NumWinners = 0;
                    for (int i = 0; i < Players.Count; i++)
                    {
                        if (Players[i].NumberHotDogsEaten == High)
                            NumWinners++;
                    }

                    //If more than one winner then give overtime
                    if (NumWinners > 1)
                    {//go into over time
                        GameTimer += 10;
                        overTime = true;
                    }
                    else
                    {
                        //Go through and set the win and lose animations
                        for (int i = 0; i < Players.Count; i++)
                        {
                            Players[i].CurrentAnimation = AvatarPlayer.AimationState.Sad;
                            if (Players[i].NumberHotDogsEaten == High)
                                Players[i].CurrentAnimation = AvatarPlayer.AimationState.Celebrate;

                        }
                        GameState = BaseGameState.GameOver;
                        HumanPlayerWon = true;
                        Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.WinTheme);
                    }

                }
                else
                {
                    // Subtracts the real elapsed seconds, so the 30-second round length does not
                    // depend on frame rate.
                    GameTimer -= gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
            else
            {
                ShowWaterOverlayCount--;
                // 0 wraps to 20, which gives a 21-frame flash cycle.
                if (ShowWaterOverlayCount < 0)
                    ShowWaterOverlayCount = 20;
                for (int i = 0; i < Players.Count; i++)
                {
                    Players[i].Update(gameTime, ActiveButton, MainGame.CurrentSession.Pause, true);
                }

                UpdateQwenchRotation();

               
            }

            //incase human loses controller
            for (int i = 0; i < Players.Count; i++)
            {
                // Only non-AI players are checked. One whose GS is not connected pauses the match.
                if (!Players[i].AI && !Players[i].GS.IsConnected)
                    GameState = BaseGameState.Paused;
            }

            // Back or Start from any player pauses. These checks run after the timer logic, so
            // they set Paused in the same frame a state was just decided.
            for (int i = 0; i < Players.Count; i++)
            { 
                if (Players[i].CheckInput(Buttons.Back) || Players[i].CheckInput(Buttons.Start))//Pause the game
                    GameState = BaseGameState.Paused;

            
            }
        }

        /// <summary>
        /// Fireworks are drawn in their own sprite batch before the scene. DrawGamePlay then
        /// renders the scene, and the switch adds the overlay for the current state; Playing has
        /// none.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (GameState == BaseGameState.GameOver && MainGame.GameCamera.GoForFireworks)
            {
               Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
               Game1.SpriteEffects.Draw(ref Game1.spriteBatch);
               Game1.spriteBatch.End();
            }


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
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the 3D avatars first, then either the eating table with its platter and HUD or the
        /// water scene. Each branch opens and closes its own sprite batch for the 2D layer.
        /// </summary>
        public void DrawGamePlay()
        {
            
            for (int i = 0; i < Players.Count; i++)
            {
               Players[i].Draw3D(MainGame.GameCamera);
            }
            if (!WaterMode)
            {
                GlobalModelLibrary.Table.Draw(MainGame.GameCamera);
                GlobalModelLibrary.HotDogPlatter.Draw(MainGame.GameCamera);

                if (GameState == BaseGameState.Playing)
                {
                    Game1.GameHelper.hotDogExplosion.Draw(MainGame.GameCamera);
                    Game1.GameHelper.SpinningButton.Draw(MainGame.GameCamera);
                }


                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);

                if (GameState == BaseGameState.Playing)
                {
                    // Only the first player's Slowly flag decides whether the Mash prompt is drawn
                    // over the spinning button, using the button's projected position and scale.
                    if(Players[0].Slowly)
                        Game1.spriteBatch.Draw(GlobalModelLibrary.Mash, Game1.GameHelper.SpinningButton.TransformedPosition, null, Color.White, 0, Vector2.Zero, Game1.GameHelper.SpinningButton.Scale2D, SpriteEffects.None, 0);

                    if (GameState != BaseGameState.GameOver)
                        DrawTimer(GameTimer);
                    Game1.GameHelper.fallingCrumbs.Draw(ref Game1.spriteBatch);
                    DrawOverTime();
                }
                for (int i = 0; i < Players.Count; i++)
                {
                    Players[i].Draw2D(ref Game1.spriteBatch);
                }

                Game1.Crowd.Draw();
                Game1.vRScreenManager.Draw2D(ref Game1.spriteBatch);


                Game1.spriteBatch.End();
            }
            else
            {
                GlobalModelLibrary.Table.Draw(MainGame.GameCamera);
                Game1.GameHelper.WaterJug.Draw(MainGame.GameCamera);

                Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
                // Values 0 to 9 show WaterFight1 and values 10 to 20 show WaterFight2, alternating
                // the two images through each cycle.
                if (ShowWaterOverlayCount < 10)
                    Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight1,
                        Vector2.Zero, Color.White);
                else
                    Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight2,
                        Vector2.Zero, Color.White);

                // The rotating text uses inherited position, origin and rotation values, drawn at
                // scale 1.
                Game1.spriteBatch.Draw(GlobalModelLibrary.WaterFight3, WaterFightTextPos,
                                       null,  Color.White, WaterFightRotation, WaterFightTextOrigin,
                                       1.0f, SpriteEffects.None, 0);

                Game1.spriteBatch.End();

            }




        }

        /// <summary>
        /// Returns the avatar of the signed-in gamer on the given controller index. When no
        /// signed-in gamer uses that index, it returns a random avatar instead.
        /// </summary>
        public AvatarDescription TryToLoadUserAvatar(PlayerIndex Index)
        {
            for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
            {
                if (Gamer.SignedInGamers[i].PlayerIndex == Index)
                    return Gamer.SignedInGamers[i].Avatar;
            }
            return AvatarDescription.CreateRandom();
        }
   
    }
}
