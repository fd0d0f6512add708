using System.Linq;

namespace Kill2Kill_Linedup.GameObjects
{
    /// <summary>
    /// Lets the game remove objects that flag themselves for destruction.
    /// </summary>
    public interface IGameObject
    {
        /// <summary>
        /// Gets if the GameObject should be destroyed from the game world.
        /// </summary>
        /// <returns>True if GameObject should be destroyed.</returns>
        bool GetDestroyMe();
    }
}
