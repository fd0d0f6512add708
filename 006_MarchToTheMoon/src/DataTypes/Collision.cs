/*
 * Groups five public boolean flags, each false until set, for collision checks.
 */
namespace MarchToTheMoon.DataTypes
{
    public class Collision
    {
        public bool Marcher;
        public bool Blast;
        public bool Enemy;
        public bool GroundItem;
        public bool Minion;
    }
}
