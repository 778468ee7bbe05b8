using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.GamerServices;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Media;



namespace AvatarHotDog
{
    /// <summary>
    /// One play session. SelectionBoxes exists only for multiplayer, and ActiveGame stays null in
    /// multiplayer until someone presses Start.
    /// </summary>
    public class GameSesh
    {
        public enum PauseState
        {
            HowToPlay,
            GameOver,
            Paused,
        }
        
        public enum GameState
        {
            SelectCharacters,
            PlayGame,
        }

        public enum GameType
        {
            Campaign,
            Multiplayer,
            TimeTrial,
        }

        public GameState CurrentGameState;

        public PauseState CurrentPauseState;

        public static AvatarAnimation Celebrate;

        //For Multiplayer
        public List<SelectionBox> SelectionBoxes;

        //This will store a reference to whatever game is currently active so that updates/draws are intuitive
        public BasicGame ActiveGame;

        public bool Pause = false;

        //For Multi
        private bool StartGame=false;
        private bool SomeoneSignedIn=false;
        private int numplayersSignedIn=0;

        public GameSesh(GameType type)
        {
            // Celebrate is static, so each new session replaces the animation shared by all
            // instances.
            Celebrate = new AvatarAnimation(AvatarAnimationPreset.Celebrate);

            Pause = false;

            //Dictated by what type of game we are making
            switch (type){
                case GameType.Campaign:
                    CurrentGameState = GameState.PlayGame;
                    Game1.Campaign.TotalReset();
                    ActiveGame = Game1.Campaign;
                    break;
                case GameType.Multiplayer: //This means we want to select characters
                    CurrentGameState = GameState.SelectCharacters;
                    
                    //Initialize Selection Boxes
                    SelectionBoxes = new List<SelectionBox>();
                    // Box position must match the player order, because the start code uses the
                    // box position to pick AvatarValues.
                    SelectionBoxes.Add(new SelectionBox(PlayerIndex.One));
                    SelectionBoxes.Add(new SelectionBox(PlayerIndex.Two));
                    SelectionBoxes.Add(new SelectionBox(PlayerIndex.Three));
                    SelectionBoxes.Add(new SelectionBox(PlayerIndex.Four));

                    break;
                case GameType.TimeTrial:
                    CurrentGameState = GameState.PlayGame;
                    Game1.TimeTrial.TotalReset();
                    ActiveGame = Game1.TimeTrial;
                    break;
            }

            
        }

        public void PauseGame(PauseState State){
            Pause = true;
            CurrentPauseState = State;
        }

        public void Update(GameTime gameTime)
        {
            switch (CurrentGameState)
            {
                case GameState.SelectCharacters:
                    this.UpdateGameSelection(gameTime);
                    break;
                case GameState.PlayGame:
                    // PlayGame is only reached with ActiveGame set, either here in the constructor
                    // or by the start code, which sets both together.
                    ActiveGame.Update(gameTime);
                    Game1.Crowd.Update(gameTime, MainGame.GameCamera);
                    break;
            }
        }

        public void Draw(GameTime gameTime)
        {

            switch (CurrentGameState)
            {
                case GameState.SelectCharacters:
                    this.DrawSelectCharacters(gameTime);
                    break;
                case GameState.PlayGame:

                    GlobalModelLibrary.Stage.Draw(MainGame.GameCamera);
                
                    ActiveGame.Draw(gameTime);
                    break;
            }
        }

        #region Multiplayer

