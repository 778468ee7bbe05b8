/*
 * Holds state shared across the game: current and previous input snapshots, four avatar placements
 * and several scene objects. Update copies each current snapshot into its "last" field before
 * reading the device again, and the CheckInput overloads compare the two to detect a fresh press.
 * Update must run once per frame before any CheckInput call, or a held button would report a new
 * press again.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion
namespace AvatarHotDog {
    public class Singleton {
        public PlayerIndex FirstPlayerIndex;
        public KeyboardState KS, KLS;
        public GamePadState GS, GLS;
        public MouseState MS, MLS;
        public List<PosRoScale> AvatarValues;
        public FallingCrumbs fallingCrumbs;
        public DrawModel WaterJug;
        public SpinningButton SpinningButton;
        public HotDogExplosion hotDogExplosion;
        public Singleton() {
            AvatarValues = new List<PosRoScale>();
            // Four fixed placements, each with a position, a Y rotation and the same scale of
            // 1.664.
            AvatarValues.Add(new PosRoScale(new Vector3(2.091181f, 2.399f, -11.5959f), new Vector3(0, 7.550000f, 0), 1.664f));
            AvatarValues.Add(new PosRoScale(new Vector3(1.471973f, 2.399f, -9.917853f), new Vector3(0, 6.649997f, 0f), 1.664f));
            AvatarValues.Add(new PosRoScale(new Vector3(-0.6765091f, 2.499f, -10.38387f), new Vector3(0, 5.799994f, 0f), 1.664f));
            AvatarValues.Add(new PosRoScale(new Vector3(-1.512187f, 2.399f, -11.48231f), new Vector3(0, 11.25001f, 0f), 1.664f));
            // The button and water jug read their models from GlobalModelLibrary when this
            // constructor runs.
            SpinningButton = new SpinningButton(GlobalModelLibrary.ButtonModels, new PosRoScale(new Vector3(0.2676976f, 4.599f, -12.45086f), new Vector3(0, 0, 0), 0.02997838f));
            fallingCrumbs = new FallingCrumbs(GlobalModelLibrary.CrumbSpriteSheet);
            hotDogExplosion = new HotDogExplosion();
            WaterJug = new DrawModel(GlobalModelLibrary.WaterJugModel, new Vector3(0.2676976f, 4.599f, -11.9f), new Vector3(0, 0, 0), .02f);
        }
        public void Update() {
            GLS = GS;
            // The gamepad is read from FirstPlayerIndex. Its default enum value is PlayerIndex.One
            // until IntroScreen sets it.
            GS = GamePad.GetState(FirstPlayerIndex);
            KLS = KS;
            KS = Keyboard.GetState();
            MLS = MS;
            MS = Mouse.GetState();
        }
        /// <summary>
        /// Returns true only on the update where the button goes from up to down. A held button
        /// reports true once.
        /// </summary>
        public bool CheckInput(Buttons Button) {
            return GS.IsButtonDown(Button) && GLS.IsButtonUp(Button);
        }
        public bool CheckInput(Keys Key) {
            return KS.IsKeyDown(Key) && KLS.IsKeyUp(Key);
        }
    }
}
