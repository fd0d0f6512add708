/*
 * Bombs come from the shared EntityFactory, which adds nothing more.
 */
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    public class BombFactory : EntityFactory<Bomb>
    {
    }
}
