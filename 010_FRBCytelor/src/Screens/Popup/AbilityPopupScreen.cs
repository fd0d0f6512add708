/*
 * Draws a popup over the current view: a dark translucent image and a box, both centred on the
 * camera position at the time they are created. Either A/Start or B/Back closes the popup by
 * destroying the screen and then calling UnpauseEngine.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FRBCytelor.Entities;
using FRBCytelor.Objects;
using FRBCytelor.Sprites;


namespace FRBCytelor.Screens.Popup
{
	public class AbilityPopupScreen : Screen
	{
        public AbilityPopupScreen()
            : base("AbilityPopupScreen")
		{
		}

        public override void Initialize()
		{
            CreateBackground();
            CreateMenu();
			
			base.Initialize();
		}
		public override void Activity(bool firstTimeCalled)
        {
            HandlePauseInput();

			base.Activity(firstTimeCalled);
		}
		public override void Destroy()
		{
            // Marks the activity finished before the base cleanup, so the screen reports itself
            // done however Destroy is reached.
            IsActivityFinished = true;
			base.Destroy();
		}
        
        public void CreateBackground()
        {
            // Placing the images at the camera rather than the origin keeps the popup on screen
            // wherever the camera has scrolled.
            Sprite blackimage = SpriteHelper.SpriteFactory(@"Content/Image/Menu/black_transparent",
                                                           SpriteManager.Camera.X, SpriteManager.Camera.Y, false);
            mSprites.Add(blackimage);
            Sprite image = SpriteHelper.SpriteFactory(@"Content/Image/Menu/white_transparent_box_800px",
                                                           SpriteManager.Camera.X, SpriteManager.Camera.Y, false);
            mSprites.Add(image);
            
        }
        private void CreateMenu()
        {
        }

        private void HandlePauseInput()
        {
            Xbox360GamePad gamePad = InputManager.Xbox360GamePads[0];

            // Both button groups do the same thing: any confirm or cancel press closes the popup.
            if (gamePad.ButtonPushed(Xbox360GamePad.Button.A) || gamePad.ButtonPushed(Xbox360GamePad.Button.Start))
            {
                CloseMenu();
            }

            if (gamePad.ButtonPushed(Xbox360GamePad.Button.B) || gamePad.ButtonPushed(Xbox360GamePad.Button.Back))
            {
                CloseMenu();
            }
        }
        private void HandleMenuAction()
        {
        }
        private void CloseMenu()
        {
            // The popup tears itself down first, then resumes the engine.
            Destroy();
            InstructionManager.UnpauseEngine();
        }
	}
}
