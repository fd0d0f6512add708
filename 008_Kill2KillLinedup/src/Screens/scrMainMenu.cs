/*
 * Builds the main menu screen: a logo, four navigation buttons, a two-player table of key-binding
 * buttons, credit and version text, and a message line that fades between rotating hints.
 * Initialize creates every element and then calls ReOrderElements, which places and sizes them
 * from the current client size relative to the menu's ideal size; ApplyResolution calls it again
 * after a resolution change. Activity and SwitchToNewMessage share the message text's Alpha and
 * AlphaRate as a small fade state machine, and a timer callback into UpdateMessage advances the
 * hint. Clicks open popups that report back through the ApplyResolution and BindKey callbacks, and
 * Destroy removes everything Initialize added.
 */
using System;
using Microsoft.Xna.Framework;
using Kill2Kill_Linedup.NonGameObjects;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using FRBInput = FlatRedBall.Input;

namespace Kill2Kill_Linedup.Screens
{
    class scrMainMenu : Screen
    {
        //ME - CONSTANTS AND ENUMS
        private const float fKeybinderAlpha = 0.5f;


        //ME - VARIABLES
        private string[] arrMessages;
        /// <summary>
        /// Index into arrMessages of the hint now shown; Initialize sets it to -1 so the first
        /// UpdateMessage lands on 0.
        /// </summary>
        private int iCurrentMessage;
        /// <summary>
        /// Text waiting to be shown; it is copied to the message Text only once a fade-out has
        /// reached zero alpha.
        /// </summary>
        private string strMessage = "";
        /// <summary>
        /// Interval handed to the timer controller; each firing calls UpdateMessage and starts the
        /// next hint.
        /// </summary>
        private float fTimeForMessage = 7.0f;

        /// <summary>
        /// Created once by the first UpdateMessage call and unsubscribed in Destroy.
        /// </summary>
        private NonGameObjects.TimerController.classTimer objMessageTimer;


        //ME - GRAPHICS
        //ME - Sprites
        private FlatRedBall.Sprite objSpriteLogo;
        //ME - GUI
        private FlatRedBall.Gui.Button objButtonStartgame;
        private FlatRedBall.Gui.Button objButtonExpertGuide;
        private FlatRedBall.Gui.Button objButtonScreenoptions;
        private FlatRedBall.Gui.Button objButtonQuit;

        /// <summary>
        /// Indexed [keyID, player - 1]: 7 key rows for each of 2 players, filled by Initialize.
        /// </summary>
        private FlatRedBall.Gui.Button[,] arrButtonsKeybinder;
        //ME - Texts
        private FlatRedBall.Graphics.Text objTextMessage;
        /// <summary>
        /// Labels for the key rows, using the same [keyID, player - 1] indexing as
        /// arrButtonsKeybinder.
        /// </summary>
        private FlatRedBall.Graphics.Text[,] arrTextsKeybinder;

        private FlatRedBall.Graphics.Text objTextPlayer1;
        private FlatRedBall.Graphics.Text objTextPlayer2;
        private FlatRedBall.Graphics.Text objTextCredits;
        private FlatRedBall.Graphics.Text objTextVersion;


        //ME - CONSTRUCTOR AND DESTRUCTOR

        public scrMainMenu()
            : base("ScreenMainMenu")
        {
        }


        //ME - VOIDS

        public override void Initialize()
        {
            base.Initialize();
            
            //ME - SETUP CAMERA
            Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);
            // The orthogonal view is exactly as wide and high as the client area in pixels, so one
            // world unit covers one screen pixel at this size.
            SpriteManager.Camera.DestinationRectangle = new Rectangle(0, 0, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight);
            SpriteManager.Camera.Orthogonal = true;
            SpriteManager.Camera.OrthogonalWidth = FlatRedBallServices.ClientWidth;
            SpriteManager.Camera.OrthogonalHeight = FlatRedBallServices.ClientHeight;
            SpriteManager.Camera.UsePixelCoordinates(false);

