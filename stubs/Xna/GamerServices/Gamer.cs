// Stand-in of the XNA Framework 3.1: Gamer.
namespace Microsoft.Xna.Framework.GamerServices
{
    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; }

        // There is no sign-in service here, so nobody is ever signed in.
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }
}
