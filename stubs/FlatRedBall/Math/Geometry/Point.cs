// Stand-in for the FlatRedBall engine (see README): a 2D point in double precision, used for polygon
// points and rotation helpers.
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y) { X = x; Y = y; }
        public Point(ref Vector3 vector) { X = vector.X; Y = vector.Y; }

        public static double DistanceTo(Point a, Point b) =>
            System.Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }
}
