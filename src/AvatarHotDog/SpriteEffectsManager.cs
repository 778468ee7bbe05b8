using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using WelleLix;

namespace AvatarHotDog
{
    /// <summary>
    /// The win fireworks: three explosion sheets, each with a small pool of movies. An Add call
    /// starts an idle movie of its sheet; a movie is idle again once it has played through.
    /// </summary>
    public class SpriteEffectsManager
    {
        private Texture2D BulletSheet, RockSheet, ShipSheet;
        private List<MovieInstance> BulletExplosions, RockExplosions, ShipExplosions;

        public void LoadMovieInstances(ContentManager Content)
        {
            // Bullet: 4 x 4 cells, rock: 5 x 5 cells, ship: 6 x 10 cells (across by down).
            BulletSheet = Content.Load<Texture2D>("Explosions/BulletExplosion");
            RockSheet = Content.Load<Texture2D>("Explosions/RockExplosion");
            ShipSheet = Content.Load<Texture2D>("Explosions/ShipExplosion");

            BulletExplosions = new List<MovieInstance>();
            RockExplosions = new List<MovieInstance>();
            ShipExplosions = new List<MovieInstance>();
            // Ten of each, all idle (done) until started.
            for (int i = 0; i < 10; i++)
            {
                BulletExplosions.Add(new MovieInstance(4, 4, ref BulletSheet, true));
                RockExplosions.Add(new MovieInstance(5, 5, ref RockSheet, true));
                ShipExplosions.Add(new MovieInstance(6, 10, ref ShipSheet, true));
            }
        }

        public void AddBulletExplosion(Rectangle Destination)
        {
            Start(BulletExplosions, Destination);
        }

        public void AddRockExplosion(Rectangle Destination)
        {
            Start(RockExplosions, Destination);
        }

        public void AddShipExplosion(Rectangle Destination)
        {
            Start(ShipExplosions, Destination);
        }

        public void Update(GameTime gameTime)
        {
            foreach (MovieInstance movie in BulletExplosions)
            {
                if (!movie.done)
                    movie.Update(gameTime);
            }
            foreach (MovieInstance movie in RockExplosions)
            {
                if (!movie.done)
                    movie.Update(gameTime);
            }
            foreach (MovieInstance movie in ShipExplosions)
            {
                if (!movie.done)
                    movie.Update(gameTime);
            }
        }

        /// <summary>
        /// Must be called between the caller's SpriteBatch Begin and End.
        /// </summary>
        public void Draw(ref SpriteBatch Sprite)
        {
            foreach (MovieInstance movie in BulletExplosions)
            {
                if (!movie.done)
                    Sprite.Draw(movie.Sprite, movie.destinationRect, movie.sourceRect, Color.White);
            }
            foreach (MovieInstance movie in RockExplosions)
            {
                if (!movie.done)
                    Sprite.Draw(movie.Sprite, movie.destinationRect, movie.sourceRect, Color.White);
            }
            foreach (MovieInstance movie in ShipExplosions)
            {
                if (!movie.done)
                    Sprite.Draw(movie.Sprite, movie.destinationRect, movie.sourceRect, Color.White);
            }
        }

        /// <summary>
        /// Stops every movie, so nothing is drawn until the next Add.
        /// </summary>
        public void Reset()
        {
            foreach (MovieInstance movie in BulletExplosions)
                movie.done = true;
            foreach (MovieInstance movie in RockExplosions)
                movie.done = true;
            foreach (MovieInstance movie in ShipExplosions)
                movie.done = true;
        }

        /// <summary>
        /// Starts the first idle movie of the pool at Destination. When all are running the call
        /// does nothing.
        /// </summary>
        private void Start(List<MovieInstance> Pool, Rectangle Destination)
        {
            foreach (MovieInstance movie in Pool)
            {
                if (movie.done)
                {
                    movie.Activate(Destination);
                    // The source cell is only set by the movie's Update, so show the first cell
                    // until then.
                    movie.sourceRect = new Rectangle(0, 0, movie.spriteWidth, movie.spriteHeight);
                    return;
                }
            }
        }
    }
}
