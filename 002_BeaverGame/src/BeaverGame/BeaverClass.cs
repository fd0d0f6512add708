/*
 * Defines three beaver class values; an unset field defaults to SOLDIER.
 */
namespace BeaverGame
{
    public enum BeaverClass { SOLDIER, OVERSEER, REPAIR };
}
