// Stand-in for the FlatRedBall engine (see README): a 3D point in double precision (line end points).
namespace FlatRedBall.Math.Geometry
{
    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public Point3D(double x, double y) : this(x, y, 0) { }
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
    }
}
