/*
 * Builds a three-item menu (Controls, the full-screen toggle, Back) and reacts to pushes each
 * frame. Cancel, or accept while the cursor is on Back, saves and returns to the title. Accept on
 * the toggle flips the saved flag and switches the 800x600 display mode at once, but the flag is
 * only written out when the screen is left by Back.
 */
namespace MarchToTheMoon.Screens
{
    /// <summary>The options: the control set-up, full screen on or off (saved), and back to the title.</summary>
    public class OptionsScreen : MenuScreen
    {
        public OptionsScreen()
            : base("OptionsScreen")
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// The order of these calls sets the cursor indices that CustomActivity tests: 0 Controls,
        /// 1 full screen, 2 Back.
        /// </summary>
        protected override void CustomInitialize()
        {
            AddButton("Controls");
            AddButton(FullScreenText());
            AddButton("Back");
        }

        static string FullScreenText()
        {
            return "Full screen: " + (GlobalData.saveData.FullScreen ? "On" : "Off");
        }

        protected override void CustomActivity()
        {
            // Back is tested first, so an accept on index 2 never reaches the toggle branch below.
            if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed) || (Cursor == 2 && Controls.Input_Accept(Controls.ButtonMethod.Pushed)))
            {
                GlobalData.audio.AddSFX("back");
                GlobalData.Save();
                MoveToScreen(typeof(TitleScreen).FullName);
            }
            else if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("accept");
                if (Cursor == 0)
                {
                    MoveToScreen(typeof(ControlSetup).FullName);
                }
                else
                {
                    GlobalData.saveData.FullScreen = !GlobalData.saveData.FullScreen;
                    if (GlobalData.saveData.FullScreen)
                    {
                        FlatRedBall.FlatRedBallServices.GraphicsOptions.SetFullScreen(800, 600);
                    }
                    else
                    {
                        FlatRedBall.FlatRedBallServices.GraphicsOptions.SetResolution(800, 600);
                    }
                    // Refreshes the label in place, as the button was made with the old text.
                    Buttons[1].TextDisplayDisplayText = FullScreenText();
                }
            }
        }
    }
}
