/*
 * Spawns and animates screen-space crumb sprites that fall, spin and fade out, each cut from a 3x3
 * grid of 100-pixel cells on one texture sheet. AddCrumbs projects a 3D point to the screen and
 * adds four crumbs there, Update moves and culls them, and Draw must run inside an open
 * SpriteBatch Begin/End.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarHotDog
{
    public class FallingCrumbs
    {
        public List<Crumb> Crumbs = new List<Crumb>();
        public Texture2D TextureSheet;
        private System.Random rand;

        public FallingCrumbs(Texture2D TextureSheet)
        {
            Crumbs = new List<Crumb>();
            rand = new System.Random();
            this.TextureSheet = TextureSheet;
        }

        public void AddCrumbs(AvatarCamera Cam, Vector3 StartPos)
        {
            // Projects the world point to screen coordinates; only X and Y are used.
            Vector3 Pos = Cam.ViewPort.Project(StartPos, Cam.Projection, Cam.View, Matrix.Identity);

            for (int i = 0; i < 4;i++ )
            {
                // Each crumb gets a horizontal offset of -25 to 24 pixels and the same starting Y.
                Crumbs.Add(new Crumb(rand,new Vector2(rand.Next(-25, 25) + Pos.X, Pos.Y)));
            }
        }

        public void Update()
        {
            for (int i = 0; i < Crumbs.Count; i++)
            {
                Crumbs[i].Update();

                // Alpha starts at 255 and drops 5 per update, so after 49 updates it is 10 and
                // after the 50th it is 5, which removes the crumb. The i-- keeps the next crumb
                // from being skipped after the removal.
                if (Crumbs[i].color.A < 10)
                {
                    Crumbs.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Draw(ref SpriteBatch Sprite)
        {
            for (int i = 0; i < Crumbs.Count; i++)
            {
                Sprite.Draw(TextureSheet, Crumbs[i].Position, Crumbs[i].SourceRect, Crumbs[i].color, Crumbs[i].Rotation,Crumbs[i].Origin, Crumbs[i].Scale, SpriteEffects.None, 0.0f);
            }
        }

        public class Crumb
        {
            public Vector2 Position;
            public Vector2 Origin;
            public float Rotation;
            public float Scale;
            public Color color;
            public Rectangle SourceRect;

            public Crumb(System.Random Rand, Vector2 Pos)
            {
                Position = Pos;
                // Centres the 100x100 cell so rotation and scale pivot on the crumb's middle.
                Origin = new Vector2(50, 50);
                color = Color.White;
                Rotation = (float)Rand.NextDouble() * MathHelper.TwoPi;
                // Scale ranges from 0 to 0.2, so a crumb is at most 20 pixels across.
                Scale = (float)Rand.NextDouble() / 5;
                // Picks one of nine 100-pixel cells, so the sheet must be at least 300x300.
                SourceRect = new Rectangle(Rand.Next(0, 3) * 100, Rand.Next(0, 3) * 100, 100, 100);
            }
            public void Update()
            {
                // Larger crumbs fall faster: 5 to 6 pixels per update.
                Position.Y += (5 * Scale) + 5;
                Rotation = MathHelper.WrapAngle(Rotation+=.1f);
                color.A-=5;
            }
        }
    }
}
