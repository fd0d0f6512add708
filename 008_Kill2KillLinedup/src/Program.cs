using System;
using System.Windows.Forms;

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
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
#endif
}
