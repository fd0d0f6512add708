using System;

namespace EvnoTor
{
    static class Program
    {
        /// <summary>Starts the game from its own folder, where its content lies.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Environment.CurrentDirectory = AppContext.BaseDirectory;
            using (var game = new Game1())
                game.Run();
        }
    }
}
