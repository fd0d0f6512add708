/*
 * Lets a circle test collision against any ICollisionShape by checking its runtime type and
 * calling the matching FlatRedBall Circle.CollideAgainst overload.
 */
using FlatRedBall.Math.Geometry;

namespace Kill2Kill_Linedup.NonGameObjects.CollisionShapes
{
    public class CollisionShapeCircle : Circle, ICollisionShape
    {
        /// <summary>
        /// A shape of any other type returns false. So does null, because an `is` test is false for
        /// null.
        /// </summary>
        public bool CollideAgainst(ICollisionShape objCollisionShape)
        {
            if (objCollisionShape is CollisionShapeRectangle)
            {
                return base.CollideAgainst((AxisAlignedRectangle)objCollisionShape);
            }
            else if (objCollisionShape is CollisionShapeCircle)
            {
                return base.CollideAgainst((Circle)objCollisionShape);
            }
            else if (objCollisionShape is CollisionShapeLine)
            {
                return base.CollideAgainst((Line)objCollisionShape);
            }
            else if (objCollisionShape is CollisionShapePolygon)
            {
                return base.CollideAgainst((Polygon)objCollisionShape);
            }
            else
            {
                return false;
            }
        }

    }
}
