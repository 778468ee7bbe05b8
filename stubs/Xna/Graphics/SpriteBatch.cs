// Stand-in of the XNA Framework 3.1: SpriteBatch; it records what is drawn on the device's frame list.
namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteBatch
    {
        private GraphicsDevice graphicsDevice;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
        }

        public void End()
        {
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

        // A texture is listed by its Name, once a frame.
        private void DrawTexture(Texture2D texture)
        {
            graphicsDevice.Record(texture.Name, false);
        }

        // A string is listed every time it is drawn, in double quotes, with its newlines
        // written as \n.
        private void DrawText(SpriteFont spriteFont, string text)
        {
            graphicsDevice.Record("\"" + text.Replace("\n", "\\n") + "\"", true);
        }
    }
}
