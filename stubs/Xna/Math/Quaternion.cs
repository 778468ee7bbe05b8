// Stand-in of the XNA Framework 3.1: Quaternion.
namespace Microsoft.Xna.Framework
{
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        // No rotation: only SkyBox.Rotate, which is never called, asks for one.
        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return new Quaternion(0f, 0f, 0f, 1f);
        }
    }
}
