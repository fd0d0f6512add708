/*
 * Bomb explosions come from the shared EntityFactory, which adds nothing more.
 */
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    public class BombExplosionFactory : EntityFactory<BombExplosion>
    {
    }
}
