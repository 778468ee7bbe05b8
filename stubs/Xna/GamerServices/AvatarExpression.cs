// Stand-in of the XNA Framework 3.1: AvatarExpression, AvatarMouth and AvatarEye.
namespace Microsoft.Xna.Framework.GamerServices
{
    public struct AvatarExpression
    {
        public AvatarMouth Mouth { get; set; }
        public AvatarEye LeftEye { get; set; }
        public AvatarEye RightEye { get; set; }
    }

    // The files only cast numbers to these two.
    public enum AvatarMouth
    {
    }

    public enum AvatarEye
    {
    }
}
