// Stand-in of the XNA Framework 3.1: BoundingBox.
namespace Microsoft.Xna.Framework
{
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        // Compares the distance from the sphere's centre to the closest point of the box.
        public bool Intersects(BoundingSphere sphere)
        {
            Vector3 closest = new Vector3(
                MathHelper.Clamp(sphere.Center.X, Min.X, Max.X),
                MathHelper.Clamp(sphere.Center.Y, Min.Y, Max.Y),
                MathHelper.Clamp(sphere.Center.Z, Min.Z, Max.Z));
            return (closest - sphere.Center).LengthSquared() <= sphere.Radius * sphere.Radius;
        }
    }
}
