/*
 * Runs the game by keeping a stack of screens, where only the topmost screen is updated and drawn
 * each frame. Static fields let screens reach the shared managers and each other. The constructor
 * sets up the display, Initialize creates most managers, and LoadContent loads assets, builds the
 * game screens and pushes the intro screen as the first current screen. Screens go forward with
 * ChangeScreen and back with LastScreen, and each of these restarts music for the new top screen.
 * The file also holds a position/rotation/scale holder and a music manager that fades between
 * songs by stepping the volume on each Update.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AvatarHotDog
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public static GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;

        /// <summary>
        /// The top of the stack is the current screen, and Update and Draw touch only that one, so
        /// screens underneath keep their state untouched until they are popped back to.
        /// </summary>
        public static Stack<GameScreen> GameScreenStack = new Stack<GameScreen>();//add the screens as needed and draw and update the topmost screen....	
        public static Singleton GameHelper;
        public static GlobalModelLibrary ModelLibrary;
        public static Store TheStore;
        public static SpriteEffectsManager SpriteEffects;
        public static IntroScreen Introscreen;
        public static MenuScreen MainMenuScreen;
        public static MainGame MainGameScreen;
        public static ExitScreen ExitMenuScreen;
        public static AvatarCrowd Crowd;
        public static VRScreenManager vRScreenManager;
        public static CampaignGame Campaign;
        public static TimeTrialGame TimeTrial;
        public static MultiplayerGame Multiplayer;
        public static BillboardManager billboardManager;
        public static HighScoreManager highScoreManager;
        public static GlobalSoundManager SoundLibrary;

        public Game1() : base()
        {		
			graphics = new GraphicsDeviceManager(this);
			
			// Requests a 24-bit depth buffer with an 8-bit stencil buffer, and 1280x720 below.
			graphics.PreferredDepthStencilFormat = DepthFormat.Depth24Stencil8;
            graphics.MinimumPixelShaderProfile = ShaderProfile.PS_2_0;
			
			graphics.PreferredBackBufferHeight = 720;
			graphics.PreferredBackBufferWidth = 1280;
			
            Content.RootDirectory = "Content";

            // Added to Components so the base Update pumps gamer services every frame.
            GamerServicesComponent gamerServices = new GamerServicesComponent(this);
            Components.Add(gamerServices);
        }

        protected override void Initialize()
        {
            Introscreen = new IntroScreen();                     // Create the intro screen object 
            MainMenuScreen = new MenuScreen();             // Create the menu screen object
            TheStore = new Store();
            SpriteEffects = new SpriteEffectsManager();
            ModelLibrary = new GlobalModelLibrary();
            billboardManager = new BillboardManager();
            highScoreManager = new HighScoreManager();
            highScoreManager.Initilize(this, Content);

            // base.Initialize calls LoadContent, so ModelLibrary, MainMenuScreen, SpriteEffects
            // and billboardManager exist before LoadContent uses them.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            //load all the content....
            spriteBatch = new SpriteBatch(GraphicsDevice);
            SoundLibrary = new GlobalSoundManager();
            SoundLibrary.Load(Content);
            ModelLibrary.Load(Content);
            // Update calls GameHelper.Update every frame, so it must be created here, and the game
            // loop runs Update only after LoadContent.
            GameHelper = new Singleton();

            Introscreen.LoadContent(Content);
            ExitMenuScreen = new ExitScreen();
            ExitMenuScreen.LoadContent(Content);

            MainMenuScreen.LoadContent(Content);
            SpriteEffects.LoadMovieInstances(Content);

            //Create all the game screens....
            Campaign = new CampaignGame();
            TimeTrial = new TimeTrialGame();
            Multiplayer = new MultiplayerGame();
            vRScreenManager = new VRScreenManager();

            MainGameScreen = new MainGame();
            MainGameScreen.LoadContent(Content);

            //Add this screen to the Main Loop Stack (all GameScreens are added to the stack at some point)
            //The Screen at the top of the stack is the current screen...
            GameScreenStack.Push(Introscreen);

            //load the billboards.
            billboardManager.LoadBillBoards(Content);
            Crowd = new AvatarCrowd(15, 0);
        }

        protected override void UnloadContent()
        {
           
        }

        protected override void Update(GameTime gameTime)//Update the current game screen....
        {
            GameHelper.Update();
            SoundLibrary.Update();

            if (GameScreenStack.Count > 0)
            {
                GameScreenStack.Peek().Update(gameTime);
            }
            if (GameScreenStack.Peek().Quit)//quit the game if needed (used by the menu screen)
                this.Exit();
            // Lets components such as gamer services update after the current screen.
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)//Draw the current game screen....
        {
            // Cleared first so the current screen draws over a fresh frame.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            if (GameScreenStack.Count > 0)
            {
                GameScreenStack.Peek().Draw(gameTime, ref spriteBatch);
            }
            base.Draw(gameTime);
        }

        public void QuitGame()
        {
            this.Exit();
        }

        //Static methods to support screen transitions. used by different screens to change/go back 1 screen....
        public static void LastScreen()
        {
            // Pops the current screen and restarts music for the screen revealed beneath it, which
            // becomes current on the next Update.
            if (GameScreenStack.Count > 0)
            {
                GameScreenStack.Pop();
                GameScreenStack.Peek().ActivateMusic();
            }
        }

        /// <summary>
        /// Pushing makes Screen current immediately, and a later LastScreen returns to whatever was
        /// on top before.
        /// </summary>
        public static void ChangeScreen(GameScreen Screen)
        {
            GameScreenStack.Push(Screen);
            GameScreenStack.Peek().ActivateMusic();
        }

    }

	/// <summary>
	/// Holds a transform. The default constructor gives the origin, no rotation and a scale of 1.
	/// </summary>
	public class PosRoScale
	{
		public Vector3 Position;
		public Vector3 Rotation;
		public float Scale;
		
		public PosRoScale()
		{
			Position = Rotation = Vector3.Zero;
			Scale = 1.0f;
		}
		
		public PosRoScale(Vector3 Pos, Vector3 Rot, float Scale)
		{
			this.Position = Pos;
			this.Rotation = Rot;
			this.Scale = Scale;
		}
		
	}

    public class GlobalSoundManager
    {
        public static Song MenuTheme;
        public static Song GameTheme;
        public static Song WinTheme;
        public static Song LoseTheme;
        public static SoundEffect AteHotDog;
        public static SoundEffect Beep;


        /// <summary>
        /// MediaPlayerFading marks a fade in progress, and SongChanged splits it into the fade-out
        /// half (false) and the fade-in half (true).
        /// </summary>
        private bool MediaPlayerFading = false;
        private bool SongChanged = false;
        private Song NextSongToPlay;

        public void Load(ContentManager Content)
        {
            AteHotDog = Content.Load<SoundEffect>("Songs/AteHotDog");//When the player eats the Hot Dog

            Beep = Content.Load<SoundEffect>("Songs/Beep");//Menu Select Sound

            // Both themes load the same asset name, and ContentManager caches by name, so both
            // fields hold the same Song, and FadeMediaPlayer treats a switch between them as no
            // change.
            MenuTheme = Content.Load<Song>("Songs/Take Me Out To The BallGame");
            GameTheme = Content.Load<Song>("Songs/Take Me Out To The BallGame");
            WinTheme = Content.Load<Song>("Songs/MarinesHymn");
            LoseTheme = Content.Load<Song>("Songs/MyCountryTisOfThee");

            // Each theme loops until another song is played.
            MediaPlayer.IsRepeating = true;
        }

        public void FadeMediaPlayer(Song nextSong)
        {
            // Asking for the song already queued does nothing, so calling this every frame does
            // not restart the fade.
            if (nextSong != NextSongToPlay)
            {
                NextSongToPlay = nextSong;
                MediaPlayerFading = true;
                SongChanged = false;
                MediaPlayer.Play(NextSongToPlay);
            }
        }

        /// <summary>
        /// Called once per frame from Game1.Update. Starting from volume 1.0, each call subtracts
        /// 0.005, so volume drops below 0.01 after about 199 calls, which is roughly 3.3 seconds at
        /// 60 updates per second. The queued song then restarts and climbs by 0.005 per call past
        /// 0.75 in about 149 more calls.
        /// </summary>
        public void Update()
        {
            if (MediaPlayerFading)
            {
                if (!SongChanged)
                {

                    MediaPlayer.Volume -= 0.005f;

                    if (MediaPlayer.Volume < 0.01f)//When less than 1% volume change the track...
                    {
                        MediaPlayer.Stop();
                        // The song restarts at near-silent volume, so the new track begins quietly
                        // and then fades in.
                        MediaPlayer.Play(NextSongToPlay);
                        SongChanged = true;
                    }
                }
                else
                {
                    MediaPlayer.Volume += 0.005f;

                    if (MediaPlayer.Volume > 0.75f)
                        MediaPlayerFading = false;
                }
            }

        }
    }

}
