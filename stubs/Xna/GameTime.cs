// Stand-in of the XNA Framework 3.1: GameTime.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Only elapsed game time is kept in this stub, unlike XNA, whose GameTime also gives total and
    /// real time.
    /// </summary>
    public class GameTime
    {
        private TimeSpan elapsedGameTime;

        internal GameTime(TimeSpan elapsedGameTime)
        {
            this.elapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime
        {
            get { return elapsedGameTime; }
        }
    }
}
