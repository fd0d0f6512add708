/*
 * Builds the match settings menu, restores the saved camera as a pixel-sized orthographic view,
 * and turns the GUI cursor on. The arena, frag limit, damage and health controls start from the
 * static settings stored on scrGame. Start writes the chosen values back to those settings, so
 * they carry over to the game and the next visit to this menu. If the expert guide has not been
 * shown yet, Start opens it as a popup and begins the game only when that popup is destroyed.
 * Escape and the back button return to the main menu, and Destroy removes every element and turns
 * the cursor off again.
 */
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using Microsoft.Xna;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using Kill2Kill_Linedup.GameObjects;

namespace Kill2Kill_Linedup.Screens
{
    class scrGameMenu : Screen
    {

        Text objTextTitle;

        NonGameObjects.Menu.MenuSettingBar objSettingbarArena;
        NonGameObjects.Menu.MenuSettingBar objSettingbarFragLimit;
        NonGameObjects.Menu.MenuToggleButtons objTogglesDamage;
        NonGameObjects.Menu.MenuToggleButtons objTogglesHealthpickup;

        Button objButtonStart;
        Button objButtonBack;

        public scrGameMenu()
            : base("ScreenGameMenu")
        {
        }

        public override void Initialize()
        {

            base.Initialize();

            // The camera is restored from the saved original state, then made orthogonal with one
            // unit per client pixel, which the pixel-to-GUI conversions and text scaling rely on.
            NonGameObjects.Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);
            SpriteManager.Camera.FieldOfView = NonGameObjects.Info.objGame1.OriginalCamFieldOfView;
            SpriteManager.Camera.DestinationRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight);
            SpriteManager.Camera.Orthogonal = true;
            SpriteManager.Camera.OrthogonalWidth = FlatRedBallServices.ClientWidth;
            SpriteManager.Camera.OrthogonalHeight = FlatRedBallServices.ClientHeight;
            SpriteManager.Camera.UsePixelCoordinates(false);

            // The cursor is enabled here and disabled again in Destroy.
            GuiManager.IsUIEnabled = true;
            GuiManager.Cursor.Visible = true;
            GuiManager.ShowingCursorTextBox = false;


            objTextTitle = new Text();
            objTextTitle.Font = NonGameObjects.Info.objContent.fntMenu1_52;
            objTextTitle.HorizontalAlignment = HorizontalAlignment.Center;
            objTextTitle.VerticalAlignment = VerticalAlignment.Center;
            objTextTitle.DisplayText = "GAME MENU";
            TextManager.AddText(objTextTitle);


            // Only one arena is offered and the bar is disabled, so the level stays fixed.
            objSettingbarArena = new NonGameObjects.Menu.MenuSettingBar(SpriteManager.Camera, 0, 0, "arena", new string[] { "Killbase" }, 0);
            objSettingbarArena.SetState(NonGameObjects.Menu.MenuSettingBar.enuSettingBarState.Disabled);

            // The frag limit runs from 0 to 95 in steps of 5, starting from the current setting.
            objSettingbarFragLimit = new NonGameObjects.Menu.MenuSettingBar(SpriteManager.Camera, 0, 0, "fraglimit", 0, 95, 5, scrGame.iSettingFraglimit);
            objSettingbarFragLimit.SetZeroMeansNone(true);

            // Maps the damage mode to a toggle index: Normal gives 1, Rambo gives 2, and any other
            // mode gives 0. OnStartClick reverses this mapping.
            int iDamageToggleChoice = 0;
            if (scrGame.SettingDamageMode == scrGame.enuDamageMode.Normal) iDamageToggleChoice = 1;
            else if (scrGame.SettingDamageMode == scrGame.enuDamageMode.Rambo) iDamageToggleChoice = 2;

            objTogglesDamage = new NonGameObjects.Menu.MenuToggleButtons(SpriteManager.Camera, 0, 0, "damagemode", new string[] {"Sudden death", "Normal", "Rambo style" }, iDamageToggleChoice);

            // Maps the health mode to a toggle index: Recover gives 1, None gives 2, and anything
            // else gives 0, which shows as health pick-ups.
            int iHealthPickupChoice = 0;
            if (scrGame.SettingHealthMode == scrGame.enuHealthMode.Recover) iHealthPickupChoice = 1;
            else if (scrGame.SettingHealthMode == scrGame.enuHealthMode.None) iHealthPickupChoice = 2;

            objTogglesHealthpickup = new NonGameObjects.Menu.MenuToggleButtons(SpriteManager.Camera, 0, 0, "healthmode", new string[] {"Health pick-ups", "On kill recovery", "We ain't doctors"}, iHealthPickupChoice);


            objButtonStart = GuiManager.AddButton();
            objButtonStart.Click += OnStartClick;
            objButtonStart.RollingOn += OnBigButtonRollOn;
            objButtonStart.RollingOff += OnBigButtonRollOff;
            objButtonStart.Text = "READY FOR ACTION";

            objButtonBack = GuiManager.AddButton();
            objButtonBack.Click += OnBackClick;
            objButtonBack.RollingOn += OnBigButtonRollOn;
            objButtonBack.RollingOff += OnBigButtonRollOff;
            objButtonBack.Text = "back";

