/*
 * Runs the XNA game loop through FlatRedBall. The constructor creates the graphics device manager,
 * and Initialize sets up the engine, resolution, camera and data, then starts GameScreen. On each
 * frame, Update checks for quit input and then advances the engine and the active screen, and Draw
 * renders through the engine.
 */
namespace Base_Defender
{
	public class Game1 : Microsoft.Xna.Framework.Game
	{
		public Game1()
		{
			graphics = new Microsoft.Xna.Framework.GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
		}

		protected override void Initialize()
		{
			// Must come before the resolution, camera and screen calls below, because those use
			// the engine's managers.
			FlatRedBall.FlatRedBallServices.InitializeFlatRedBall(this, graphics);
			FlatRedBall.FlatRedBallServices.GraphicsOptions.SetResolution(Base_Defender.Data.GlobalData.ViewWidth, Base_Defender.Data.GlobalData.ViewHight);
			FlatRedBall.SpriteManager.Camera.UsePixelCoordinates(false);
			IsMouseVisible = true;
			Base_Defender.Data.LoadData Data = new Base_Defender.Data.LoadData(); // Loads all Data
			Window.Title = "Base Defender Alpha 1.00";
			Screens.ScreenManager.Start(typeof(Screens.GameScreen).FullName);
			base.Initialize();
		}

		protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
		{
			Microsoft.Xna.Framework.Input.KeyboardState keyboardState = Microsoft.Xna.Framework.Input.Keyboard.GetState();
			Microsoft.Xna.Framework.Input.GamePadState gamePadState = Microsoft.Xna.Framework.Input.GamePad.GetState(Microsoft.Xna.Framework.PlayerIndex.One);
			if (keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Escape) || gamePadState.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
			{
				Exit();
			}
			// The engine updates before screen activity, so screens read this frame's input and
			// time.
			FlatRedBall.FlatRedBallServices.Update(gameTime);
			Base_Defender.Screens.ScreenManager.Activity();
			base.Update(gameTime);
		}

		protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
		{
			FlatRedBall.FlatRedBallServices.Draw();
			base.Draw(gameTime);
		}

		private Microsoft.Xna.Framework.GraphicsDeviceManager graphics;
	}
}
