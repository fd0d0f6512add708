namespace BeaverGame
{
    /// <summary>
    /// Start of the game (missing from the first commit): runs Game1.
    /// </summary>
    public static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
