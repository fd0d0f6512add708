/*
 * Interface for objects offering Update, a destroy-request check, and Destroy.
 */
namespace Kill2Kill_Linedup.GameObjects
{
    public interface IUpdateable
    {
        void Update();

        bool GetDestroyMe();

        #region Destroyer
        void Destroy();
        #endregion
    }
}
