// Stand-in of the XNA Framework 3.1: MathHelper.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Holds only these members; XNA's MathHelper also has ToRadians, ToDegrees, Min, Max and
    /// SmoothStep, among others.
    /// </summary>
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float TwoPi = (float)(Math.PI * 2.0);
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        public static float Clamp(float value, float min, float max)
        {
            value = (value > max) ? max : value;
            value = (value < min) ? min : value;
            return value;
        }

        // Brings an angle into -Pi..Pi (-Pi itself becomes Pi).
        public static float WrapAngle(float angle)
        {
            angle = (float)Math.IEEERemainder(angle, TwoPi);
            if (angle <= -Pi)
            {
                angle += TwoPi;
            }
            else if (angle > Pi)
            {
                angle -= TwoPi;
            }
            return angle;
        }
    }
}
