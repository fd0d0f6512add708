using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Texture;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Utilities;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Audio;
using FlatRedBall.Content.Scene;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager objGraphDeviceMan; // gfx
        private CameraSave objOriginalCamSave; // camera default settings
        private float fOriginalCamFieldOfView; // camera default field of view

        /// <summary>
        /// Original game camera save ...
        /// </summary>
        public CameraSave OriginalCamSave
        {
            get { return objOriginalCamSave; }
        }

        /// <summary>
        /// Original field of view for camera
        /// </summary>
        public float OriginalCamFieldOfView
        {
            get { return fOriginalCamFieldOfView; }
        }

        private double dTimeEscapePressed; // used for force quitting ...

        /// <summary>
        /// Game initialization ...
        /// </summary>
        public Game1()
        {
            objGraphDeviceMan = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Game initialization
        /// </summary>
        protected override void Initialize()
        {
            // *** GET RESOLUTION ***
            Info.iInitialResolutionWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            // Records the desktop size, which later decides between fullscreen and windowed mode.
            Info.iInitialResolutionHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            // if resolutions are too big for the monitor, make it the default ....
            if (Info.iInitialResolutionWidth < Info.iSettingResolutionWidth || Info.iInitialResolutionHeight < Info.iSettingResolutionHeight)
            {
                // When the saved setting is larger than the desktop, fall back to 800x600.
                Info.iSettingResolutionWidth = 800;
                Info.iSettingResolutionHeight = 600;
            }

            GraphicsOptions options = new GraphicsOptions();
            // Holds device resets until ResumeDeviceReset, so the settings below are applied in
            // one reset instead of one per change.
            options.SuspendDeviceReset();

            // *** GRAPHICS OPTIONS (for FlatRedBall) ***
            options.UseMultiSampling = false;                       // no antialias (jaggs)
            // XNA 4 has no MultiSampleType; UseMultiSampling = false above turns antialiasing off
            options.TextureFilter = TextureFilter.Point;            // no texture filtering

            // attempt to fullscreen no matter what ...
            if (Info.iSettingResolutionWidth == Info.iInitialResolutionWidth &&
                Info.iSettingResolutionHeight == Info.iInitialResolutionHeight)
            {
                // Fullscreen only when the requested size matches the desktop exactly; any other
                // size gives a window.
                options.SetFullScreen(Info.iSettingResolutionWidth, Info.iSettingResolutionHeight);
                Info.bSettingFullScreen = true;
            }
            else
            {
                options.SetResolution(Info.iSettingResolutionWidth, Info.iSettingResolutionHeight);
            }

            Renderer.UseRenderTargets = false;

            options.ResumeDeviceReset();

            // *** 2D ONLY ***
            FlatRedBallServices.InitializeFlatRedBall(this, objGraphDeviceMan, options);

            // set background color ...
            options.BackgroundColor = Color.Black;
            // The option is set after the engine starts, so it has to be copied onto the camera by
            // hand to take effect.
            FlatRedBall.SpriteManager.Camera.BackgroundColor = options.BackgroundColor;

            // store default cam properties ...
            objOriginalCamSave = CameraSave.FromCamera(FlatRedBall.SpriteManager.Camera);
            fOriginalCamFieldOfView = FlatRedBall.SpriteManager.Camera.FieldOfView;

            // no mouse cursor ...
            IsMouseVisible = false;

            // set window style
            Window.IsBorderless = true;

            // assign what's needed
            Info.objGame1 = this;

            // framerate & content
            Info.objFramerate = new Framerate();

            bool bGameInitialized = Info.objContent.LoadGameContent();

            // if game content couldn't be loaded, quit the game ...
            if (!bGameInitialized)
            {
                // Base Initialize is skipped because the game is exiting and has no screen to
                // start.
                GameExit();
                return;
            }

            // start the game ...
            ScreenManager.Start(typeof(scrSplashObraNia).FullName);

            base.Initialize();
        }

        /// <summary>
        /// Shuts down the game.
        /// </summary>
        public void GameExit()
        {
            // Order matters: timers and framerate display first, then the current screen, and
            // finally the content the screen used.
            Info.objTimerController.Reset();                // reset time stuff

            Info.objFramerate.Destroy();                    // remove framerate info

            if (ScreenManager.CurrentScreen != null)
                ScreenManager.CurrentScreen.Destroy();      // destroy whatever current screen we have

            FlatRedBallServices.Unload("ApplicationContentManager"); // get rid of content
            
            FlatRedBallServices.Game.Exit();                // close
        }

        /// <summary>
        /// Performs every frame logic
        /// </summary>
        /// <param name="gameTime">game time</param>
        protected override void Update(GameTime gameTime)
        {
            // Runs first so the input and time checks below read this frame's state.
            FlatRedBallServices.Update(gameTime);
            
            // if the user presses escape, get the current time
            if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Escape))
                dTimeEscapePressed = TimeManager.CurrentTime;
            // if the user lets go before half a second, then don't close it
            if (InputManager.Keyboard.KeyReleased(Microsoft.Xna.Framework.Input.Keys.Escape))
                dTimeEscapePressed = 0.0;
            // if half a second has passed, force exit the game
            if (dTimeEscapePressed > 0.0 && TimeManager.CurrentTime > dTimeEscapePressed + 0.5)
            {
                GameExit();
                // Returns right away so that nothing runs on screens or content that GameExit has
                // already torn down.
                return;
            }

            ScreenManager.Activity();

            Info.objTimerController.Update();

            Info.objFramerate.ReportUpdate();
            
            base.Update(gameTime);
        }

        /// <summary>
        /// Performs every frame drawing
        /// </summary>
        /// <param name="gameTime">game time</param>
        protected override void Draw(GameTime gameTime)
        {
            Info.objFramerate.ReportDraw();

            FlatRedBallServices.Draw();

            base.Draw(gameTime);
        }
    }
}
