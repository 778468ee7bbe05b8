// Stand-in of the XNA Framework 3.1: AvatarDescription.
namespace Microsoft.Xna.Framework.GamerServices
{
    // Holds nothing: no avatar is drawn.
    public class AvatarDescription
    {
        private AvatarDescription()
        {
        }

        // A new description on every call.
        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription();
        }
    }
}
