/*
 * Checks that time-trial scores reach the high-score table, are written to highscores.txt in
 * isolated storage and are read back, and how the table ranks, trims and loads entries. Both tests
 * delete that file before and after they run, so neither sees scores left by the other test or by
 * an earlier run.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Highscores;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace AvatarHotDog.Tests
{
    public class TimeTrialTests
    {
        const string ScoreFile = "highscores.txt";

        static void DeleteScores()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (store.FileExists(ScoreFile))
                {
                    store.DeleteFile(ScoreFile);
                }
            }
        }

        [Fact]
        public void RoundScoreGoesIntoTheTableAndTheNextRunReadsItBack()
        {
            DeleteScores();
            // Time Trial is locked in the trial, so the full game is switched on; DPadLeft below
            // wraps the menu from Campaign to Time Trial.
            Guide.IsTrialMode = false;
            try
            {
                // The count-down and the 30 seconds take 2300 frames; the mash stops before the
                // game-over screen takes A again.
                string output = GameRunner.Run("\nStart\nDPadLeft\nA\n" + GameRunner.Repeat("A B X Y\n\n", 1170) + "[100]\n");
                int eaten = Game1.TimeTrial.Players[0].NumberHotDogsEaten;
                Assert.True(eaten > 50);
                // The game-over screen lists the table, with this run's score ranked first under
                // the gamer name Player.
                Assert.Contains("Textures/GameOver | \"1. Player " + eaten + "\"", output);
                Assert.Single(Game1.highScoreManager.Highscores);

                // A fresh run that only leaves the intro loads the table from the file, so a
                // single entry with the same score shows it was saved once.
                GameRunner.Run("\nStart\n\n");
                Highscore saved = Assert.Single(Game1.highScoreManager.Highscores);
                Assert.Equal("Player", saved.Gamer);
                Assert.Equal(eaten, saved.Score);
            }
            finally
            {
                Guide.IsTrialMode = true;
                DeleteScores();
            }
        }

        [Fact]
        public void TableKeepsTheTenBestFirstAndSkipsLinesDecodeRejects()
        {
            DeleteScores();
            try
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
                using (StreamWriter writer = new StreamWriter(store.OpenFile(ScoreFile, FileMode.Create)))
                {
                    writer.WriteLine("not a score");
                    for (int i = 1; i <= 12; i++)
                    {
                        // Twelve lines of ticks;name;score; with scores 10 to 120; the table keeps
                        // the ten best in descending order, so 120 leads, 30 is tenth, and 10 and
                        // 20 are dropped.
                        writer.WriteLine(new DateTime(2010, 1, i).Ticks + ";Gamer" + i + ";" + i * 10 + ";");
                    }
                }
                HighscoreComponent table = new HighscoreComponent(new Game());
                table.Load();
                Assert.Equal(10, table.Highscores.Count);
                Assert.Equal(120, table.Highscores[0].Score);
                Assert.Equal(30, table.Highscores[9].Score);

                // Only a new best raises HighscoresChanged; a score below the ten is dropped.
                Highscore best = null;
                table.HighscoresChanged += delegate(HighscoreComponent sender, Highscore highest) { best = highest; };
                // 5 is below the lowest kept score, 30.
                table.Add(new Highscore { When = DateTime.Now, Gamer = "Low", Score = 5, Message = "" });
                Assert.Null(best);
                Assert.DoesNotContain(table.Highscores, h => h.Gamer == "Low");
                table.Add(new Highscore { When = DateTime.Now, Gamer = "Top", Score = 500, Message = "" });
                Assert.Equal("Top", best.Gamer);

                table.Load();
                Assert.Equal("Top", table.Highscores[0].Gamer);
            }
            finally
            {
                DeleteScores();
            }
        }
    }
}
