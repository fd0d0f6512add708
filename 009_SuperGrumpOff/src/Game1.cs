using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using SuperGrumpOff.Screens;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ZoomingManager mZoomingManager;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Only the starting size; Initialize then sets full screen or 960x640.
            graphics.PreferredBackBufferHeight = 600;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Must run before GlobalContent.Initialize, because the assets are loaded through
            // FlatRedBallServices.
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);

            GlobalContent.Initialize();

            CameraSetup.SetupCamera(SpriteManager.Camera, graphics);

            bool goFullscreen = true;

            if (goFullscreen)
            {
                // Full-screen size is taken from the device's current display mode, so the game
                // runs at the desktop resolution.
                int resolutionWidth = graphics.GraphicsDevice.DisplayMode.Width;
                int resolutionHeight = graphics.GraphicsDevice.DisplayMode.Height;

                FlatRedBallServices.GraphicsOptions.SetFullScreen(resolutionWidth, resolutionHeight);
            }
            else
            {
                FlatRedBallServices.GraphicsOptions.SetResolution(960, 640);
            }

            mZoomingManager = new ZoomingManager(graphics.GraphicsDevice);

            // Starts after GlobalContent.Initialize, so the first screen finds the shared assets
            // already loaded.
            ScreenManager.Start(typeof(SplashScreen));

            
            // With no pad plugged in, pad 0 is marked connected and given the default button map,
            // so code that reads pad 0 still has a connected pad.
            if (InputManager.NumberOfConnectedGamePads == 0)
            {
                InputManager.Xbox360GamePads[0].FakeIsConnected = true;

                InputManager.Xbox360GamePads[0].CreateDefaultButtonMap();
            }

            
            base.Initialize();

            
        }




        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            FlatRedBallServices.Update(gameTime);

            ScreenManager.Activity();

            SoundEffectsManager.Instance.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // PreDraw and PostDraw must wrap the FlatRedBall draw in this order so the zooming
            // manager covers the whole frame.
            mZoomingManager.PreDraw();

            FlatRedBallServices.Draw();

            mZoomingManager.PostDraw();

            base.Draw(gameTime);
        }
    }
}
