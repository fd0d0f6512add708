using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using StateInterpolationPlugin;
using Screen = FlatRedBall.Screens.Screen;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.NonGameObjects.Menu;

namespace Kill2Kill_Linedup.Screens
{
    /// <summary>
    /// Pop-up for choosing resolution and screen mode; the result goes back only through the
    /// delegate set by SetUpScreenOptions.
    /// </summary>
    class ScrPopupScreenOptions : Screen
    {
        public delegate void ChangedRes(int iResWidth, int iResHeight, bool bFullscreen); // Called when apply-button pressed
        ChangedRes delOnChangedRes;

        /// <summary>
        /// Escape sets this and the screen ends on the next Activity, one frame later.
        /// </summary>
        private bool bDestroyNextFrame; // In order to make every GameObject Destroy()

        // Supported resolutions (preferably in 4:3 and 16:10)
        Vector2[] arrSupportedResolutions =
            {
                new Vector2(800, 600),
                new Vector2(1024, 768),
                new Vector2(1280, 800),
                new Vector2(1280, 1024),
                new Vector2(1440, 900),
                new Vector2(1680, 1050)
            };

        #region GUI stuff

        #region Members

        Window objMainWindow;
        TextDisplay objText;

        // All menus to change options in this pop-up screen
        MenuToggleButtons objTogglesResolution;
        MenuToggleButtons objTogglesScreenmode;

        Button objButtonApply;
        Button objButtonBack;

        #endregion

        #endregion


        /// <summary>
        /// Constructor, creates the pop-up screen to adjust the game's options
        /// </summary>
        public ScrPopupScreenOptions()
            : base("scrPopupScreenOptions")
        {
        }

        /// <summary>
        /// Sets the function to call when the user changes application settings
        /// </summary>
        /// <param name="delFunctionToCall">The function, which has a specific signature, to use for callback.</param>
        public void SetUpScreenOptions(ChangedRes delFunctionToCall)
        {
            // Needs to be called before Apply can be pressed, because OnApplyClick calls the
            // delegate without a null check.
            delOnChangedRes = delFunctionToCall;
        }

        /// <summary>
        /// Activity for screen - GameObjectX gets created here
        /// </summary>
        /// <param name="firstTimeCalled">Is it the first time this is called?</param>
        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            // Destroy all objects of this screen if requested
            if (bDestroyNextFrame)
            {
                // Returns before the Escape check, so closing is done only once.
                IsActivityFinished = true;
                return;
            }
            if (InputManager.Keyboard.KeyDown(Microsoft.Xna.Framework.Input.Keys.Escape))
            {
                bDestroyNextFrame = true;
            }
        }

        /// <summary>
        /// Destroys every object associated with this screen
        /// </summary>
        public override void Destroy()
        {
            GuiManager.RemoveWindow(objMainWindow);
            
            // Both toggle menus must exist by now, as they are destroyed without checks.
            objTogglesResolution.Destroy();
            objTogglesScreenmode.Destroy();

            // Remember to call this!
            base.Destroy();
        }

        private void OnApplyClick(Window objWindow)
        {
            // Choice index must be in range of arrSupportedResolutions.
            Vector2 vecResolution = arrSupportedResolutions[objTogglesResolution.currentChoice];

            // Call the function from the options menu with the new settings
            delOnChangedRes((int)vecResolution.X, (int)vecResolution.Y, objTogglesScreenmode.currentChoice == 1);

            IsActivityFinished = true;
        }

        private void OnBackClick(Window objWindow)
        {
            // Back clicked-button
            // Close the window
            IsActivityFinished = true;
        }

        /// <summary>
        /// Any change of the window's visibility ends the screen.
        /// </summary>
        private void OnWindowVisibleChange(Window objWindow)
        {
            IsActivityFinished = true;
        }

        private void OnBigButtonRollOn(Window objWindow)
        {
            objWindow.Alpha = 0.3f;
        }

        private void OnBigButtonRollOff(Window objWindow)
        {
            objWindow.Alpha = 1.0f;
        }

    }
}
