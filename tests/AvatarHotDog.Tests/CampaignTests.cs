/*
 * Plays the campaign through GameRunner on scripted pad input, then checks the printed draw output
 * and the static game objects the run leaves behind. Each input line is one frame, and "[n]" is n
 * frames with nothing pressed; the frame numbers asserted below are counted that way.
 */
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace AvatarHotDog.Tests
{
    public class CampaignTests
    {
        // Every other frame presses whichever button is shown, and pulls the triggers in turn.
        const string Mash = "A B X Y LeftTrigger\nRightTrigger\n";

        [Fact]
        public void RoundRunsFromTheVersusPanelsToTheNextLevel()
        {
            // Mash is two lines, so each repeat covers two frames: 1400 repeats are 2800 frames of
            // input.
            string output = GameRunner.Run("\nStart\nA\n" + GameRunner.Repeat(Mash, 1400));
            Assert.Contains("\"Level 1\" | Textures/RightVrs1 | \"Sleep over at my\\n house after!", output);
            Assert.Contains("| \"3\"", output);
            Assert.Contains("Textures/WaterFight1", output);
            Assert.Contains("Textures/GameOverHappy", output);
            Assert.Contains("song: Songs/MarinesHymn", output);
            Assert.Contains("\"Level 2\" | Textures/RightVrs2 | \"Watchu talkin bout\\nhot dogs\"", output);
        }

        [Fact]
        public void LosingShowsGameOverAndAPlaysTheLevelAgain()
        {
            // Four thousand idle frames let the round run out with nothing eaten, so it is lost; A
            // then replays it, and twenty frames let the count-down begin.
            string output = GameRunner.Run("\nStart\nA\n[4000]\nA\n[20]\n");
            Assert.Contains("Textures/GameOver\n", output.Replace("\r", ""));
            Assert.Contains("song: Songs/MyCountryTisOfThee", output);
            Assert.DoesNotContain("Level 2", output);
            Assert.Equal(BaseGameState.CountDown, Game1.Campaign.GameState);
            Assert.Equal("Level 1", Game1.vRScreenManager.LeftScreen.Text);
        }

        [Fact]
        public void OnlyTheShownButtonEats()
        {
            // A is shown for at least the first two seconds of a round.
            GameRunner.Run("\nStart\nA\n[500]\n" + GameRunner.Repeat("B\n\n", 55));
            // Each "B\n\n" repeat is two frames, 110 in all, and B never matches the shown A, so
            // nothing is eaten.
            Assert.Equal(0, Game1.Campaign.Players[0].NumberHotDogsEaten);
            GameRunner.Run("\nStart\nA\n[500]\n" + GameRunner.Repeat("A\n\n", 55));
            Assert.True(Game1.Campaign.Players[0].NumberHotDogsEaten > 0);
        }

        [Fact]
        public void BackOrAPulledPadPausesThenAResumesAndXQuitsToTheMenu()
        {
            // The empty line is frame 1, Start 2, A 3, and the 700 idle frames run to 703, so Back
            // lands on 704, A on 775, Unplugged on 846 and X on 917.
            string output = GameRunner.Run("\nStart\nA\n[700]\nBack\n[70]\nA\n[70]\nUnplugged\n[70]\nX\n[5]\n").Replace("\r", "");
            Assert.Matches("frame 704: [^\n]*Textures/PauseScreen\n", output);
            // A brings the round back and its timer runs on.
            Assert.Contains("frame 775: \"26\"", output);
            // Somewhere between frames 800 and 899 the timer has dropped one more second, and the
            // Mash texture may be drawn before it.
            Assert.Matches("frame 8..: (Textures/Mash \\| )?\"25\"", output);
            Assert.Matches("frame 846: [^\n]*Textures/PauseScreen\n", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
        }

        [Fact]
        public void TrialStopsAfterLevelFiveWithTheBuyScreen()
        {
            // X is left out of the mash, as it leaves the buy screen.
            string output = GameRunner.Run("\nStart\nA\n" + GameRunner.Repeat("A B Y LeftTrigger\nRightTrigger\n", 10000) + "[70]\nX\n[5]\n");
            Assert.Contains("\"Level 5\"", output);
            Assert.DoesNotContain("\"Level 6\"", output);
            Assert.Contains("Textures/FeatureLocked", output);
            Assert.Contains("guide: sign in", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
        }

        [Fact]
        public void WinningTheNinthLevelShowsBeatGame()
        {
            Guide.IsTrialMode = false;
            try
            {
                // With the trial lifted, 28000 mash frames carry the player through all nine
                // levels.
                string output = GameRunner.Run("\nStart\nA\n" + GameRunner.Repeat(Mash, 14000));
                Assert.Contains("\"Level 9\"", output);
                Assert.Contains("Textures/BeatGame", output);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
