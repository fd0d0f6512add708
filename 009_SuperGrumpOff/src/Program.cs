using System;

namespace SuperGrumpOff
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {

            try
            {
                using (Game1 game = new Game1())
                {
                    game.Run();
                }
            }
            // This allows us to log any crashes in a text file in the working
            // directory.  This is a slightly modified bit of code that can be put in any
            // FRB Winforms/WPF/XNA game so that we get better logging on our remote
            // tests.
            catch (Exception e)
            {
                System.IO.File.WriteAllText("Error.txt", e.ToString());
            }
        }
    }
#endif
}
