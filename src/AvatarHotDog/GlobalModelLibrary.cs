using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    /// <summary>
    /// Models, pictures and the font shared by the whole game. The fields are static so every
    /// class reads them directly; Load must run before Singleton and the game screens are made.
    /// </summary>
    public class GlobalModelLibrary
    {
        /// <summary>
        /// One avatar for each of the nine campaign levels.
        /// </summary>
        public static List<AvatarDescription> AIDescriptions;
        /// <summary>
        /// A, B, X and Y, in that order.
        /// </summary>
        public static List<Model> ButtonModels;
        public static Model HotDog;
        public static Model WaterJugModel;
        public static DrawModel Stage;
        public static DrawModel Table;
        public static DrawModel HotDogPlatter;
        public static SpriteFont Font;
        /// <summary>
        /// A 300 x 300 sheet of 3 x 3 crumbs, 100 pixels each.
        /// </summary>
        public static Texture2D CrumbSpriteSheet;
        public static Texture2D NumberHotDogsEatenImage;
        public static Texture2D BeatGame;
        public static Texture2D FeatureLocked;
        public static Texture2D GameOver;
        public static Texture2D GameOverHappy;
        public static Texture2D Mash;
        public static Texture2D PauseScreen;
        public static Texture2D PlayerSelectPressStart;
        public static Texture2D SignInBackground;
        public static Texture2D WaterFight1;
        public static Texture2D WaterFight2;
        public static Texture2D WaterFight3;
        public static Texture2D LeftVrsTexture;
        /// <summary>
        /// 0 is the multiplayer picture and 1..9 the campaign opponents (Level + 1).
        /// </summary>
        public static List<Texture2D> RightVrsTexture;

        public void Load(ContentManager Content)
        {
            AIDescriptions = new List<AvatarDescription>();
            for (int i = 0; i < 9; i++)
            {
                AIDescriptions.Add(AvatarDescription.CreateRandom());
            }

            ButtonModels = new List<Model>();
            ButtonModels.Add(Content.Load<Model>("Models/ButtonA"));
            ButtonModels.Add(Content.Load<Model>("Models/ButtonB"));
            ButtonModels.Add(Content.Load<Model>("Models/ButtonX"));
            ButtonModels.Add(Content.Load<Model>("Models/ButtonY"));

            HotDog = Content.Load<Model>("Models/HotDog");
            WaterJugModel = Content.Load<Model>("Models/WaterJug");

            // The stage lies under the seats and the crowd, the table stands among the four seats
            // under the jug and the button, and the platter sits at the hot dog explosion's centre
            // piece.
            Stage = new DrawModel(Content.Load<Model>("Models/Stage"), new Vector3(0.3f, 0.75f, -14f), Vector3.Zero, 0.1f);
            Table = new DrawModel(Content.Load<Model>("Models/Table"), new Vector3(0.3f, 2.4f, -11f), Vector3.Zero, 0.02f);
            HotDogPlatter = new DrawModel(Content.Load<Model>("Models/HotDogPlatter"), new Vector3(0.3523199f, 3.149997f, -12.15354f), Vector3.Zero, 0.02f);

            Font = Content.Load<SpriteFont>("Fonts/Font");

            CrumbSpriteSheet = Content.Load<Texture2D>("Textures/Crumbs");
            NumberHotDogsEatenImage = Content.Load<Texture2D>("Textures/NumberHotDogsEaten");
            BeatGame = Content.Load<Texture2D>("Textures/BeatGame");
            FeatureLocked = Content.Load<Texture2D>("Textures/FeatureLocked");
            GameOver = Content.Load<Texture2D>("Textures/GameOver");
            GameOverHappy = Content.Load<Texture2D>("Textures/GameOverHappy");
            Mash = Content.Load<Texture2D>("Textures/Mash");
            PauseScreen = Content.Load<Texture2D>("Textures/PauseScreen");
            PlayerSelectPressStart = Content.Load<Texture2D>("Textures/PlayerSelectPressStart");
            SignInBackground = Content.Load<Texture2D>("Textures/SignInBackground");
            WaterFight1 = Content.Load<Texture2D>("Textures/WaterFight1");
            WaterFight2 = Content.Load<Texture2D>("Textures/WaterFight2");
            WaterFight3 = Content.Load<Texture2D>("Textures/WaterFight3");
            LeftVrsTexture = Content.Load<Texture2D>("Textures/LeftVrs");

            RightVrsTexture = new List<Texture2D>();
            for (int i = 0; i < 10; i++)
            {
                RightVrsTexture.Add(Content.Load<Texture2D>("Textures/RightVrs" + i));
            }
        }
    }
}