            //ME - GUI
            GuiManager.IsUIEnabled = true;
            GuiManager.Cursor.Visible = true;
            GuiManager.ShowingCursorTextBox = false;

             //ME - SETUP SPRITES

            objSpriteLogo = SpriteManager.AddManualSprite(Info.objContent.texMenuK2KLogo);

            //ME - SETUP GUI

             //ME - Buttons
            //StartGame
            objButtonStartgame = GuiManager.AddButton();
            objButtonStartgame.Click += OnStartgameClick;
            objButtonStartgame.RollingOn += OnMainbuttonRollOn;
            objButtonStartgame.RollingOff += OnMainbuttonRollOff;
            objButtonStartgame.Text = "START GAME";

            //Expert guide
            objButtonExpertGuide = GuiManager.AddButton();
            objButtonExpertGuide.Click += OnExpertGuideClick;
            objButtonExpertGuide.RollingOn += OnMainbuttonRollOn;
            objButtonExpertGuide.RollingOff += OnMainbuttonRollOff;
            objButtonExpertGuide.Text = "EXPERT GUIDE";

            //Screenoptions
            objButtonScreenoptions = GuiManager.AddButton();
            objButtonScreenoptions.Click += OnScreenoptionsClick;
            objButtonScreenoptions.RollingOn += OnMainbuttonRollOn;
            objButtonScreenoptions.RollingOff += OnMainbuttonRollOff;
            objButtonScreenoptions.Text = "SCREEN OPTIONS";
        
            //Quit
            objButtonQuit = GuiManager.AddButton();
            objButtonQuit.Click += OnQuitClick;
            objButtonQuit.RollingOn += OnMainbuttonRollOn;
            objButtonQuit.RollingOff += OnMainbuttonRollOff;
            objButtonQuit.Text = "QUIT";
            

            //ME - Texts
            objTextMessage = new Text();
            //ME - Apply properties to text
            objTextMessage.Font = Info.objContent.fntMenu1_32;
            objTextMessage.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            objTextMessage.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;
            //ME - Add text to TextManager
            TextManager.AddText(objTextMessage);

            // Keybinding stuff
            arrTextsKeybinder = new Text[7,2];
            arrButtonsKeybinder = new Button[7,2];
            // The outer loop runs over players and the inner loop over the 7 key IDs, so both
            // arrays are filled column by column.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 7; i++)
                {
                    Text objCurrentText = new Text();
                    objCurrentText.Font = Info.objContent.fntMenu1_26;
                    objCurrentText.Red = objCurrentText.Green = objCurrentText.Blue = 0.2f;
                    objCurrentText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Right;
                    objCurrentText.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;
                    // Each player's column gets the same row labels; only the button texts differ
                    // per player.
                    objCurrentText.DisplayText = Info.KeyIDToString(i);
                    TextManager.AddText(objCurrentText);
                    arrTextsKeybinder[i,j] = objCurrentText;

                    Button objCurrentButton = GuiManager.AddButton();
                    // The name packs the 1-based player number and the key ID as two-digit fields,
                    // e.g. player 2, key 3 gives "0203"; OnKeybinderClick reads them back by
                    // position, so both fields must stay exactly two digits.
                    objCurrentButton.Name = (j + 1).ToString("00") + i.ToString("00");
                    objCurrentButton.Click += OnKeybinderClick;
                    objCurrentButton.RollingOn += OnKeybinderRollOn;
                    objCurrentButton.RollingOff += OnKeybinderRollOff;
                    // The player number passed here is 1-based while the array column j is
                    // 0-based.
                    objCurrentButton.Text = Info.GetKeyWithKeyID(i,j+1).ToString();
                    // Keybinder buttons rest half transparent; the roll handlers raise them to
                    // full alpha while hovered and drop them back to this value.
                    objCurrentButton.Alpha = fKeybinderAlpha;
                    arrButtonsKeybinder[i,j] = objCurrentButton;
                }
            }

