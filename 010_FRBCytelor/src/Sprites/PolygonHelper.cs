/*
 * Builds four-cornered polygons registered with ShapeManager and checks whether a polygon lies
 * horizontally near the camera.
 */
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace FRBCytelor.Sprites
{
    public class PolygonHelper
    {
        public static Polygon PolygonFactory(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            Polygon polygon = ShapeManager.AddPolygon();
            // The first corner is repeated at the end to close the outline, giving five points for
            // four corners.
            polygon.Points = new Point[]
			{
				new Point(x1, y1),
				new Point(x2, y2),
				new Point(x3, y3),
				new Point(x4, y4),
				new Point(x1, y1),
			};

            return polygon;
        }
        public static Polygon PolygonFactory(Vector2 topLeft, Vector2 topRight, Vector2 bottomRight, Vector2 bottomLeft)
        {
            return PolygonFactory(topLeft.X, topLeft.Y, topRight.X, topRight.Y, bottomRight.X, bottomRight.Y, bottomLeft.X, bottomLeft.Y);
        }

        /// <summary>
        /// Width and height act as half extents around the origin: (10, 5) gives a 20 by 10 box
        /// from (-10, -5) to (10, 5).
        /// </summary>
        public static Polygon PolygonFactory(float width, float height)
        {
            return PolygonFactory(-width, height, width, height, width, -height, -width, -height);
        }

        public static bool IsOnScreen(Polygon polygon)
        {

	        // Only X is tested, against a band of one client width on each side of the camera.
	        // With camera X at 0 and width 800, any X from -800 to 800 passes, whatever Y is.
	        if (polygon.X >= SpriteManager.Camera.X - FlatRedBallServices.ClientWidth && polygon.X <= SpriteManager.Camera.X + FlatRedBallServices.ClientWidth)
	        {
		        return true;
	        }

	        return false;

        }
    }
}
