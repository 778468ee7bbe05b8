/*
 * Runs the main menu: it loads a background image and three selectable 3D options (campaign,
 * multiplayer, time trial). Each frame it advances the waterfall, ocean and camera, then sends
 * controller or keyboard input either to menu navigation or to a buy prompt. BuyMode chooses which
 * input path runs and whether the locked-feature overlay is drawn. It is set when the third option
 * is chosen in trial mode, and cleared on B or Back or once the game is no longer a trial.
 * LoadContent must run before Update or Draw, since both use the list and waterfall it creates.
 */
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

#endregion

namespace AvatarHotDog
{
    public class MenuScreen : GameScreen
    {
        /// <summary>
        /// Cleared on the first Update so the high-score data is requested only once per instance.
        /// </summary>
        public bool FirstRun = true;
        private Texture2D MenuScreenImage;
        /// <summary>
        /// Static, so the highlighted option is shared by all instances and survives leaving and
        /// returning to the menu; the wrap-around in UpdateInput keeps it within 0 to
        /// MainMenuOptions.Count - 1.
        /// </summary>
        public static int SelectedMenuIndex = 0;
        private HotDogWaterFall WaterFall;
        /// <summary>
        /// Static and rebuilt by each LoadContent call; the list order matches the
        /// SelectedMenuIndex cases in UpdateInput (0 campaign, 1 multiplayer, 2 time trial).
        /// </summary>
        public static List<MenuSphereOption> MainMenuOptions;
        public bool BuyMode = false;

        public override void LoadContent(ContentManager Content)
        {
            MenuScreenImage = Content.Load<Texture2D>("MainScreen");
            WaterFall = new HotDogWaterFall();
            MainMenuOptions = new List<MenuSphereOption>();
            // Each option gets a position plus a selected and an unselected model; positions step
            // down by 3 on X for each entry (18, 15, 12).
            MainMenuOptions.Add(new MenuSphereOption(new Vector3(18, 12, 24), Content.Load<Model>("Stars/BoxBaseCampaignSelected"),Content.Load<Model>("Stars/BoxBaseCampaign")));
            MainMenuOptions.Add(new MenuSphereOption(new Vector3(15, 12, 24), Content.Load<Model>("Stars/BoxBaseMultiplayerSelected"), Content.Load<Model>("Stars/BoxBaseMultiplayer")));
            MainMenuOptions.Add(new MenuSphereOption(new Vector3(12, 12, 24), Content.Load<Model>("Stars/BoxBaseTimeTrialSelected"), Content.Load<Model>("Stars/BoxBaseTimeTrial")));
        }

        public override void Update(GameTime gameTime)
        {
            
            // Once the game is no longer a trial, an open buy prompt is dismissed so normal menu
            // input resumes.
            if (!Guide.IsTrialMode)
            {
                BuyMode = false;
            }

            if (FirstRun)
            {
                FirstRun = false;
                Game1.highScoreManager.GetAllInitialData();
                
            }

            WaterFall.Update();
            MainGame.GameOcean.Update(MainGame.GameCamera);
            MainGame.GameCamera.Update();
            MainGame.GameCamera.UpdateMenuMode();
            
            // Only one input path runs per frame, so menu navigation is frozen while the buy
            // prompt is shown.
            if (BuyMode)
            {
                UpdateBuyInput();
            }
            else
            {
                UpdateInput();
                UpdateMenuOptions();
            }

        }

        public override void Draw(GameTime gameTime, ref SpriteBatch Sprite)
        {
            // The 2D background is drawn first so the 3D options and waterfall render over it.
            Sprite.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            Sprite.Draw(MenuScreenImage, Vector2.Zero, Color.White);
            Sprite.End();
            
            foreach (MenuSphereOption mso in MainMenuOptions)
            {           
                mso.Draw(MainGame.GameCamera);
            }
            
            WaterFall.Draw(MainGame.GameCamera);

            // The locked-feature image is drawn last so it covers the whole menu.
            if (BuyMode)
            {
                Sprite.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Sprite.Draw(GlobalModelLibrary.FeatureLocked, Vector2.Zero, Color.White);
                Sprite.End();
            }

        }

        public override void ActivateMusic()
        {
            Game1.SoundLibrary.FadeMediaPlayer(GlobalSoundManager.MenuTheme);
        }




        public void UpdateBuyInput()
        {

            // Back or B leaves the prompt, while A or X asks the store to open the purchase flow
            // for the first player.
            if (Game1.GameHelper.CheckInput(Buttons.Back) || Game1.GameHelper.CheckInput(Buttons.B))
            {
                BuyMode = false;
            }
            
            if (Game1.GameHelper.CheckInput(Buttons.A) || Game1.GameHelper.CheckInput(Buttons.X))
            {
                Game1.TheStore.ActivateBuyScreen(Game1.GameHelper.FirstPlayerIndex);
            }
        }

        public void UpdateInput()
        {
            // Back or the keyboard B key switches to the exit menu screen; the checks below still
            // run in the same frame.
            if (Game1.GameHelper.CheckInput(Buttons.Back) || Game1.GameHelper.CheckInput(Keys.B))
            {
                Game1.ChangeScreen(Game1.ExitMenuScreen);
            }

            if (Game1.GameHelper.CheckInput(Keys.Enter) || Game1.GameHelper.CheckInput(Buttons.A))
            {
                GlobalSoundManager.Beep.Play();
                // Indices follow the order of MainMenuOptions; choosing time trial in trial mode
                // opens the buy prompt instead of starting a session.
                switch (SelectedMenuIndex)
                {
                    case 0: MainGame.CurrentSession = new GameSesh(GameSesh.GameType.Campaign);
                        Game1.ChangeScreen(Game1.MainGameScreen);
                        break;
                    case 1: MainGame.CurrentSession = new GameSesh(GameSesh.GameType.Multiplayer);
                        Game1.ChangeScreen(Game1.MainGameScreen);
                        break;
                    case 2:
                        if (Guide.IsTrialMode)
                        {
                            BuyMode = true;
                        }
                        else
                        {
                            MainGame.CurrentSession = new GameSesh(GameSesh.GameType.TimeTrial);
                            Game1.ChangeScreen(Game1.MainGameScreen);
                        }
                        break;

                }
            }

            if (Game1.GameHelper.CheckInput(Buttons.LeftThumbstickRight) || Game1.GameHelper.CheckInput(Buttons.DPadRight))
            {
                // Moving right wraps around: with three options, index 2 goes back to 0.
                if (SelectedMenuIndex < MainMenuOptions.Count - 1)
                {
                    SelectedMenuIndex += 1;
                }
                else
                {
                    SelectedMenuIndex = 0;
                }
            }

            if (Game1.GameHelper.CheckInput(Buttons.LeftThumbstickLeft) || Game1.GameHelper.CheckInput(Buttons.DPadLeft))
            {
                // Moving left wraps the other way: from 0 it goes to Count - 1, which is 2 with
                // three options.
                if (SelectedMenuIndex > 0)
                {
                    SelectedMenuIndex -= 1;
                }
                else
                {
                    SelectedMenuIndex = MainMenuOptions.Count - 1;
                }
            }
        }

        public void UpdateMenuOptions()
        {
            // Every option is cleared, and only the one at SelectedMenuIndex is flagged before its
            // own Update runs, so exactly one option is selected while the index is in range.
            for (int i = 0; i < MainMenuOptions.Count; i++)
            {
                MainMenuOptions[i].IsSelected = false;
                if (SelectedMenuIndex == i)
                {
                    MainMenuOptions[i].IsSelected = true;
                }
                MainMenuOptions[i].Update();
            }
        }



    }
}
