// Stand-in of the XNA Framework 3.1: BoundingSphere.
namespace Microsoft.Xna.Framework
{
    public struct BoundingSphere
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        // Touching spheres count as intersecting.
        public bool Intersects(BoundingSphere sphere)
        {
            float reach = Radius + sphere.Radius;
            return (Center - sphere.Center).LengthSquared() <= reach * reach;
        }
    }
}
