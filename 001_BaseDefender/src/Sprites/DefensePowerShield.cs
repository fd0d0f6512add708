/*
 * Declares an internal class with no members, so it has no state and no behaviour.
 */
namespace Base_Defender.Sprites
{
	internal class DefensePowerShield
	{
	}

}
