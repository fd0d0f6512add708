using FlatRedBall.Math.Geometry;

namespace Kill2Kill_Linedup.NonGameObjects.CollisionShapes
{
    /// <summary>
    /// Polygon whose collision test dispatches on the kind of the other shape.
    /// </summary>
    public class CollisionShapePolygon : Polygon, ICollisionShape
    {
        /// <summary>
        /// Checks for a collision with another collision shape, depending on its kind.
        /// </summary>
        /// <param name="objCollisionShape">The shape to check against.</param>
        /// <returns>True if both shapes collide.</returns>
        public bool CollideAgainst(ICollisionShape objCollisionShape)
        {
            if (objCollisionShape is CollisionShapeRectangle)
            {
                // Casting through object depends on each collision shape class deriving from the
                // matching FlatRedBall shape.
                return base.CollideAgainst((AxisAlignedRectangle)(object)objCollisionShape);
            }
            if (objCollisionShape is CollisionShapeCircle)
            {
                return base.CollideAgainst((Circle)(object)objCollisionShape);
            }
            if (objCollisionShape is CollisionShapeLine)
            {
                return base.CollideAgainst((Line)(object)objCollisionShape);
            }
            if (objCollisionShape is CollisionShapePolygon)
            {
                return base.CollideAgainst((Polygon)(object)objCollisionShape);
            }
            // Any other kind of shape never counts as a hit.
            return false;
        }
    }
}
