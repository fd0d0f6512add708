/*
 * Declares Destroy on the partial IGameObject interface for game objects.
 */
namespace Kill2Kill_Linedup.GameObjects
{
    public partial interface IGameObject
    {
        #region Methods

        #region Destroyer
        void Destroy();
        #endregion

        #endregion
    }
}
