// Stand-in for the FlatRedBall engine (see README): a line segment between two points relative to
// the line's Position (turned by its RotationZ).
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class Line : ShapeBase
    {
        public Point3D RelativePoint1;
        public Point3D RelativePoint2;

        public void SetFromAbsoluteEndpoints(Vector3 start, Vector3 end)
        {
            Position = start;
            var offset = Vector2.Transform(new Vector2(end.X - start.X, end.Y - start.Y), Matrix.CreateRotationZ(-RotationZ));
            RelativePoint1 = new Point3D(0, 0);
            RelativePoint2 = new Point3D(offset.X, offset.Y);
        }

        public float GetLength()
        {
            var ends = Outline();
            return Vector2.Distance(ends[0], ends[1]);
        }

        internal override Vector2[] Outline()
        {
            var rotation = Matrix.CreateRotationZ(RotationZ);
            return new[]
            {
                Center + Vector2.Transform(new Vector2((float)RelativePoint1.X, (float)RelativePoint1.Y), rotation),
                Center + Vector2.Transform(new Vector2((float)RelativePoint2.X, (float)RelativePoint2.Y), rotation)
            };
        }
    }
}
