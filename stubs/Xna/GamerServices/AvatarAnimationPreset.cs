// Stand-in of the XNA Framework 3.1: AvatarAnimationPreset.
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum AvatarAnimationPreset
    {
        Celebrate,
        Clap,
        FemaleLaugh,
        MaleSurprised,
        MaleCry,
        MaleYawn,
    }
}
