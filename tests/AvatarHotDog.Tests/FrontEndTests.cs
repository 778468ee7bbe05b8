using Microsoft.Xna.Framework;
using Xunit;

namespace AvatarHotDog.Tests
{
    public class FrontEndTests
    {
        [Fact]
        public void StartOnAnyPadOrEnterLeavesTheIntroForTheMenu()
        {
            string output = GameRunner.Run("\nP3:Start\n\n");
            Assert.Contains("frame 1: IntroScreen", output);
            Assert.Contains("frame 2: MainScreen", output);
            Assert.Same(Game1.MainMenuScreen, Game1.GameScreenStack.Peek());
            Assert.Equal(PlayerIndex.Three, Game1.GameHelper.FirstPlayerIndex);

            // Enter leaves the intro too, and the first player keeps pad One.
            output = GameRunner.Run("\nKey:Enter\n\n");
            Assert.Contains("frame 2: MainScreen", output);
            Assert.Equal(PlayerIndex.One, Game1.GameHelper.FirstPlayerIndex);
        }

        [Fact]
        public void MenuMovesOverItsOptionsWrappingAtBothEndsAndGrowsTheChosenBox()
        {
            string output = GameRunner.Run("\nStart\nDPadLeft\n\nLeftThumbstickRight\n\nDPadRight\n[60]\n");
            Assert.Contains("song: Songs/Take Me Out To The BallGame", output);
            // Left from Campaign wraps to Time Trial, right from there wraps to Campaign, then
            // Multiplayer.
            Assert.Equal(1, MenuScreen.SelectedMenuIndex);
            Assert.True(MenuScreen.MainMenuOptions[1].Scale > 0.009f);
            Assert.True(MenuScreen.MainMenuOptions[0].Scale < 0.006f);
            Assert.True(MenuScreen.MainMenuOptions[1].Position.Z < MenuScreen.MainMenuOptions[0].Position.Z);
        }

        [Fact]
        public void CreditsOpenFromTheMenuReturnWithBAndQuitWithA()
        {
            string unread;
            string output = GameRunner.Run("\nStart\n\nBack\n\nB\n\nBack\n\nA\n\n# not reached\n\n", out unread);
            Assert.Contains("frame 4: Credits\nframe 6: MainScreen\nframe 8: Credits\n", output.Replace("\r", ""));
            // The run stopped after the frame with A, before the rest of its input.
            Assert.Contains("not reached", unread);
        }

        [Fact]
        public void TimeTrialIsLockedInTheTrialAndOffersTheBuyScreen()
        {
            string output = GameRunner.Run("\nStart\nDPadLeft\nA\n\nB\n\nA\n\nX\n\nBack\n\nBack\n\nX\n\n").Replace("\r", "");
            Assert.Contains("frame 4: MainScreen | Textures/FeatureLocked\nframe 6: MainScreen\n", output);
            // With no Live gamer signed in, the buy screen is the sign-in prompt; Back closes it.
            Assert.Contains("frame 8: MainScreen | Textures/FeatureLocked\nguide: sign in\nframe 12: MainScreen\n", output);
            // X on the credits screen opens it too.
            Assert.EndsWith("frame 14: Credits\nguide: sign in\n", output);
        }
    }
}
