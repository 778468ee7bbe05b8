// Stand-in of the XNA Framework 3.1: PacketReader.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    // Never created: only Highscore.Read names it, and nothing calls that.
    public class PacketReader : BinaryReader
    {
        private PacketReader() : base(Stream.Null)
        {
        }
    }
}
