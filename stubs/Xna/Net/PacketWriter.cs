// Stand-in of the XNA Framework 3.1: PacketWriter, a BinaryWriter over a memory stream.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public class PacketWriter : BinaryWriter
    {
        public PacketWriter() : base(new MemoryStream())
        {
        }
    }
}
