// Stand-in for the FlatRedBall engine (see README): a polygon whose Points are relative to its
// Position and turn with its RotationZ; the point list is closed (the first point is repeated last).
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class Polygon : ShapeBase
    {
        Point[] mPoints = new Point[0];

        public IList<Point> Points
        {
            get => mPoints;
            set => mPoints = value.ToArray();
        }

        public void SetPoint(int index, Point point) => mPoints[index] = point;

        /// <summary>A closed rectangle of half-width scaleX and half-height scaleY around the origin.</summary>
        public static Polygon CreateRectangle(float scaleX, float scaleY) => new Polygon
        {
            Points = new[]
            {
                new Point(-scaleX, scaleY), new Point(scaleX, scaleY), new Point(scaleX, -scaleY),
                new Point(-scaleX, -scaleY), new Point(-scaleX, scaleY)
            }
        };

        public void FlipRelativePointsHorizontally()
        {
            for (int i = 0; i < mPoints.Length; i++) mPoints[i].X = -mPoints[i].X;
        }

        internal override Vector2[] Outline()
        {
            int count = mPoints.Length;
            if (count > 1 && mPoints[0].X == mPoints[count - 1].X && mPoints[0].Y == mPoints[count - 1].Y) count--;
            var rotation = Matrix.CreateRotationZ(RotationZ);
            var outline = new Vector2[count];
            for (int i = 0; i < count; i++)
                outline[i] = Center + Vector2.Transform(new Vector2((float)mPoints[i].X, (float)mPoints[i].Y), rotation);
            return outline;
        }
    }
}
