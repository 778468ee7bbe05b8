// Stand-in of the XNA Framework 3.1: SignedInGamer.
namespace Microsoft.Xna.Framework.GamerServices
{
    // Never created: Gamer.SignedInGamers is always empty.
    public sealed class SignedInGamer : Gamer
    {
        private SignedInGamer()
        {
        }

        public PlayerIndex PlayerIndex { get; }
        public bool IsSignedInToLive { get; }
        public AvatarDescription Avatar { get; }
    }
}
