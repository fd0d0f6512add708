/*
 * Interface for shapes that test collision against other ICollisionShape instances.
 */
namespace Kill2Kill_Linedup.NonGameObjects.CollisionShapes
{
    public interface ICollisionShape
    {
        #region Methods
        bool CollideAgainst(ICollisionShape objCollisionShape);
        #endregion
    }
}
