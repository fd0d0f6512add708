// Stand-in for the FlatRedBall engine (see README): a line segment between two points.
namespace FlatRedBall.Math.Geometry
{
    public struct Segment
    {
        public Point Point1;
        public Point Point2;

        public Segment(double x1, double y1, double x2, double y2)
        {
            Point1 = new Point(x1, y1);
            Point2 = new Point(x2, y2);
        }

        /// <summary>The point of the segment nearest to the given point.</summary>
        public Point ClosestPointTo(Point point)
        {
            double dx = Point2.X - Point1.X, dy = Point2.Y - Point1.Y;
            double lengthSquared = dx * dx + dy * dy;
            if (lengthSquared == 0) return Point1;
            double t = ((point.X - Point1.X) * dx + (point.Y - Point1.Y) * dy) / lengthSquared;
            t = System.Math.Max(0, System.Math.Min(1, t));
            return new Point(Point1.X + t * dx, Point1.Y + t * dy);
        }
    }
}
