/*
 * Starts the program by creating the game object and running it.
 */
namespace Base_Defender
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The using block disposes the game after Run returns or throws.
            using (Game1 f = new Game1())
            {
                f.Run();
            }
        }
    }
}
