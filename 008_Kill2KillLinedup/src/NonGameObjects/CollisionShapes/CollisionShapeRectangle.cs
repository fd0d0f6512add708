/*
 * Lets a rectangle test collision against any ICollisionShape: the other shape's concrete class
 * picks which AxisAlignedRectangle overload is called, and any other class gives no hit.
 */
using FlatRedBall.Math.Geometry;

namespace Kill2Kill_Linedup.NonGameObjects.CollisionShapes
{
    public class CollisionShapeRectangle : AxisAlignedRectangle, ICollisionShape
    {
        #region Methods
        /// <summary>
        /// Declared new, not override, so only calls made through a CollisionShapeRectangle or
        /// ICollisionShape reference reach it.
        /// </summary>
        public new bool CollideAgainst(ICollisionShape objCollisionShape)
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
            
            return false;
        }
        #endregion
    }
}
