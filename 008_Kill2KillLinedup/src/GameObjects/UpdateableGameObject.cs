using FlatRedBall.Screens;
using Kill2Kill_Linedup.Screens;

using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.GameObjects
{
    /// <summary>
    /// An abstract class for all game objects that need to be updated
    /// </summary>
    public abstract class UpdateableGameObject : IUpdateable, IGameObject
    {
        #region Variables

        /// <summary>
        /// Set once and never cleared; objScrGame removes the object after it is reported.
        /// </summary>
        private bool bDestroyMe; // Is true when destruction of object is requested (non-GUI program controlled)
        protected scrGame objScrGame; // The screen this object belongs to

        #endregion


        /// <summary>
        /// Constructor, creates a new GameObject
        /// </summary>
        /// <param name="AObjScreenGame">The game</param>
        protected UpdateableGameObject(scrGame AObjScreenGame)
        {
            objScrGame = AObjScreenGame;
            // Registers with the screen from the constructor, before the subclass constructor
            // runs.
            objScrGame.ReportNewGameObject(this);
        }

        /// <summary>
        /// Marks the object for destruction and reports it to the game
        /// </summary>
        public virtual void Destroy()
        {
            bDestroyMe = true;
            objScrGame.ReportDestroyGameObject(this);
        }

        public bool GetDestroyMe()
        {
            return bDestroyMe;
        }

        /// <summary>
        /// Updates any logic associated with the object, including positioning
        /// </summary>
        public abstract void Update();
    }
}
