/*
 * Hosts the game with a 1920x1080 back buffer. Initialize starts FlatRedBall before the camera
 * setup and the start screen, which rely on it. Each frame updates engine services, then the
 * current screen, then draws.
 */
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Screens;

namespace ToJam10
{
	public class Game1 : Microsoft.Xna.Framework.Game
	{
		GraphicsDeviceManager graphics;

		public Game1()
		{
			graphics = new GraphicsDeviceManager(this);
			graphics.PreferredBackBufferWidth = 1920;
			graphics.PreferredBackBufferHeight = 1080;
		}

		protected override void Initialize()
		{
			FlatRedBallServices.InitializeFlatRedBall(this, graphics);
			CameraSetup.SetupCamera(SpriteManager.Camera, graphics);
			ScreenManager.Start(typeof(ToJam10.Screens.StartScreen));
			base.Initialize();
		}

		protected override void Update(GameTime gameTime)
		{
			FlatRedBallServices.Update(gameTime);
			// Screen logic runs after the engine update, so it sees this frame's input and time.
			ScreenManager.Activity();
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
			FlatRedBallServices.Draw();
			base.Draw(gameTime);
		}
	}
}
