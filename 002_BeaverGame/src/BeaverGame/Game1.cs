using FlatRedBall;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;

namespace BeaverGame
{
    /// <summary>
    /// The game (missing from the first commit): a 1280x720 window, the engine, a pixel camera whose
    /// world runs 0..1280 by 0..720 (camera at its centre), and the menu as the first screen.
    /// </summary>
    public class Game1 : Game
    {
        private GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = GlobalData.Options.ScreenWidth;
            graphics.PreferredBackBufferHeight = GlobalData.Options.ScreenHeight;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);
            FlatRedBallServices.GraphicsOptions.SetResolution(GlobalData.Options.ScreenWidth, GlobalData.Options.ScreenHeight);
            SpriteManager.Camera.UsePixelCoordinates(false);
            SpriteManager.Camera.X = GlobalData.Options.ScreenWidth / 2;
            SpriteManager.Camera.Y = GlobalData.Options.ScreenHeight / 2;
            IsMouseVisible = true;
            ScreenManager.Start(typeof(Screens.MenuScreen).FullName);
            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            FlatRedBallServices.Update(gameTime);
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
