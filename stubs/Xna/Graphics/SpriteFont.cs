// Stand-in of the XNA Framework 3.1: SpriteFont, with a fixed cell for every character.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteFont
    {
        private const int CharacterWidth = 16;

        internal SpriteFont()
        {
        }

        public int LineSpacing
        {
            get { return 32; }
        }

        /// <summary>
        /// Width of the longest line by height of all lines; lines split on '\n'.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            string[] lines = text.Split('\n');
            int longest = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                longest = Math.Max(longest, lines[i].Length);
            }
            return new Vector2(longest * CharacterWidth, lines.Length * LineSpacing);
        }
    }
}
