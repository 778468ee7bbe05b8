// Stand-in of the XNA Framework 3.1: PacketWriter.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    // Never created: only Highscore.Write names it, and nothing calls that.
    public class PacketWriter : BinaryWriter
    {
        private PacketWriter()
        {
        }
    }
}
