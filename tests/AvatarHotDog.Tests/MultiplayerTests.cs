using Xunit;

namespace AvatarHotDog.Tests
{
    public class MultiplayerTests
    {
        // The menu's second option, then pads One and Two join and mark ready.
        const string TwoReady = "\nStart\nDPadRight\nA\n\nA P2:A\n\nA P2:A\n\n";

        [Fact]
        public void JoinedPadsPlayAMatchAndAPlaysAgain()
        {
            // Only pad One mashes, so it eats the most.
            string output = GameRunner.Run(TwoReady + "Start\n" + GameRunner.Repeat("A B X Y LeftTrigger\nRightTrigger\n", 1500));
            Assert.Contains("frame 4: Textures/SignInBackground | \"Press A to join\" | \"Press A to join\" | \"Press A to join\" | \"Press A to join\"", output);
            Assert.Contains("Textures/SignInBackground | \"Ready\" | \"Ready\" | \"Press A to join\" | \"Press A to join\" | Textures/PlayerSelectPressStart", output);
            Assert.Contains("\"MultiPlayer\" | Textures/RightVrs0", output);
            Assert.Contains("Textures/WaterFight1", output);
            Assert.Contains("Textures/GameOverHappy", output);
            // A after the game-over screen starts the count-down again.
            int gameOver = output.IndexOf("Textures/GameOverHappy");
            Assert.Contains("| \"3\"", output.Substring(gameOver));
        }

        [Fact]
        public void BStepsBackAndLeavesOnlyWhenNobodyHasJoined()
        {
            string output = GameRunner.Run("\nStart\nDPadRight\nA\n\nP2:A\n\nP2:A\n\nB\n\nP2:B\n\nP2:B\n\n").Replace("\r", "");
            // B on pad One leaves nothing while pad Two is in.
            Assert.Contains("frame 8: Textures/SignInBackground | \"Press A to join\" | \"Ready\" | \"Press A to join\" | \"Press A to join\"\n"
                + "frame 12: Textures/SignInBackground | \"Press A to join\" | \"Press A when ready\" | \"Press A to join\" | \"Press A to join\"\n"
                + "frame 14: Textures/SignInBackground | \"Press A to join\" | \"Press A to join\" | \"Press A to join\" | \"Press A to join\"\n", output);
            Assert.Same(Game1.MainGameScreen, Game1.GameScreenStack.Peek());

            GameRunner.Run("\nStart\nDPadRight\nA\n\nB\n\n");
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
        }

        [Fact]
        public void TrialLocksThreePlayersAndOffersTheBuyScreen()
        {
            string output = GameRunner.Run("\nStart\nDPadRight\nA\n\nA P2:A P3:A\n\nA P2:A P3:A\n\nStart\n\nP3:X\n\n");
            Assert.Contains("Textures/FeatureLocked", output);
            Assert.Contains("guide: sign in", output);
            Assert.Equal(GameSesh.GameState.SelectCharacters, MainGame.CurrentSession.CurrentGameState);
        }

        [Fact]
        public void StartPausesThenAResumesAndBQuitsToTheMenu()
        {
            string output = GameRunner.Run(TwoReady + "Start\n[700]\nP2:Start\n[70]\nP2:A\n[10]\nBack\n[70]\nB\n[5]\n");
            Assert.Contains("Textures/PauseScreen", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
        }
    }
}
