namespace Kill2Kill_Linedup.Screens
{
	using System.Linq;

	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework.Input;

	using FlatRedBall;
	using FlatRedBall.Graphics;
	using FlatRedBall.Math.Geometry;
	using FlatRedBall.Gui;
	using Input = Microsoft.Xna.Framework.Input;

	using Kill2Kill_Linedup.NonGameObjects;

	/// <summary>
	/// Screen showing up first, informing about the game developer
	/// </summary>
	internal class scrSplashObraNia : Screen
	{
		// ### [Normal] ###

		// Needed for update issues and prevent updates after the screen already ends
		private bool bIsEnding;

		// Visible splash logo
		private Sprite objSpriteLogo;

		// Constructor passing the overriden values to Screen constructor
		public scrSplashObraNia() : base("ScreenSplashObraNia") { }

		// Sets all windows in the way, depending on actual resolution and initializes timers and variables
		public override void Initialize()
		{
			base.Initialize();

			bIsEnding = false;

			// The camera state is saved before this screen overwrites field of view, projection
			// and viewport below.
			Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);
			SpriteManager.Camera.BackgroundColor = Color.Black;
			SpriteManager.Camera.FieldOfView = Info.objGame1.OriginalCamFieldOfView;
			SpriteManager.Camera.Orthogonal = true;
			SpriteManager.Camera.OrthogonalWidth = FlatRedBallServices.ClientWidth;
			SpriteManager.Camera.OrthogonalHeight = FlatRedBallServices.ClientHeight;
			SpriteManager.Camera.DestinationRectangle = new Rectangle(0, 0, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight);
			SpriteManager.Camera.UsePixelCoordinates(false);
			GuiManager.IsUIEnabled = false;
			GuiManager.Cursor.Visible = false;

			objSpriteLogo = SpriteManager.AddSprite(Info.objContent.texTitleObraNia);
			objSpriteLogo.Alpha = 0;
			// The logo starts fully transparent and only begins fading in half a second later,
			// when StartFading sets a positive alpha rate.
			Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.StartFading), 0.5d, false);

			ReOrderElements();
		}

		// Clear everything
		public override void Destroy()
		{
			SpriteManager.RemoveSprite(objSpriteLogo);
			Info.objTimerController.Reset();

			base.Destroy();
		}

		// Adjust sprites to the actual scale
		private void ReOrderElements()
		{
			// Half the texture size in world units, so the logo shows at its native pixel size; a
			// 512 pixel wide texture at 64 pixels per unit gives ScaleX 4.
			objSpriteLogo.ScaleX = objSpriteLogo.Texture.Width / SpriteManager.Camera.PixelsPerUnitAt(objSpriteLogo.Z) * 0.5f;
			objSpriteLogo.ScaleY = objSpriteLogo.Texture.Height / SpriteManager.Camera.PixelsPerUnitAt(objSpriteLogo.Z) * 0.5f;

			// Below 1024x768 the logo shrinks in proportion, e.g. 800 pixels wide gives a factor
			// of 800 / 1024 = 0.78.
			if (Info.iSettingResolutionWidth < 1024 || Info.iSettingResolutionHeight < 768)
			{
				objSpriteLogo.ScaleX *= Info.iSettingResolutionWidth / 1024f;
				objSpriteLogo.ScaleY *= Info.iSettingResolutionHeight / 768f;
			}
		}

		// ### [Not so normal] ###

		// Gets the current keyboard state and checks for any keydown if the logo already finished blending in
		public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);

			// Any key skips the splash; the loop only looks for the first real key and then
			// leaves.
			Keys[] arrPressedKeys = Input.Keyboard.GetState().GetPressedKeys();
			if (arrPressedKeys.Length > 0)
			{
				for (int i = 0; i < arrPressedKeys.Length; i++)
				{
					if (arrPressedKeys[i] != Keys.None)
					{
						// If screen is ending currently, don't do anything
						if (this.bIsEnding == true)
						{
							break;
						}

						// Don't switch to the next screen while the screen was not fully displayed yet
						if (this.objSpriteLogo.Alpha < 0.3f)
						{
							// This runs every frame while a key is held, so each frame subscribes
							// another timer; EndScreen ignores repeat calls through bIsEnding.
							Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.EndScreen), 1.0d, false);
							break;
						}

						// Since the user doesn't want to see the welcome screen any longer, let the screen end
						EndScreen();
						break;
					}
				}
			}

			// If animation has finished, start the ending timer
			if (this.objSpriteLogo.Alpha >= 1 && this.objSpriteLogo.AlphaRate > 0)
			{
				// Alpha is clamped to exactly 1 since it can overshoot within a frame.
				this.objSpriteLogo.Alpha = 1;
				this.objSpriteLogo.AlphaRate = 0;

				Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(this.EndScreen), 2.0d, false);
			}

			// Make the next screen appear...finally!
			if (objSpriteLogo.Alpha <= 0 && objSpriteLogo.AlphaRate < 0)
			{
				MoveToScreen(typeof(scrSplashFRB).FullName);
			}
		}

		// #################################
		// # Timer used methods
		// #################################

		// Let the logo fade in
		private void StartFading()
		{
			// Let the logo have the same alpha rate that would result from fading-in during 2 seconds
			objSpriteLogo.AlphaRate = 0.5f;
		}

		// Timer method that exits the screen
		private void EndScreen()
		{
			// Prevent duplicate EndScreen() calls, but let Activity() still run one last time
			if (!bIsEnding)
			{
				// Set before the fade-out so key presses and pending timers cannot restart it; at
				// a rate of -1 the fade from full alpha takes one second.
				bIsEnding = true;

				// Make the next movement start
				objSpriteLogo.AlphaRate = -1;
			}
		}
	}
}
