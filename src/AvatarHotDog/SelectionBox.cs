using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarHotDog
{
    /// <summary>
    /// The character-select box of one pad. The boxes split the screen into four columns, one a
    /// pad, from PlayerIndex.One on the left.
    /// </summary>
    public class SelectionBox
    {
        public PlayerIndex playerIndex;
        public bool SignedIn = false;
        public bool GoodToGo = false;
        public AvatarDescription Description;

        private AvatarRenderer Renderer;
        private GamePadState GS, LGS;

        public SelectionBox(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
            // Starting from the pad's state means an A still held from the menu does not sign in.
            GS = GamePad.GetState(playerIndex);
            LGS = GS;
        }

        /// <summary>
        /// A signs in, then marks ready; B steps back one stage.
        /// </summary>
        public void Update()
        {
            LGS = GS;
            GS = GamePad.GetState(playerIndex);

            if (CheckInput(Buttons.A))
            {
                if (!SignedIn)
                {
                    Description = Game1.Multiplayer.TryToLoadUserAvatar(playerIndex);
                    Renderer = new AvatarRenderer(Description, true);
                    SignedIn = true;
                }
                else
                {
                    GoodToGo = true;
                }
            }
            else if (CheckInput(Buttons.B))
            {
                if (GoodToGo)
                {
                    GoodToGo = false;
                }
                else
                {
                    SignedIn = false;
                }
            }
        }

        /// <summary>
        /// True only on the frame the button goes down on this box's pad.
        /// </summary>
        public bool CheckInput(Buttons Button)
        {
            return GS.IsButtonDown(Button) && LGS.IsButtonUp(Button);
        }

        /// <summary>
        /// Stands the avatar in front of the camera, facing it, in the middle of this box's column.
        /// </summary>
        public void Draw3D()
        {
            if (!SignedIn)
            {
                return;
            }

            AvatarCamera Camera = MainGame.GameCamera;

            // Distance and height are taken from the projection, so the avatar fills the same part
            // of the screen whatever the field of view: its feet sit 60% of the way down from the
            // centre, and an avatar 1.8 units tall reaches as far above it.
            float distance = 1.5f * Camera.Projection.M22;
            float x = (-0.75f + 0.5f * (int)playerIndex) * distance / Camera.Projection.M11;
            float y = -0.6f * distance / Camera.Projection.M22;

            // Placed in camera space, then carried into the world with the camera's own frame.
            Renderer.World = Matrix.CreateTranslation(x, y, -distance) * Matrix.Invert(Camera.View);
            Renderer.View = Camera.View;
            Renderer.Projection = Camera.Projection;
            Renderer.Draw(GameSesh.Celebrate.BoneTransforms, new AvatarExpression());
        }

        /// <summary>
        /// Must be called between the caller's SpriteBatch Begin and End.
        /// </summary>
        public void Draw2D(ref SpriteBatch Sprite)
        {
            string text;
            if (!SignedIn)
            {
                text = "Press A to join";
            }
            else if (!GoodToGo)
            {
                text = "Press A when ready";
            }
            else
            {
                text = "Ready";
            }

            // Centred near the bottom of the 320-pixel column, shrunk if it would not fit.
            Vector2 size = GlobalModelLibrary.Font.MeasureString(text);
            float scale = System.Math.Min(1f, 300 / size.X);
            Vector2 position = new Vector2(320 * (int)playerIndex + 160, 620);
            Sprite.DrawString(GlobalModelLibrary.Font, text, position, Color.White, 0, size / 2, scale, SpriteEffects.None, 0);
        }
    }
}
