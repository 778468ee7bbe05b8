// Stand-in of the XNA Framework 3.1: the Storage namespace, which the game names in using directives only.
namespace Microsoft.Xna.Framework.Storage
{
    // A namespace exists for another assembly's "using" as long as it holds a type; an internal
    // one is enough (checked with the net10.0 compiler), so nothing public is added.
    internal static class StorageNamespace
    {
    }
}
