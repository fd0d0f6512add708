/*
 * Declares a class that has only an empty constructor and holds no state.
 */
namespace Base_Defender.Sprites
{
    class WeaponMines
    {
        // Constructor //
        public WeaponMines()
        {
        }
    }
}
