/*
 * A positioned entity with no picture, used as a pool item, that carries a spawn Index and a Used
 * flag for whoever hands out spawn points.
 */
namespace SuperGrumpOff.Entities
{
    /// <summary>A place where players start and respawn.</summary>
    public class PlayerSpawner : EntityBase, BeaverGame.Performance.IPoolable
    {
        public PlayerSpawner(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public int Index { get; set; }
        public bool Used { get; set; }
    }
}
