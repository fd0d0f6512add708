using System.Linq;

namespace Kill2Kill_Linedup.GameObjects
{
    /// <summary>
    /// Lets the game remove objects that flag themselves for destruction.
    /// </summary>
    public partial interface IGameObject
    {
        /// <summary>
        /// Gets if the GameObject should be destroyed from the game world.
        /// </summary>
        /// <returns>True if GameObject should be destroyed.</returns>
        /// Objects that never flag themselves (walls, the grid) keep this default.
        bool GetDestroyMe() { return false; }
    }
}
