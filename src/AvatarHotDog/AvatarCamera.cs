using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    /// <summary>
    /// The one camera of the game. Each Update*Mode call moves the camera and the point it looks
    /// at 5% of the way toward that mode's place; Update then rebuilds View and Projection from
    /// where the camera is.
    /// </summary>
    public class AvatarCamera
    {
        public Matrix View;
        public Matrix Projection;
        /// <summary>
        /// The same view angle with a farther far plane, so the sky box is never cut off.
        /// </summary>
        public Matrix SkyProjection;
        public Vector3 Position;
        public Viewport ViewPort;
        /// <summary>
        /// True only in win mode once the camera has arrived at its place.
        /// </summary>
        public bool GoForFireworks = false;

        private Vector3 Target;

        // Menu: in front of the menu boxes (x 12..18, y 12, z 22..24), looking along +Z so the
        // first box (x 18) is on the left.
        private Vector3 MenuPosition = new Vector3(15f, 12.5f, 15.5f);
        private Vector3 MenuTarget = new Vector3(15f, 12f, 24f);
        // Regular: the table and the four seats, with the crowd behind them.
        private Vector3 RegularPosition = new Vector3(0.3f, 5.5f, -4f);
        private Vector3 RegularTarget = new Vector3(0.3f, 3.2f, -11.5f);
        // Water: close on the jug.
        private Vector3 WaterPosition = new Vector3(0.27f, 5.3f, -9.4f);
        private Vector3 WaterTarget = new Vector3(0.27f, 4.6f, -11.9f);
        // Win: further back, to take in the winners and the crowd behind them.
        private Vector3 WinPosition = new Vector3(0.3f, 7f, 0f);
        private Vector3 WinTarget = new Vector3(0.3f, 3f, -15f);

        public AvatarCamera(Viewport ViewPort)
        {
            this.ViewPort = ViewPort;
            // The game opens on the intro and then the menu, so the camera starts at the menu.
            Position = MenuPosition;
            Target = MenuTarget;
            Update();
        }

        public void UpdateMenuMode()
        {
            Position = Vector3.Lerp(Position, MenuPosition, 0.05f);
            Target = Vector3.Lerp(Target, MenuTarget, 0.05f);
            GoForFireworks = false;
        }

        public void UpdateRegularMode()
        {
            Position = Vector3.Lerp(Position, RegularPosition, 0.05f);
            Target = Vector3.Lerp(Target, RegularTarget, 0.05f);
            GoForFireworks = false;
        }

        public void UpdateWaterMode()
        {
            Position = Vector3.Lerp(Position, WaterPosition, 0.05f);
            Target = Vector3.Lerp(Target, WaterTarget, 0.05f);
            GoForFireworks = false;
        }

        public void UpdateWinMode()
        {
            Position = Vector3.Lerp(Position, WinPosition, 0.05f);
            Target = Vector3.Lerp(Target, WinTarget, 0.05f);
            GoForFireworks = Vector3.Distance(Position, WinPosition) < 0.1f;
        }

        public void Update()
        {
            View = Matrix.CreateLookAt(Position, Target, Vector3.Up);
            Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, ViewPort.AspectRatio, 0.1f, 500f);
            SkyProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, ViewPort.AspectRatio, 0.1f, 5000f);
        }
    }
}