            objTextPlayer1 = new Text();
            objTextPlayer1.Font = Info.objContent.fntMenu1_26;
            objTextPlayer1.Red = 0.4f;
            objTextPlayer1.Green = 0.0f;
            objTextPlayer1.Blue = 0.0f;
            objTextPlayer1.ColorOperation = ColorOperation.ColorTextureAlpha;
            objTextPlayer1.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            objTextPlayer1.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;
            objTextPlayer1.DisplayText = "PLAYER 1";
            TextManager.AddText(objTextPlayer1);

            objTextPlayer2 = new Text();
            objTextPlayer2.Font = Info.objContent.fntMenu1_26;
            objTextPlayer2.Red = 0.0f;
            objTextPlayer2.Green = 0.4f;
            objTextPlayer2.Blue = 0.0f;
            objTextPlayer2.ColorOperation = ColorOperation.ColorTextureAlpha;
            objTextPlayer2.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            objTextPlayer2.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;
            objTextPlayer2.DisplayText = "PLAYER 2";
            TextManager.AddText(objTextPlayer2);
            
            objTextCredits = new Text();
            objTextCredits.Font = Info.objContent.fntMenu1_26;
            objTextCredits.Red = objTextCredits.Blue = objTextCredits.Green = 0.2f;
            objTextCredits.ColorOperation = ColorOperation.ColorTextureAlpha;
            objTextCredits.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            objTextCredits.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Center;
            objTextCredits.DisplayText = "a game by ALEX MORGAN\n\ngraphics\nSAM MORGAN\n\nsoundfx\nSFX BIBLE\nBLASTWAVE FX\nSOUNDUSER42\nBIG ROOM SOUND\nPAT TAYLOR\nJAMIE FORD\n\nthanks to\nROBIN DALE\n\nspecial thanks to\nCHRIS FIELD\nfor the FlatRedBall engine\nand his excellent support";
            TextManager.AddText(objTextCredits);

            objTextVersion = new Text();
            objTextVersion.Font = Info.objContent.fntMenu1_26;
            objTextVersion.Red = objTextVersion.Blue = objTextVersion.Green = 0.15f;
            objTextVersion.ColorOperation = ColorOperation.ColorTextureAlpha;
            objTextVersion.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            objTextVersion.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Center;
            objTextVersion.DisplayText = "gameplaydemo v1.01\n\nwww.gamestudio.example";
            TextManager.AddText(objTextVersion);

            // Order up all elements
            ReOrderElements();

            arrMessages = new string[7];
            arrMessages[0] = "hello and welcome to the Kill2Kill Gameplay Demo";
            arrMessages[1] = "play this game with TWO KEYBOARDS\na single keyboard will ignore input";
            arrMessages[2] = "hold down escape and the game will quit immediately\nproviding you a comfortable play at work";
            arrMessages[3] = "looking at the other's screen is perfectly legal";
            arrMessages[4] = "don't hunt  \n  be hunted";
            arrMessages[5] = "your comments about this work-in-progress are very welcome\nplease post them at www.gamestudio.example";
            // The empty entry makes the cycle show a blank line for one interval before the first
            // hint returns.
            arrMessages[6] = "";

