// Stand-in of the XNA Framework 3.1: Vector2.
using System;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public static readonly Vector2 Zero = new Vector2(0f, 0f);

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y);
        }

        public static float Distance(Vector2 value1, Vector2 value2)
        {
            return (value1 - value2).Length();
        }

        public static Vector2 operator +(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X + value2.X, value1.Y + value2.Y);
        }

        public static Vector2 operator -(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X - value2.X, value1.Y - value2.Y);
        }

        public static Vector2 operator /(Vector2 value, float divider)
        {
            return new Vector2(value.X / divider, value.Y / divider);
        }
    }
}
