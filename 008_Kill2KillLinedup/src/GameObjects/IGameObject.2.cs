namespace Kill2Kill_Linedup.GameObjects
{
    public interface IGameObject
    {
        #region Methods

        #region Destroyer
        /// <summary>
        /// Releases whatever the implementing object created.
        /// </summary>
        void Destroy();
        #endregion

        #endregion
    }
}
