// Stand-in of the XNA Framework 3.1: AvatarBone.
namespace Microsoft.Xna.Framework.GamerServices
{
    // Indices into AvatarRenderer.ParentBones; both upper legs have the rest of their leg below them.
    public enum AvatarBone
    {
        LegLeftUpper = 2,
        LegRightUpper = 3,
    }
}
