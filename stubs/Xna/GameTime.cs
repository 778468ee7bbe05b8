// Stand-in of the XNA Framework 3.1: GameTime.
using System;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        private TimeSpan elapsedGameTime;
        private TimeSpan totalGameTime;

        internal GameTime(TimeSpan elapsedGameTime, TimeSpan totalGameTime)
        {
            this.elapsedGameTime = elapsedGameTime;
            this.totalGameTime = totalGameTime;
        }

        public TimeSpan ElapsedGameTime
        {
            get { return elapsedGameTime; }
        }

        public TimeSpan TotalGameTime
        {
            get { return totalGameTime; }
        }
    }
}