            // UpdateMessage increments before indexing, so starting at -1 makes the first hint
            // index 0; this call also creates the message timer.
            iCurrentMessage = -1;
            UpdateMessage();
        }

        private void ReOrderElements()
        {
            // Layout numbers below are in ideal-menu pixels and get scaled by these factors; e.g.
            // a client width of twice the ideal width gives fScaleX = 2 and doubles every X
            // offset.
            float fScaleX = FlatRedBallServices.ClientWidth / (float)Info.iMENUIDEALWIDTH;
            float fScaleY = FlatRedBallServices.ClientHeight / (float)Info.iMENUIDEALHEIGHT;

            // Logo
            objSpriteLogo.X = 13 * fScaleX;
            objSpriteLogo.Y = 230 * fScaleY;
            // Scale is a half-extent, so texture pixels divided by pixels-per-unit times 0.5 draws
            // the logo at its texture size, then stretched by the client-to-ideal factor.
            objSpriteLogo.ScaleX = (objSpriteLogo.Texture.Width / SpriteManager.Camera.PixelsPerUnitAt(objSpriteLogo.Z)) * 0.5f * fScaleX;
            objSpriteLogo.ScaleY = (objSpriteLogo.Texture.Height / SpriteManager.Camera.PixelsPerUnitAt(objSpriteLogo.Z)) * 0.5f * fScaleY;
            // A manual sprite is not updated by the engine each frame, so the new position and
            // scale are pushed through by hand.
            FlatRedBall.SpriteManager.ManualUpdate(objSpriteLogo);

            //ME - Buttons
            objButtonStartgame.X = Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objButtonStartgame.Y = Info.PixelYToGuiY(SpriteManager.Camera, -30, true);
            // The 160 by 40 pixel size is halved because button ScaleX and ScaleY are
            // half-extents.
            objButtonStartgame.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 160, false) * 0.5f;
            objButtonStartgame.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            objButtonExpertGuide.X = Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            // The four main buttons share X and width and are spaced 70 pixels apart in Y.
            objButtonExpertGuide.Y = Info.PixelYToGuiY(SpriteManager.Camera, 40, true);
            objButtonExpertGuide.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 160, false) * 0.5f;
            objButtonExpertGuide.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            objButtonScreenoptions.X = Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objButtonScreenoptions.Y = Info.PixelYToGuiY(SpriteManager.Camera, 110, true);
            objButtonScreenoptions.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 160, false) * 0.5f;
            objButtonScreenoptions.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            objButtonQuit.X = Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objButtonQuit.Y = Info.PixelYToGuiY(SpriteManager.Camera, 180, true);
            objButtonQuit.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 160, false) * 0.5f;
            objButtonQuit.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 40, false) * 0.5f;

            // Text
            objTextMessage.X = 0 * fScaleX;
            objTextMessage.Y = -365 * fScaleY;
            // SetPixelPerfectScale resets the text size before multiplying, so repeated
            // ReOrderElements calls replace the scaling rather than compounding it.
            objTextMessage.SetPixelPerfectScale(SpriteManager.Camera);
            // Scale, spacing and line distance are all multiplied by the X factor only, which
            // keeps the glyph proportions when the aspect ratio differs from the ideal one.
            objTextMessage.Scale *= fScaleX;
            objTextMessage.Spacing *= fScaleX;
            objTextMessage.NewLineDistance *= fScaleX;

            // Keybinder stuff
            const int iCellLength = 22;
            //ME - Texts
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 7; i++)
                {
                    Text objCurrentText = arrTextsKeybinder[i,j];
                    objCurrentText.X = -360 * fScaleX;
                    // Rows step 22 pixels per key and the second player's block gets an extra
                    // 55-pixel gap; e.g. player 1 key 0 gives 50, player 2 key 0 gives 50 - 7*22 -
                    // 55 = -159, both times fScaleY.
                    objCurrentText.Y = (50 - (j*7+i)*iCellLength - j*55) * fScaleY;
                    objCurrentText.SetPixelPerfectScale(SpriteManager.Camera);
                    objCurrentText.Scale *= fScaleX;
                    objCurrentText.Spacing *= fScaleX;
                    objCurrentText.NewLineDistance *= fScaleX;
                    
                    Button objCurrentButton = arrButtonsKeybinder[i,j];
                    objCurrentButton.X = Info.PixelXToGuiX(SpriteManager.Camera, -290, true);
                    // The same row offset enters here with the opposite sign from the text Y
                    // because the button goes through the GUI pixel conversion; e.g. player 2 key
                    // 0 gives -62 + 154 + 55 = 147.
                    objCurrentButton.Y = Info.PixelYToGuiY(SpriteManager.Camera, -62 + (j*7+i)*iCellLength + j*55, true);
                    // Buttons are 120 by 18 pixels, again halved into half-extents.
                    objCurrentButton.ScaleX = Info.PixelXToGuiX(SpriteManager.Camera, 120, false) * 0.5f;
                    objCurrentButton.ScaleY = Info.PixelYToGuiY(SpriteManager.Camera, 18, false) * 0.5f;
                }
            }

            //ME - Player headertexts
            objTextPlayer1.X = -370 * fScaleX;
            // The two player headers sit above their key blocks: 75 is above the first row at 50,
            // and -135 is above the second block's first row at -159.
            objTextPlayer1.Y = 75 * fScaleY;
            objTextPlayer1.SetPixelPerfectScale(SpriteManager.Camera);
            objTextPlayer1.Scale *= fScaleX;
            objTextPlayer1.Spacing *= fScaleX;
            objTextPlayer1.NewLineDistance *= fScaleX;

            objTextPlayer2.X = -370 * fScaleX;
            objTextPlayer2.Y = -135 * fScaleY;
            objTextPlayer2.SetPixelPerfectScale(SpriteManager.Camera);
            objTextPlayer2.Scale *= fScaleX;
            objTextPlayer2.Spacing *= fScaleX;
            objTextPlayer2.NewLineDistance *= fScaleX;

            objTextCredits.X = 370 * fScaleX;
            objTextCredits.Y = -100 * fScaleY;
            objTextCredits.SetPixelPerfectScale(SpriteManager.Camera);
            objTextCredits.Scale *= fScaleX;
            objTextCredits.Spacing *= fScaleX;
            objTextCredits.NewLineDistance *= fScaleX;


            objTextVersion.X = 400 * fScaleX;
            objTextVersion.Y = 340 * fScaleY;
            objTextVersion.SetPixelPerfectScale(SpriteManager.Camera);
            objTextVersion.Scale *= fScaleX;
            objTextVersion.Spacing *= fScaleX;
            objTextVersion.NewLineDistance *= fScaleX;
        }


        public override void Destroy()
        {
            //ME - End timer
            NonGameObjects.Info.objTimerController.UnsubscribeTimer(objMessageTimer);

            //ME - Gui Manager:
            GuiManager.RemoveWindow(objButtonStartgame);
            GuiManager.RemoveWindow(objButtonExpertGuide);
            GuiManager.RemoveWindow(objButtonScreenoptions);
            GuiManager.RemoveWindow(objButtonQuit);
            for (int j = 0; j < 2; j++)
            {
                // The row count comes from the array, while the player count stays fixed at 2 as
                // in Initialize.
                for (int i = 0; i < arrTextsKeybinder.GetLength(0); i++)
                {
                    TextManager.RemoveText(arrTextsKeybinder[i,j]);
                    GuiManager.RemoveWindow(arrButtonsKeybinder[i,j]);
                }
            }

            // Disable UI
            GuiManager.IsUIEnabled = false;
            // Initialize enabled the UI and showed the cursor; both are switched off here before
            // the next screen takes over.
            GuiManager.Cursor.Visible = false;

            // Texts
            TextManager.RemoveText(objTextMessage);
            TextManager.RemoveText(objTextPlayer1);
            TextManager.RemoveText(objTextPlayer2);
            TextManager.RemoveText(objTextCredits);
            TextManager.RemoveText(objTextVersion);

            // Sprites
            SpriteManager.RemoveSprite(objSpriteLogo);

            base.Destroy();
        }


        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            //ME - Replacing pieces of the message for a new message when the time for the new message has arrived
            if (objTextMessage.AlphaRate != 0)
            {
                // End of a fade-out: at zero alpha SwitchToNewMessage takes its else branch, which
                // swaps the text and starts the fade-in.
                if (objTextMessage.AlphaRate < 0 && objTextMessage.Alpha <= 0)
                {
                    objTextMessage.Alpha = 0;
                    objTextMessage.AlphaRate = 0;
                    SwitchToNewMessage();
                }
                else if (objTextMessage.AlphaRate > 0 && objTextMessage.Alpha >= 1)
                {
                    // End of a fade-in: the hint stays fully opaque until the timer calls
                    // UpdateMessage again.
                    objTextMessage.Alpha = 1;
                    objTextMessage.AlphaRate = 0;
                }
            }
        }


        private void SwitchToNewMessage()
        {
            // At 0.8 alpha per second a full fade-out or fade-in takes 1.25 seconds, well within
            // the message interval.
            float fSwitchingSpeed = 0.8f;
            // Only a fully opaque text fades out first; at any other alpha, for example when the
            // timer fires mid-fade-in, the text is swapped at once and fading in continues from
            // where it is.
            if (objTextMessage.Alpha == 1)
            {
                objTextMessage.AlphaRate = -fSwitchingSpeed;
            }
            else
            {
                objTextMessage.DisplayText = strMessage;
                objTextMessage.AlphaRate = fSwitchingSpeed;
            }
        }


        //ME - Cycle through the messages
        private void UpdateMessage()
        {
            ++iCurrentMessage;
            // Wraps after the last entry, so with 7 messages the index runs 0..6 and then back to
            // 0.
            if (iCurrentMessage > arrMessages.Length - 1)
            {
                iCurrentMessage = 0;
            }

            strMessage = arrMessages[iCurrentMessage];
            SwitchToNewMessage();

            // Later calls come from the timer itself, so the null check keeps a second timer from
            // being subscribed.
            if (objMessageTimer == null)
            {
                objMessageTimer = Info.objTimerController.SubscribeTimer(UpdateMessage, fTimeForMessage, true);
            }
        }


        //ME - Catch Method when clicked on startgame
        private void OnStartgameClick(FlatRedBall.Gui.Window objWindow)
        {
            // Leaves this screen for the game menu; Destroy then removes this menu's elements.
            MoveToScreen(typeof(scrGameMenu).FullName);
        }

        //ME - Catch Method when clicked on expert guide
        private void OnExpertGuideClick(FlatRedBall.Gui.Window objWindow)
        {
            // The guide opens as a popup above this screen, which stays alive underneath.
            LoadPopup(typeof(ScrPopupExpertGuide).FullName, false);
        }
        
        //ME - Catch Method when clicked on screen options
        private void OnScreenoptionsClick(FlatRedBall.Gui.Window objWindow)
        {
            ScrPopupScreenOptions objPopup = (ScrPopupScreenOptions)LoadPopup(typeof(ScrPopupScreenOptions).FullName, false);
            // The popup gets ApplyResolution as its callback and calls back with the chosen width,
            // height and fullscreen flag.
            objPopup.SetUpScreenOptions(ApplyResolution);
        }

        //ME - Catch Method when clicked on quit
        private void OnQuitClick(FlatRedBall.Gui.Window objWindow)
        {
            Info.objGame1.GameExit();
        }

        //ME - Catch Method when clicked on a keybinder button
        private void OnKeybinderClick(FlatRedBall.Gui.Window objWindow)
        {
            ScrPopupKeybinder objPopup = (ScrPopupKeybinder)LoadPopup(typeof(ScrPopupKeybinder).FullName, false);
            // Recovers player number and key ID from the two-digit fields of the button name set
            // in Initialize; e.g. "0203" gives player 2, key 3, which BindKey later receives back.
            objPopup.SetUpKeybinder(int.Parse(objWindow.Name.Substring(0,2)), int.Parse(objWindow.Name.Substring(2,2)), BindKey);
        }

        private void ApplyResolution(int iResWidth, int iResHeight, bool bFullscreen)
        {
            // Store fallback values
            int iBackupWidth = Info.iInitialResolutionWidth;
            // The fallback is the initial resolution together with the previous fullscreen flag,
            // not the resolution in effect before this call.
            int iBackupHeight = Info.iInitialResolutionHeight;
            bool bBackupFullscreen = Info.bSettingFullScreen;

            // Set new values
            Info.iSettingResolutionWidth = iResWidth;
            Info.iSettingResolutionHeight = iResHeight;
            Info.bSettingFullScreen = bFullscreen;

            try
            {
                // If applying the new settings throws, the stored settings are rolled back and the
                // fallback is applied instead; a second failure is not caught.
                SetResolution(Info.iSettingResolutionWidth, Info.iSettingResolutionHeight, Info.bSettingFullScreen);

            }

            catch (Exception)
            {
                Info.iSettingResolutionWidth = iBackupWidth;
                Info.iSettingResolutionHeight = iBackupHeight;
                Info.bSettingFullScreen = bBackupFullscreen;

                SetResolution(Info.iSettingResolutionWidth, Info.iSettingResolutionHeight, Info.bSettingFullScreen);
            }

            // Fix camera
            SpriteManager.Camera.DestinationRectangle = new Rectangle(0, 0, Info.iSettingResolutionWidth, Info.iSettingResolutionHeight);
            SpriteManager.Camera.OrthogonalWidth = Info.iSettingResolutionWidth;
            SpriteManager.Camera.OrthogonalHeight = Info.iSettingResolutionHeight;

            // Repair text sizes
            GuiManager.RefreshTextSize();

            // Readjust all elements
            ReOrderElements();
        }


        /// <summary>
        /// Called by the keybinder popup; iPlayerNumber is 1-based, so it is shifted down by one to
        /// pick the button column.
        /// </summary>
        private void BindKey(int iKeyID, int iPlayerNumber, Keys keyToSet)
        {
            NonGameObjects.Info.SetKeyWithKeyID(keyToSet, iKeyID, iPlayerNumber);
            // The label is read back from Info after storing, so the button shows whatever binding
            // Info actually kept.
            arrButtonsKeybinder[iKeyID,iPlayerNumber-1].Text = NonGameObjects.Info.GetKeyWithKeyID(iKeyID, iPlayerNumber).ToString();
        }


        private void SetResolution(int iResWidth, int iResHeight, bool bFullscreen)
        {
            // Choosing exactly the initial resolution always switches to fullscreen, whatever flag
            // was passed.
            if (iResWidth == Info.iInitialResolutionWidth && iResHeight == Info.iInitialResolutionHeight)
            {
                bFullscreen = true;
            }

            if (bFullscreen)
            {
                FlatRedBallServices.GraphicsOptions.SetFullScreen(iResWidth, iResHeight);
            }

            else
            {
                FlatRedBallServices.GraphicsOptions.SetResolution(iResWidth, iResHeight);
                // Windowed mode sets the resolution first and then clears fullscreen explicitly.
                FlatRedBallServices.GraphicsOptions.IsFullScreen = false;
            }

            // This runs after both branches, so the window is borderless in fullscreen and
            // windowed mode alike.
            FlatRedBallServices.Game.Window.IsBorderless = true;
        }


        //ME - Rolling on and off

        private void OnMainbuttonRollOn(FlatRedBall.Gui.Window objWindow)
        {
            // Main buttons dim while hovered and go back to full opacity on roll-off, the opposite
            // of the keybinder buttons.
            objWindow.Alpha = 0.6f;
        }

        private void OnMainbuttonRollOff(FlatRedBall.Gui.Window objWindow)
        {
            objWindow.Alpha = 1.0f;
        }

        private void OnKeybinderRollOn(FlatRedBall.Gui.Window objWindow)
        {
            // Keybinder buttons brighten from their resting half alpha while hovered.
            objWindow.Alpha = 1.0f;
        }

        private void OnKeybinderRollOff(FlatRedBall.Gui.Window objWindow)
        {
            objWindow.Alpha = fKeybinderAlpha;
        }
    }
}
