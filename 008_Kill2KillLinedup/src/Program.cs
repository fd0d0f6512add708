using System;

namespace Kill2Kill_Linedup
{
#if WINDOWS || XBOX

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // Content/Levels is opened relative to the working directory, as when started from the game's folder
                Environment.CurrentDirectory = AppContext.BaseDirectory;
                using (Game1 game = new Game1())
                {
                    game.Run();
                }
            }
            catch(Exception exc)
            {
                while (exc.InnerException != null) {
                    exc = exc.InnerException; }

                string msg = "Sorry!\n"
                            + "Kill 2 Kill ran into a fatal error and was terminated.\n\n"
                            + "Please report this error at info@game-studio.example, "
                            + "providing the following information (press PrintScreen and save as .png):\n\n"
                            + "Errormessage: " + exc.Message + "\n\nError stacktrace: " + exc.StackTrace + "\n\n"
                            + "Thank you";
                Console.Error.WriteLine(msg);
            }
        }
    }
#endif
}