            // Must run after every element exists, because it positions all of them.
            ReOrderElements();

        }

        public override void Destroy()
        {

            TextManager.RemoveText(objTextTitle);

            objSettingbarArena.Destroy();
            objSettingbarFragLimit.Destroy();

            objTogglesDamage.Destroy();
            objTogglesHealthpickup.Destroy();

            GuiManager.RemoveWindow(objButtonStart);
            GuiManager.RemoveWindow(objButtonBack);

            GuiManager.IsUIEnabled = false;
            GuiManager.Cursor.Visible = false;

            base.Destroy();
        }

        private void ReOrderElements()
        {

            // The ratios compare the client size with the ideal menu size. For example, a client
            // twice as wide as the ideal width gives scaleRatioX 2, which puts the title at Y 600
            // and doubles its size.
            float scaleRatioX = FlatRedBallServices.ClientWidth / (float)NonGameObjects.Info.iMENUIDEALWIDTH;
            float scaleRatioY = FlatRedBallServices.ClientHeight / (float)NonGameObjects.Info.iMENUIDEALHEIGHT;

            objTextTitle.X = scaleRatioX * 0f;
            objTextTitle.Y = scaleRatioY * 300f;
            // The text is first set to pixel-perfect scale and then enlarged by the X ratio only,
            // with spacing and line distance scaled to match, so glyphs keep their proportions.
            objTextTitle.SetPixelPerfectScale(SpriteManager.Camera);
            objTextTitle.Scale *= scaleRatioX;
            objTextTitle.Spacing *= scaleRatioX;
            objTextTitle.NewLineDistance *= scaleRatioX;

            objSettingbarArena.ReOrder(0, 200, scaleRatioX, scaleRatioY);
            objSettingbarFragLimit.ReOrder(0, 110, scaleRatioX, scaleRatioY);

            objTogglesDamage.ReOrder(-100, 20, scaleRatioX, scaleRatioY);
            objTogglesHealthpickup.ReOrder(100, 20, scaleRatioX, scaleRatioY);

            // The buttons are positioned from fixed pixel values through the GUI conversion and do
            // not use the two ratios.
            objButtonStart.X = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objButtonStart.Y = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 180, true);
            objButtonStart.ScaleX = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 300, false) * 0.5f;
            objButtonStart.ScaleY = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            objButtonBack.X = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objButtonBack.Y = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 340, true);
            objButtonBack.ScaleX = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 100, false) * 0.5f;
            objButtonBack.ScaleY = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            // KeyPushed fires only on the frame the key goes down, so holding Escape triggers only
            // one screen change.
            if(InputManager.Keyboard.KeyPushed(Keys.Escape)) {
                MoveToScreen(typeof(scrMainMenu).FullName);
            }


        }

        void StartGame()
        {
            MoveToScreen(typeof(scrGame).FullName);
        }

        #region events from GUI
        private void OnStartClick(Window objWindow)
        {

            // Toggle indices map back to the enum values in the reverse of the order used in
            // Initialize.
            scrGame.iSettingFraglimit = objSettingbarFragLimit.currentChoice;

            if (objTogglesDamage.currentChoice == 0) scrGame.SettingDamageMode = scrGame.enuDamageMode.SuddenDeath;
            else if (objTogglesDamage.currentChoice == 2) scrGame.SettingDamageMode = scrGame.enuDamageMode.Rambo;
            else scrGame.SettingDamageMode = scrGame.enuDamageMode.Normal;

            if (objTogglesHealthpickup.currentChoice == 0) scrGame.SettingHealthMode = scrGame.enuHealthMode.Healthpacks;
            else if (objTogglesHealthpickup.currentChoice == 1) scrGame.SettingHealthMode = scrGame.enuHealthMode.Recover;
            else scrGame.SettingHealthMode = scrGame.enuHealthMode.None;

            // The level is always set to the single Killbase file, matching the arena bar.
            NonGameObjects.Info.strLevelToLoad = "lvlKillbase.xml";


            // The setting bars are hidden while the guide popup is open. StartGame is handed to
            // the popup, so the move to the game screen happens only when the popup is destroyed.
            if (!NonGameObjects.Info.bWasGuideShown)
            {
                objSettingbarArena.SetState(NonGameObjects.Menu.MenuSettingBar.enuSettingBarState.Hide);
                objSettingbarFragLimit.SetState(NonGameObjects.Menu.MenuSettingBar.enuSettingBarState.Hide);

                ScrPopupExpertGuide objPopup = (ScrPopupExpertGuide)LoadPopup(typeof(ScrPopupExpertGuide).FullName, false);
                objPopup.SetCallOnDestroy(StartGame);

            }
            else
            {
                StartGame();
            }
        }

        private void OnBackClick(Window objWindow)
        {
            MoveToScreen(typeof(scrMainMenu).FullName);
        }

        void OnBigButtonRollOn(Window objWindow)
        {
            // Both large buttons share these handlers, so rolling over either one dims it to 0.6
            // alpha and leaving restores full opacity.
            objWindow.Alpha = 0.6f;
        }

        void OnBigButtonRollOff(Window objWindow) {
            objWindow.Alpha = 1;
        }
        #endregion

    }
}
