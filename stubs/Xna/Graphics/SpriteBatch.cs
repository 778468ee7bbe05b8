// Stand-in of the XNA Framework 3.1: SpriteBatch; it records what is drawn on the device's frame list.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteBatch
    {
        private GraphicsDevice graphicsDevice;
        private bool begun;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            if (begun)
            {
                throw new InvalidOperationException("Begin cannot be called again until End has been successfully called.");
            }
            begun = true;
        }

        public void End()
        {
            if (!begun)
            {
                throw new InvalidOperationException("Begin must be called successfully before End can be called.");
            }
            begun = false;
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            DrawTexture(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
            DrawTexture(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            DrawTexture(texture);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            DrawText(spriteFont, text);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            DrawText(spriteFont, text);
        }

        // A texture is listed by its Name.
        private void DrawTexture(Texture2D texture)
        {
            CheckBegun();
            graphicsDevice.Record(texture.Name);
        }

        // A string is listed in double quotes, with its newlines written as \n.
        private void DrawText(SpriteFont spriteFont, string text)
        {
            CheckBegun();
            graphicsDevice.Record("\"" + text.Replace("\n", "\\n") + "\"");
        }

        private void CheckBegun()
        {
            if (!begun)
            {
                throw new InvalidOperationException("Begin must be called successfully before a Draw can be called.");
            }
        }
    }
}
