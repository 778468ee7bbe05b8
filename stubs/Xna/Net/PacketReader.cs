// Stand-in of the XNA Framework 3.1: PacketReader, a BinaryReader over a memory stream.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public class PacketReader : BinaryReader
    {
        public PacketReader() : base(new MemoryStream())
        {
        }
    }
}
