/*
 * Bomb spawners are built by the shared EntityFactory. The two explicit IEntityFactory members
 * pass its CreateNew results on as object, so callers holding only the interface can create
 * spawners.
 */
using FlatRedBall.Graphics;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>GameScreen.CreateSpawners creates bomb spawners through an IEntityFactory instance.</summary>
    public class BombSpawnerFactory : EntityFactory<BombSpawner>, IEntityFactory
    {
        /// <summary>
        /// Goes through CreateNew(null), so the spawner lands in the managers with no layer and
        /// joins the screen list.
        /// </summary>
        object IEntityFactory.CreateNew()
        {
            return CreateNew();
        }

        object IEntityFactory.CreateNew(Layer layer)
        {
            return CreateNew(layer);
        }
    }
}
