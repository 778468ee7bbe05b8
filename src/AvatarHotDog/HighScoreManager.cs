using System;
using System.Collections.Generic;
using Highscores;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace AvatarHotDog
{
    /// <summary>
    /// The game's side of the high-score table: the time trial adds to it and lists it.
    /// </summary>
    public class HighScoreManager
    {
        public HighscoreComponent Component;

        /// <summary>
        /// The table, best first.
        /// </summary>
        public List<Highscore> Highscores
        {
            get { return Component.Highscores; }
        }

        public void Initilize(Game game, ContentManager content)
        {
            Component = new HighscoreComponent(game);
            game.Components.Add(Component);
        }

        /// <summary>
        /// Reads the saved table; called once, by the menu.
        /// </summary>
        public void GetAllInitialData()
        {
            Component.Load();
        }

        public void AddScore(string gamer, int score)
        {
            Highscore highscore = new Highscore();
            highscore.When = DateTime.Now;
            highscore.Gamer = gamer;
            highscore.Score = score;
            highscore.Message = "";
            highscore.IsLocal = true;
            Component.Add(highscore);
        }
    }
}
