// Stand-in of the XNA Framework 3.1: SignedInGamerCollection.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public sealed class SignedInGamerCollection
    {
        /// <summary>
        /// Stays empty, so Count is 0 and every index throws.
        /// </summary>
        private readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        internal SignedInGamerCollection()
        {
        }

        public int Count
        {
            get { return gamers.Count; }
        }

        public SignedInGamer this[int index]
        {
            get { return gamers[index]; }
        }
    }
}