        private void UpdateGameSelection(GameTime gameTime)
        {
        Celebrate.Update(gameTime.ElapsedGameTime, true);
        MainGame.GameCamera.UpdateRegularMode();

        //Update camera
        MainGame.GameCamera.Update();

        if (Game1.GameHelper.CheckInput(Buttons.B))
        {
            // Backing out is only allowed when nobody was signed in before this frame's boxes
            // update, so B can still reach a signed-in player's box.
            if (!SomeoneSignedIn)
            {
                Game1.LastScreen();
            }
        }

        // These flags are rebuilt from the boxes every frame. Draw reads the values left by the
        // last Update.
        SomeoneSignedIn = false;
        StartGame = false;
        numplayersSignedIn = 0;
        for (int i = 0; i < SelectionBoxes.Count; i++)
        {
            SelectionBoxes[i].Update();
            if (SelectionBoxes[i].SignedIn)
            {
                numplayersSignedIn++;
                SomeoneSignedIn = true;
                //Assume we can start the game... if even one of the people signed in is not ready, then we cannot proceed
                StartGame = true;
            }
        }

        //Go through and make sure everyone who is signed in is good to go - (Start Game shows up if there is more than one player)
        for (int i = 0; i < SelectionBoxes.Count; i++)
        {
                // A single signed-in player who is not ready blocks the start for everyone.
                if (SelectionBoxes[i].SignedIn)
                {
                    if (!SelectionBoxes[i].GoodToGo)
                    {
                        StartGame = false;
                    }
                }
        }
        
        //check that the game is not in trial mode or fewer than 3 players are signed in
        if (!Guide.IsTrialMode || numplayersSignedIn < 3)
        {
            //Only allow game to start once everyone signed in is ready
            if (StartGame && numplayersSignedIn > 1)
            {
                // Any signed-in player's Start can begin the match. The break makes sure players
                // are added only once.
                for (int i = 0; i < SelectionBoxes.Count; i++)
                {
                    if (SelectionBoxes[i].CheckInput(Buttons.Start))
                    {
                        //Start game
                        this.CurrentGameState = GameState.PlayGame;
                        // Reset before adding players, then ResetGame once the full roster is in.
                        Game1.Multiplayer.InitalReset();
                        for (int p = 0; p < SelectionBoxes.Count; p++)
                        {
                            if (SelectionBoxes[p].SignedIn)
                            {
                                AvatarPlayer player = new AvatarPlayer(SelectionBoxes[p].playerIndex, Game1.GameHelper.AvatarValues[p], SelectionBoxes[p].Description);
                                Game1.Multiplayer.AddPlayer(player);
                            }
                        }
                        Game1.Multiplayer.ResetGame();
                        ActiveGame = Game1.Multiplayer;

                        break;
                    }
                }
            }

        }
        else
        {
            for (int i = 0; i < SelectionBoxes.Count; i++)
            {
                if (SelectionBoxes[i].CheckInput(Buttons.X))
                {
                    // The buy screen opens for the player who pressed X. Only the first such press
                    // is handled.
                    Game1.TheStore.ActivateBuyScreen(SelectionBoxes[i].playerIndex);
                    break;
                }
            }
        }
        
        
        }


        private void DrawSelectCharacters(GameTime gameTime)
        {
            // SaveState restores device state after each batch so the 3D avatar draws between the
            // batches are not affected. The order is background, then models, then overlays.
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Game1.spriteBatch.Draw(GlobalModelLibrary.SignInBackground, Vector2.Zero, Color.White);
            Game1.spriteBatch.End();

            for (int i = 0; i < SelectionBoxes.Count; i++)
            {
                SelectionBoxes[i].Draw3D();
            }
            
            //now go through and draw
            Game1.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            for (int i = 0; i < SelectionBoxes.Count; i++)
            {
                SelectionBoxes[i].Draw2D(ref Game1.spriteBatch);
            }
            //Do we draw start game?
            if (StartGame && numplayersSignedIn > 1)
            {
                Game1.spriteBatch.Draw(GlobalModelLibrary.PlayerSelectPressStart, Vector2.Zero, Color.White);
            }
            
            //check if the game is in trial mode
            if (numplayersSignedIn > 2 && Guide.IsTrialMode )
            {
                Game1.spriteBatch.Draw(GlobalModelLibrary.FeatureLocked, Vector2.Zero, Color.White);
            }

            

            Game1.spriteBatch.End();
        }


        #endregion

    }
}
