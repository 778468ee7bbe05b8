/*
 * Opens platform purchase and messaging screens for a given player through the Guide. The buy and
 * tell-a-friend paths both first scan the signed-in gamers for one at that player index who is
 * signed in to Live. A buy request without such a gamer falls back to a sign-in prompt. Each Guide
 * call is made only while Guide.IsVisible is false, and the sign-in and message paths swallow any
 * exception.
 */
#region

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

#endregion

namespace AvatarHotDog
{
    public class Store
    {
        public void ActivateBuyScreen(PlayerIndex player)
        {
            // Does nothing once the game is a full version.
            if (Guide.IsTrialMode)
            {
                bool IsLive = false;

                // IsLive stays false when no signed-in gamer uses this index, which routes to the
                // sign-in prompt.
                for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
                {
                    if (Gamer.SignedInGamers[i].PlayerIndex == player)
                    {
                        if (Gamer.SignedInGamers[i].IsSignedInToLive)
                        {
                            IsLive = true;
                        }
                    }
                }

                if (IsLive)
                {
                    if (!Guide.IsVisible)
                    {
                        Guide.ShowMarketplace(player);
                    }
                }
                else
                {
                    MakeSwitchProfile();
                }
            }
        }

        public void MakeSwitchProfile()
        {
            try
            {
                if (!Guide.IsVisible)
                {
                    // Asks for one sign-in pane limited to online profiles.
                    Guide.ShowSignIn(1, true);
                }
            }
            catch
            {
            }
        }

        public void TellAFriend(PlayerIndex player)
        {
            try
            {
                bool IsLive = false;

                for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
                {
                    if (Gamer.SignedInGamers[i].PlayerIndex == player)
                    {
                        if (Gamer.SignedInGamers[i].IsSignedInToLive)
                        {
                            IsLive = true;
                        }
                    }
                }

                if (IsLive)
                {
                    if (!Guide.IsVisible)
                    {
                        var message =
                            "Check Out Avatar Bowman On XBLIG";

                        // No recipients are preset, so the player picks them in the Guide.
                        Guide.ShowComposeMessage(player, message, null);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
