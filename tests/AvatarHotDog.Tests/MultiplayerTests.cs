using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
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
        public void BStepsBackAndStartWaitsForTwoReadyPlayers()
        {
            string output = GameRunner.Run("\nStart\nDPadRight\nA\n\nP2:A\n\nP2:A\n\nB\n\nP2:B\n\nP2:B\n\n").Replace("\r", "");
            // B on pad One leaves nothing while pad Two is in.
            Assert.Contains("frame 8: Textures/SignInBackground | \"Press A to join\" | \"Ready\" | \"Press A to join\" | \"Press A to join\"\n"
                + "frame 12: Textures/SignInBackground | \"Press A to join\" | \"Press A when ready\" | \"Press A to join\" | \"Press A to join\"\n"
                + "frame 14: Textures/SignInBackground | \"Press A to join\" | \"Press A to join\" | \"Press A to join\" | \"Press A to join\"\n", output);
            Assert.Same(Game1.MainGameScreen, Game1.GameScreenStack.Peek());

            // B on pad One first steps its own box back; a second B, with nobody in, leaves.
            output = GameRunner.Run("\nStart\nDPadRight\nA\n\nA\n\nB\n\nB\n\n").Replace("\r", "");
            Assert.Contains("frame 8: Textures/SignInBackground | \"Press A to join\" | \"Press A to join\"", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());

            // Start does nothing while a joined pad is not ready, or with one player.
            GameRunner.Run("\nStart\nDPadRight\nA\n\nA P2:A\n\nA\n\nStart\n\n");
            Assert.Equal(GameSesh.GameState.SelectCharacters, MainGame.CurrentSession.CurrentGameState);
            GameRunner.Run("\nStart\nDPadRight\nA\n\nA\n\nA\n\nStart\n\n");
            Assert.Equal(GameSesh.GameState.SelectCharacters, MainGame.CurrentSession.CurrentGameState);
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
            string output = GameRunner.Run(TwoReady + "Start\n[700]\nP2:Start\n[70]\nP2:A\n[70]\nStart\n[70]\nB\n[5]\n").Replace("\r", "");
            Assert.Matches("frame 711: [^\n]*Textures/PauseScreen\n", output);
            // A brings the round back and its timer runs on.
            Assert.Contains("frame 782: \"26\"", output);
            Assert.Matches("frame 8..: (Textures/Mash \\| )?\"25\"", output);
            Assert.Matches("frame 853: [^\n]*Textures/PauseScreen\n", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
        }

        [Fact]
        public void DuelLoserIsStunnedSoTheTopEaterCelebratesAndTheOtherIsSad()
        {
            // Both pads mash alike and only pad One pulls the jug, so only the stun parts them.
            // The run ends on the game-over screen, before A is read again.
            string output = GameRunner.Run(TwoReady + "Start\n" + GameRunner.Repeat("A B X Y P2:A P2:B P2:X P2:Y LeftTrigger\nRightTrigger\n", 1179));
            Assert.Contains("Textures/GameOverHappy", output);
            List<AvatarPlayer> players = Game1.Multiplayer.Players;
            Assert.True(players[0].NumberHotDogsEaten > players[1].NumberHotDogsEaten);
            Assert.Equal(AvatarPlayer.AimationState.Celebrate, players[0].CurrentAnimation);
            Assert.Equal(AvatarPlayer.AimationState.Sad, players[1].CurrentAnimation);
        }

        [Fact]
        public void ATieForTheTopGivesTenSecondsOfOvertime()
        {
            Guide.IsTrialMode = false;
            try
            {
                // Pads Two and Three mash alike and are both stunned by pad One, which only pulls
                // the jug, so they tie at the top every time.
                string output = GameRunner.Run("\nStart\nDPadRight\nA\n\nA P2:A P3:A\n\nA P2:A P3:A\n\nStart\n"
                    + GameRunner.Repeat("LeftTrigger P2:A P2:B P2:X P2:Y P3:A P3:B P3:X P3:Y\nRightTrigger\n", 1300));
                Assert.Matches("\"9\" \\| (Textures/Crumbs \\| )?\"Overtime\"", output);
                Assert.Equal(BaseGameState.Playing, Game1.Multiplayer.GameState);
                Assert.InRange(Game1.Multiplayer.GameTimer, 4, 6);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void RoundStartsShowingTheButtonThatEats()
        {
            // Five seconds of campaign play change the shown button; a match follows.
            GameRunner.Run("\nStart\nA\n[800]\nBack\n[70]\nX\n\nDPadRight\nA\n\nA P2:A\n\nA P2:A\n\nStart\n[500]\n");
            Assert.Equal(BaseGameState.Playing, Game1.Multiplayer.GameState);
            Assert.Equal(Array.IndexOf(new[] { Buttons.A, Buttons.B, Buttons.X, Buttons.Y }, Game1.Multiplayer.ActiveButton),
                Game1.GameHelper.SpinningButton.ActiveIndex);
        }
    }
}
