// Stand-in of the XNA Framework 3.1: SoundEffect; it plays nothing.
namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        internal SoundEffect(string name)
        {
        }

        public bool Play()
        {
            return true;
        }

        public bool Play(float volume, float pitch, float pan)
        {
            return true;
        }
    }
}
