// Stand-in of the XNA Framework 3.1: Guide.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    // Nothing is bought, signed in or sent: each call writes one line to Console.Out.
    public static class Guide
    {
        // The game is not bought; only a test (through InternalsVisibleTo) can change it.
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.Out.WriteLine("guide: marketplace");
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.Out.WriteLine("guide: sign in");
        }

        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients)
        {
            Console.Out.WriteLine("guide: compose message");
        }
    }
}
