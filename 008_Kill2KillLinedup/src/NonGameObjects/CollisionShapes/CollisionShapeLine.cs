/*
 * Lets a line shape test collision against any other shape of the collision interface by casting
 * that shape to its matching base shape type and calling the inherited line test.
 */
namespace Kill2Kill_Linedup.NonGameObjects.CollisionShapes
{
	using FlatRedBall.Math.Geometry;

	/// <summary>
	/// Holds a line-shape with collision checking
	/// </summary>
	public class CollisionShapeLine : Line, ICollisionShape
	{
		public bool CollideAgainst(ICollisionShape objCollisionShape)
		{
			if (objCollisionShape is CollisionShapeRectangle) { return base.CollideAgainst((AxisAlignedRectangle)objCollisionShape); }
			if (objCollisionShape is CollisionShapeCircle) { return base.CollideAgainst((Circle)objCollisionShape); }
			if (objCollisionShape is CollisionShapeLine) { return base.CollideAgainst((Line)objCollisionShape); }
			if (objCollisionShape is CollisionShapePolygon) { return base.CollideAgainst((Polygon)objCollisionShape); }

			// Any other shape type counts as no collision.
			return false;
		}
	}
}
