/*
 * Shows a small popup that asks one player to press a key, then reports the first pressed key
 * through a callback. Initialize builds the window and its text, and SetUpKeybinder must be called
 * afterwards to store the callback and arm the key scan. Each Activity frame checks for Escape
 * first and then, once armed, scans the pressed keys. The screen finishes when a key is found, one
 * frame after Escape, or when the window's visibility changes, and Destroy removes the window.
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

namespace Kill2Kill_Linedup.Screens
{
    class ScrPopupKeybinder : Screen
    {

        /// <summary>
        /// Receives the same key ID and player number given to SetUpKeybinder, together with the
        /// key that was found.
        /// </summary>
        public delegate void KeyFound(int iKeyID, int iPlayerNumber, Keys key);

        Window objMainWindow;

        TextDisplay objText;

        int iKeyID;
        int iPlayerNumber;

        KeyFound delOnKeyFound;

        /// <summary>
        /// Stays false until SetUpKeybinder runs, so keys are not scanned and the null callback is
        /// never invoked before setup.
        /// </summary>
        bool bActivated;

        /// <summary>
        /// Set by Escape so that the screen finishes on the following frame instead of the current
        /// one.
        /// </summary>
        bool bDestroyNextFrame;

        public ScrPopupKeybinder()
            : base("scrPopupKeybinder")
        {
        }

        public override void Initialize()
        {

            base.Initialize();

            objMainWindow = new Window(GuiManager.Cursor);
            objMainWindow.X = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 0, true);
            objMainWindow.Y = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 0, true);
            // Scale is half the size, so halving the converted 230-by-100 pixel size gives a
            // 230-by-100 pixel window.
            objMainWindow.ScaleX = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 230, false) * 0.5f;
            objMainWindow.ScaleY = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 100, false) * 0.5f;
            // Closing or hiding the window ends the popup through OnWindowVisibleChange.
            objMainWindow.VisibleChange += OnWindowVisibleChange;
            GuiManager.AddPerishableWindow(objMainWindow);

            objText = new TextDisplay(GuiManager.Cursor);
            objMainWindow.AddWindow(objText);

            // The text is placed 5 by 15 pixels inside the window and sized to 200 by 20 pixels,
            // with the same halving for scale.
            objText.X = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 5, false);
            objText.Y = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 15, false);
            objText.ScaleX = NonGameObjects.Info.PixelXToGuiX(SpriteManager.Camera, 200, false) * 0.5f;
            objText.ScaleY = NonGameObjects.Info.PixelYToGuiY(SpriteManager.Camera, 20, false) * 0.5f;

        }

        public void SetUpKeybinder(int iPlayerNumber, int iKeyID, KeyFound delFunctionToCall)
        {
            delOnKeyFound = delFunctionToCall;
            this.iKeyID = iKeyID;
            this.iPlayerNumber = iPlayerNumber;

            // The message spans several lines, and the key's display name comes from
            // KeyIDToString.
            objText.Text = "Player " + iPlayerNumber + ", press key for\n[ " + NonGameObjects.Info.KeyIDToString(iKeyID) + " ]\n\n(or hit escape to cancel)";

            bActivated = true;

        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            if (bDestroyNextFrame) {
                IsActivityFinished = true;
                return;
            }

            // This check runs before the key scan, so Escape is never passed to the callback as a
            // binding.
            if (InputManager.Keyboard.KeyDown(Keys.Escape)) {
                
                bDestroyNextFrame = true;
                return;

            }

            if (bActivated)
            {

                // Any key that is held on this frame counts, not only keys newly pushed.
                Keys[] keys = InputManager.Keyboard.GetState().GetPressedKeys();
                if (keys.Length > 0)
                {
                    for (int i = 0; i < keys.Length; i++)
                    {
                        // Only the first key in the array that is not None is reported, and the
                        // return ensures the callback runs only once.
                        if (keys[i] != Keys.None)
                        {
                            delOnKeyFound(this.iKeyID, this.iPlayerNumber, keys[i]);
                            IsActivityFinished = true;                            
                            return;
                        }
                    }
                }

            }


        }


        public override void Destroy()
        {           
            GuiManager.RemoveWindow(objMainWindow);
            base.Destroy();
        }


        #region events from GUI
        void OnWindowVisibleChange(Window objWindow)
        {

            IsActivityFinished = true;

        }
        #endregion			

    }
}
