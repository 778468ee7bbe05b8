// Stand-in of the XNA Framework 3.1: AvatarDescription.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarDescription
    {
        private static readonly Random random = new Random();

        // Random bytes standing for the look of the avatar; nothing reads them.
        private readonly byte[] description = new byte[1021];

        private AvatarDescription()
        {
            lock (random)
            {
                random.NextBytes(description);
            }
        }

        // A new description on every call.
        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription();
        }
    }
}
