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
        /// Creates the window, the resolution and screen mode toggles and the Apply/Back buttons
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            objMainWindow = new Window(GuiManager.Cursor);
            objMainWindow.X = Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objMainWindow.Y = Info.PixelYToGuiY(SpriteManager.Camera, 0, true);
            objMainWindow.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 400, false) * 0.5f;
            objMainWindow.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 340, false) * 0.5f;
            objMainWindow.VisibleChange += OnWindowVisibleChange;
            GuiManager.AddPerishableWindow(objMainWindow);

            objText = new TextDisplay(GuiManager.Cursor);
            objMainWindow.AddWindow(objText);
            objText.Text = "SCREEN OPTIONS\n(hit escape to cancel)";
            objText.Y = -Info.PixelYToGuiY(SpriteManager.Camera, 145, false);
            objText.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 300, false) * 0.5f;
            objText.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            // The current setting is the initial choice; choice 1 of the screen mode is fullscreen
            string[] arrResolutionNames = new string[arrSupportedResolutions.Length];
            int iCurrentResolution = 0;
            for (int i = 0; i < arrSupportedResolutions.Length; i++)
            {
                arrResolutionNames[i] = arrSupportedResolutions[i].X + "x" + arrSupportedResolutions[i].Y;
                if (arrSupportedResolutions[i].X == Info.iSettingResolutionWidth && arrSupportedResolutions[i].Y == Info.iSettingResolutionHeight)
                    iCurrentResolution = i;
            }
            objTogglesResolution = new MenuToggleButtons(SpriteManager.Camera, objMainWindow, -10, -11, "resolution", arrResolutionNames, iCurrentResolution);
            objTogglesScreenmode = new MenuToggleButtons(SpriteManager.Camera, objMainWindow, 10, -11, "screen mode", new string[] { "Windowed", "Fullscreen" }, Info.bSettingFullScreen ? 1 : 0);

            objButtonApply = new Button(GuiManager.Cursor);
            objMainWindow.AddWindow(objButtonApply);
            objButtonApply.Text = "apply";
            objButtonApply.Click += OnApplyClick;
            objButtonApply.RollingOn += OnBigButtonRollOn;
            objButtonApply.RollingOff += OnBigButtonRollOff;

            objButtonBack = new Button(GuiManager.Cursor);
            objMainWindow.AddWindow(objButtonBack);
            objButtonBack.Text = "back";
            objButtonBack.Click += OnBackClick;
            objButtonBack.RollingOn += OnBigButtonRollOn;
            objButtonBack.RollingOff += OnBigButtonRollOff;

            Button[] arrBigButtons = { objButtonApply, objButtonBack };
            for (int i = 0; i < arrBigButtons.Length; i++)
            {
                arrBigButtons[i].X = Info.PixelXToGuiX(SpriteManager.Camera, -70 + 140 * i, false);
                arrBigButtons[i].Y = Info.PixelYToGuiY(SpriteManager.Camera, 140, false);
                arrBigButtons[i].ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 100, false) * 0.5f;
                arrBigButtons[i].ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 30, false) * 0.5f;
            }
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
