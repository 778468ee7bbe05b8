// Stand-in of the XNA Framework 3.1: MediaPlayer; it writes the songs it starts to Console.Out.
using System;

namespace Microsoft.Xna.Framework.Media
{
    public static class MediaPlayer
    {
        private static Song lastPlayed;
        private static float volume = 1f;
        // Kept and never read: songs are not played.
        public static bool IsRepeating;

        public static float Volume
        {
            get { return volume; }
            set { volume = Math.Max(0f, Math.Min(1f, value)); }
        }

        /// <summary>
        /// Writes "song: Name" unless the song is the one played last (a restart after Stop
        /// included).
        /// </summary>
        public static void Play(Song song)
        {
            if (song != lastPlayed)
            {
                Console.Out.WriteLine("song: " + song.Name);
                lastPlayed = song;
            }
        }

        public static void Stop()
        {
        }

        // Called by Game.Run: no song played yet, full volume.
        internal static void Reset()
        {
            lastPlayed = null;
            volume = 1f;
        }
    }
}
