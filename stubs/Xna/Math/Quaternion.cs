// Stand-in of the XNA Framework 3.1: Quaternion.
using System;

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

        // Roll about Z, then pitch about X, then yaw about Y.
        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            float sr = (float)Math.Sin(roll * 0.5f);
            float cr = (float)Math.Cos(roll * 0.5f);
            float sp = (float)Math.Sin(pitch * 0.5f);
            float cp = (float)Math.Cos(pitch * 0.5f);
            float sy = (float)Math.Sin(yaw * 0.5f);
            float cy = (float)Math.Cos(yaw * 0.5f);
            return new Quaternion(
                cy * sp * cr + sy * cp * sr,
                sy * cp * cr - cy * sp * sr,
                cy * cp * sr - sy * sp * cr,
                cy * cp * cr + sy * sp * sr);
        }
    }
}
