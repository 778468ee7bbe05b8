using AvatarHotDog;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BalloonRace
{
    /// <summary>
    /// An image that follows a point of the 3D scene on the screen, with a number written on it.
    /// </summary>
    public class BillBoardImage
    {
        public Vector3 Position;
        public Texture2D Image;
        // Off screen until the first Update projects the point.
        public Vector2 ScreenPosition = new Vector2(-1000, -1000);

        public BillBoardImage(Vector3 position, ref Texture2D image)
        {
            Position = position;
            Image = image;
        }

        public void Update(AvatarCamera Camera, Vector3 position)
        {
            Position = position;
            Vector3 projected = Camera.ViewPort.Project(position, Camera.Projection, Camera.View, Matrix.Identity);
            ScreenPosition = new Vector2(projected.X, projected.Y);
        }

        /// <summary>
        /// Must be called between the caller's SpriteBatch Begin and End. The image and the number
        /// are both centred on the projected point.
        /// </summary>
        public void Draw(ref SpriteBatch Sprite, ref SpriteFont Font, ref int number)
        {
            Vector2 imageOrigin = new Vector2(Image.Width / 2, Image.Height / 2);
            Sprite.Draw(Image, ScreenPosition, null, Color.White, 0, imageOrigin, 1f, SpriteEffects.None, 0);

            string text = number.ToString();
            Sprite.DrawString(Font, text, ScreenPosition, Color.White, 0, Font.MeasureString(text) / 2, 1f, SpriteEffects.None, 0);
        }
    }
}
