// Stand-in of the XNA Framework 3.1: Song.
namespace Microsoft.Xna.Framework.Media
{
    public class Song
    {
        private string name;

        internal Song(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
