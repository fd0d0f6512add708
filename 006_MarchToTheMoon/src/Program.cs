/*
 * Creates the game, runs its loop until it exits, then disposes it.
 */
namespace MarchToTheMoon
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
