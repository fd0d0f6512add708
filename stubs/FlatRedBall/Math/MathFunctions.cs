// Stand-in for the FlatRedBall engine (see README): the math helpers the games call.
using FlatRedBall.Math.Geometry;

namespace FlatRedBall.Math
{
    public static class MathFunctions
    {
        /// <summary>Turns pointToRotate counterclockwise around basePoint by the angle in radians.</summary>
        public static void RotatePointAroundPoint(Point basePoint, ref Point pointToRotate, float radiansToChangeBy)
        {
            double x = pointToRotate.X - basePoint.X, y = pointToRotate.Y - basePoint.Y;
            double cos = System.Math.Cos(radiansToChangeBy), sin = System.Math.Sin(radiansToChangeBy);
            pointToRotate.X = basePoint.X + x * cos - y * sin;
            pointToRotate.Y = basePoint.Y + x * sin + y * cos;
        }

        public static int RoundToInt(float value) => (int)System.Math.Round(value, System.MidpointRounding.AwayFromZero);
    }
}
