// Stand-in of the XNA Framework 3.1: Matrix.
using System;

namespace Microsoft.Xna.Framework
{
    // Row vectors as XNA uses them: v' = v * M, translation in M41..M43.
    public struct Matrix
    {
        /// <summary>
        /// Unlike XNA's Matrix, this struct has no == or != operator and no Forward, Right or
        /// Transpose members; only what is listed here exists.
        /// </summary>
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        /// <summary>
        /// A static field here, where XNA exposes Identity as a read-only static property; reading
        /// it behaves the same.
        /// </summary>
        public static readonly Matrix Identity = new Matrix { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };

        /// <summary>
        /// Read-only here; XNA's Translation, like Up, can also be set.
        /// </summary>
        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
        }

        public Vector3 Up
        {
            get { return new Vector3(M21, M22, M23); }
        }

        public static Matrix CreateScale(float scale)
        {
            return new Matrix { M11 = scale, M22 = scale, M33 = scale, M44 = 1f };
        }

        public static Matrix CreateScale(Vector3 scales)
        {
            return new Matrix { M11 = scales.X, M22 = scales.Y, M33 = scales.Z, M44 = 1f };
        }

        public static Matrix CreateRotationX(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix result = Identity;
            result.M22 = c;
            result.M23 = s;
            result.M32 = -s;
            result.M33 = c;
            return result;
        }

        public static Matrix CreateRotationY(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix result = Identity;
            result.M11 = c;
            result.M13 = -s;
            result.M31 = s;
            result.M33 = c;
            return result;
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix result = Identity;
            result.M11 = c;
            result.M12 = s;
            result.M21 = -s;
            result.M22 = c;
            return result;
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return CreateTranslation(position.X, position.Y, position.Z);
        }

        public static Matrix CreateTranslation(float xPosition, float yPosition, float zPosition)
        {
            Matrix result = Identity;
            result.M41 = xPosition;
            result.M42 = yPosition;
            result.M43 = zPosition;
            return result;
        }

        // Rows are right, up, backward (-forward) and the position.
        public static Matrix CreateWorld(Vector3 position, Vector3 forward, Vector3 up)
        {
            Vector3 z = Vector3.Normalize(forward);
            Vector3 x = Vector3.Normalize(Vector3.Cross(forward, up));
            Vector3 y = Vector3.Normalize(Vector3.Cross(x, forward));
            return new Matrix
            {
                M11 = x.X, M12 = x.Y, M13 = x.Z,
                M21 = y.X, M22 = y.Y, M23 = y.Z,
                M31 = -z.X, M32 = -z.Y, M33 = -z.Z,
                M41 = position.X, M42 = position.Y, M43 = position.Z, M44 = 1f
            };
        }

        public static Matrix CreateFromQuaternion(Quaternion quaternion)
        {
            float xx = quaternion.X * quaternion.X;
            float yy = quaternion.Y * quaternion.Y;
            float zz = quaternion.Z * quaternion.Z;
            float xy = quaternion.X * quaternion.Y;
            float zw = quaternion.Z * quaternion.W;
            float zx = quaternion.Z * quaternion.X;
            float yw = quaternion.Y * quaternion.W;
            float yz = quaternion.Y * quaternion.Z;
            float xw = quaternion.X * quaternion.W;
            return new Matrix
            {
                M11 = 1f - 2f * (yy + zz), M12 = 2f * (xy + zw), M13 = 2f * (zx - yw),
                M21 = 2f * (xy - zw), M22 = 1f - 2f * (zz + xx), M23 = 2f * (yz + xw),
                M31 = 2f * (zx + yw), M32 = 2f * (yz - xw), M33 = 1f - 2f * (yy + xx),
                M44 = 1f
            };
        }

        // Right-handed view: the camera looks down its -Z axis.
        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 x = Vector3.Normalize(Vector3.Cross(cameraUpVector, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Vector3.Dot(x, cameraPosition),
                M42 = -Vector3.Dot(y, cameraPosition),
                M43 = -Vector3.Dot(z, cameraPosition),
                M44 = 1f
            };
        }

        // Right-handed projection with depth 0 at the near plane and 1 at the far plane.
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            // No argument checks: XNA throws ArgumentOutOfRangeException for a field of view
            // outside 0..Pi or for near or far distances that are not positive or not in order;
            // here any values are used as given, and equal near and far distances divide by zero.
            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5f);
            return new Matrix
            {
                M11 = yScale / aspectRatio,
                M22 = yScale,
                M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance),
                M34 = -1f,
                M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance)
            };
        }

        // General 4x4 inverse from 2x2 sub-determinants (a singular matrix gives Inf/NaN).
        public static Matrix Invert(Matrix m)
        {
            float s0 = m.M11 * m.M22 - m.M21 * m.M12;
            float s1 = m.M11 * m.M23 - m.M21 * m.M13;
            float s2 = m.M11 * m.M24 - m.M21 * m.M14;
            float s3 = m.M12 * m.M23 - m.M22 * m.M13;
            float s4 = m.M12 * m.M24 - m.M22 * m.M14;
            float s5 = m.M13 * m.M24 - m.M23 * m.M14;
            float c5 = m.M33 * m.M44 - m.M43 * m.M34;
            float c4 = m.M32 * m.M44 - m.M42 * m.M34;
            float c3 = m.M32 * m.M43 - m.M42 * m.M33;
            float c2 = m.M31 * m.M44 - m.M41 * m.M34;
            float c1 = m.M31 * m.M43 - m.M41 * m.M33;
            float c0 = m.M31 * m.M42 - m.M41 * m.M32;
            float inv = 1f / (s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0);
            return new Matrix
            {
                M11 = (m.M22 * c5 - m.M23 * c4 + m.M24 * c3) * inv,
                M12 = (-m.M12 * c5 + m.M13 * c4 - m.M14 * c3) * inv,
                M13 = (m.M42 * s5 - m.M43 * s4 + m.M44 * s3) * inv,
                M14 = (-m.M32 * s5 + m.M33 * s4 - m.M34 * s3) * inv,
                M21 = (-m.M21 * c5 + m.M23 * c2 - m.M24 * c1) * inv,
                M22 = (m.M11 * c5 - m.M13 * c2 + m.M14 * c1) * inv,
                M23 = (-m.M41 * s5 + m.M43 * s2 - m.M44 * s1) * inv,
                M24 = (m.M31 * s5 - m.M33 * s2 + m.M34 * s1) * inv,
                M31 = (m.M21 * c4 - m.M22 * c2 + m.M24 * c0) * inv,
                M32 = (-m.M11 * c4 + m.M12 * c2 - m.M14 * c0) * inv,
                M33 = (m.M41 * s4 - m.M42 * s2 + m.M44 * s0) * inv,
                M34 = (-m.M31 * s4 + m.M32 * s2 - m.M34 * s0) * inv,
                M41 = (-m.M21 * c3 + m.M22 * c1 - m.M23 * c0) * inv,
                M42 = (m.M11 * c3 - m.M12 * c1 + m.M13 * c0) * inv,
                M43 = (-m.M41 * s3 + m.M42 * s1 - m.M43 * s0) * inv,
                M44 = (m.M31 * s3 - m.M32 * s1 + m.M33 * s0) * inv
            };
        }

        /// <summary>
        /// The only operator here: XNA also defines +, -, scaling by a float and Matrix.Multiply.
        /// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix
            {
                M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
                M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
                M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
                M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
                M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
                M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
                M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
                M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
                M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
                M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
                M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
                M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
                M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44
            };
        }
    }
}
