/*
 * Plays the opening logo: the camera is reset to an orthogonal pixel view, the logo starts
 * transparent, fades in from half a second in, holds, fades out and then moves to the main menu.
 * Timers on the shared TimerController drive the steps, and Activity watches alpha and AlphaRate
 * to notice when a fade has finished. A key press skips ahead by starting the fade-out, either
 * after one second or at once.
 */
using System.Linq;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Bloom;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.GameObjects;

namespace Kill2Kill_Linedup.Screens
{
    class scrSplashFRB : Screen
    {
        private Sprite objSpriteLogo;
        /// <summary>
        /// Set by EndScreen so the fade-out starts only once, even if timers and key presses call
        /// it again.
        /// </summary>
        private bool bIsEnding;


        public scrSplashFRB()
            : base("ScreenSplashFRB")
        {
        }
        public override void Initialize()
        {
            base.Initialize();
            this.bIsEnding = false;

            //setting original camera because if you go from editor it won't work
            Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);
            SpriteManager.Camera.BackgroundColor = Microsoft.Xna.Framework.Color.Black;
            SpriteManager.Camera.FieldOfView = Info.objGame1.OriginalCamFieldOfView;

            //making it an orthogonal for the background and the menu
            SpriteManager.Camera.Orthogonal = true;
            SpriteManager.Camera.OrthogonalWidth = FlatRedBallServices.ClientWidth;
            SpriteManager.Camera.OrthogonalHeight = FlatRedBallServices.ClientHeight;
            SpriteManager.Camera.DestinationRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight);
            SpriteManager.Camera.UsePixelCoordinates(false);
            
            //turning off things that could interfere
            GuiManager.IsUIEnabled = false;
            GuiManager.Cursor.Visible = false;

            //adding menu sprites
            this.objSpriteLogo = SpriteManager.AddSprite(Info.objContent.texTitleFRB);
            this.objSpriteLogo.Alpha = 0f;

            Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.StartFading), 0.5d , false);

            //reordering elements and view
            this.ReOrderElements();
        }
        public override void Destroy()
        {
            SpriteManager.RemoveSprite(this.objSpriteLogo);
            Info.objTimerController.Reset();

            base.Destroy();
        }
        private void ReOrderElements()
        {
            //resizing the sprites because they're autoresized on first resolution
            this.objSpriteLogo.ScaleX = this.objSpriteLogo.Texture.Width / SpriteManager.Camera.PixelsPerUnitAt(this.objSpriteLogo.Z) * 0.5f;
            this.objSpriteLogo.ScaleY = this.objSpriteLogo.Texture.Height / SpriteManager.Camera.PixelsPerUnitAt(this.objSpriteLogo.Z) * 0.5f;
        }
        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            Microsoft.Xna.Framework.Input.Keys[] arrKeys = Microsoft.Xna.Framework.Input.Keyboard.GetState().GetPressedKeys();
            if (arrKeys.Length > 0)
            {
                for (int i = 0; i < arrKeys.Length; i++)
                {
                    if (arrKeys[i] != Microsoft.Xna.Framework.Input.Keys.None)
                    {
                        // A key pressed while the logo is still faint waits a second before fading
                        // out; otherwise the fade-out starts now.
                        if (this.objSpriteLogo.Alpha < 0.3f)
                        {
                            Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.EndScreen), 1, false);
                            break;
                        }
                        else
                        {
                            EndScreen();
                            break;
                        }
                    }
                }
            }

            // The fade-in has finished: alpha is clamped to 1, the fade stops, and the fade-out is
            // scheduled two seconds later.
            if (this.objSpriteLogo.Alpha >= 1f && this.objSpriteLogo.AlphaRate > 0)
            {
                this.objSpriteLogo.Alpha = 1f;
                this.objSpriteLogo.AlphaRate = 0;
                Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.EndScreen), 2, false);
            }

            // Only a negative rate counts, so the transparent logo before the fade-in does not
            // leave the screen early.
            if (this.objSpriteLogo.Alpha <= 0f && this.objSpriteLogo.AlphaRate < 0)
            {
                this.MoveToScreen(typeof(scrMainMenu).FullName);
            }



        }

        private void StartFading()
        {
            // At this rate the fade-in from 0 to 1 takes two seconds.
            this.objSpriteLogo.AlphaRate = 0.5f;
        }
        private void EndScreen()
        {
            if (!this.bIsEnding)
            {
                this.bIsEnding = true;
                this.objSpriteLogo.AlphaRate = -1f;
            }
        }
    }
}
