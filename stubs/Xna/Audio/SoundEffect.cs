// Stand-in of the XNA Framework 3.1: SoundEffect; it plays nothing.
namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        private string name;

        internal SoundEffect(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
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
