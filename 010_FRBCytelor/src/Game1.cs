/*
 * Sets up and runs the game. The constructor loads the level music into static LevelSound fields.
 * Initialize configures FlatRedBall, the resolution, a pixel-unit camera and a keyboard fallback
 * for pad 0, then starts the first screen. Each frame, Update advances the engine and then the
 * current screen, and Draw hands rendering to FlatRedBall.
 */
using FlatRedBall.Graphics;
using FlatRedBall;
using FRBCytelor.DataTypes;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Input;
using Microsoft.Xna.Framework.Audio;
using FRBCytelor.Screens;
using FRBCytelor.Screens.Splash;
using FRBCytelor.Screens.Menu;
using FRBCytelor.Screens.Loading;
using FRBCytelor.Screens.Game.Level;

namespace FRBCytelor
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        public Game1()
        {
            // XNA needs the graphics manager to be created in the constructor, so it exists before
            // Initialize hands it to FlatRedBall.
            this.graphics = new GraphicsDeviceManager(this);
            this.Content.RootDirectory = "Content";

            // Sounds go into static LevelSound fields so screens can reach them without a
            // reference to the game. The paths are relative to the Content root set above, so that
            // line must run first.
            LevelSound.MainMenuSound = Content.Load<SoundEffect>("Sound/main_menu");
            LevelSound.Ibirapuera01Sound = Content.Load<SoundEffect>("Sound/level_01");
            LevelSound.Ibirapuera02Sound = Content.Load<SoundEffect>("Sound/level_02");
            LevelSound.Ibirapuera05Sound = Content.Load<SoundEffect>("Sound/level_05");
        }

        protected override void Initialize()
        {
            // FlatRedBall must be initialized before any of its managers below (graphics options,
            // camera, input) are touched.
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);

            // Setup of Screen Resolution.
            FlatRedBallServices.GraphicsOptions.SetResolution(GameConstant.Width, GameConstant.Height);
            if (GameConstant.FullScreen)
            {
                FlatRedBallServices.GraphicsOptions.IsFullScreen = true;
            }
            else
            {
                FlatRedBallServices.GraphicsOptions.IsFullScreen = false;
            }

            // The camera is orthogonal, sized to the resolution and uses pixel coordinates, so one
            // world unit is one screen pixel and positions elsewhere are in pixels.
            SpriteManager.Camera.Orthogonal = true;
            SpriteManager.Camera.OrthogonalWidth = GameConstant.Width;
            SpriteManager.Camera.OrthogonalHeight = GameConstant.Height;
            SpriteManager.Camera.UsePixelCoordinates(true);

            // Setup of Pad.
            if (!InputManager.Xbox360GamePads[0].IsConnected)
            {
                // With no pad connected, the keyboard stands in for pad 0. Arrows drive both the
                // left stick and the D-pad, Z/X/A/S drive the face buttons, Escape is Back and
                // Enter is Start, so screens only need to read the gamepad API.
                InputManager.Xbox360GamePads[0].ButtonMap = new KeyboardButtonMap();
                InputManager.Xbox360GamePads[0].ButtonMap.LeftAnalogLeft = Keys.Left;
	            InputManager.Xbox360GamePads[0].ButtonMap.LeftAnalogRight = Keys.Right;
	            InputManager.Xbox360GamePads[0].ButtonMap.LeftAnalogUp = Keys.Up;
	            InputManager.Xbox360GamePads[0].ButtonMap.LeftAnalogDown = Keys.Down;
	            InputManager.Xbox360GamePads[0].ButtonMap.DPadLeft = Keys.Left;
                InputManager.Xbox360GamePads[0].ButtonMap.DPadRight = Keys.Right;
	            InputManager.Xbox360GamePads[0].ButtonMap.DPadUp = Keys.Up;
	            InputManager.Xbox360GamePads[0].ButtonMap.DPadDown = Keys.Down;
	            InputManager.Xbox360GamePads[0].ButtonMap.A = Keys.Z;
	            InputManager.Xbox360GamePads[0].ButtonMap.B = Keys.X;
	            InputManager.Xbox360GamePads[0].ButtonMap.X = Keys.A;
	            InputManager.Xbox360GamePads[0].ButtonMap.Y = Keys.S;
	            InputManager.Xbox360GamePads[0].ButtonMap.Back = Keys.Escape;
	            InputManager.Xbox360GamePads[0].ButtonMap.Start = Keys.Enter;

                // Vibration is turned off whenever the keyboard map is in use.
                GameConstant.Vibration = false;
            }

            // DEBUG both shows the mouse and starts directly on a level screen, skipping the
            // loading and menu flow.
            IsMouseVisible = GameConstant.DEBUG;
            if (GameConstant.DEBUG)
            {
                // In this section, it is possible to check some certain screen that
                // maybe is to be developed.
                ScreenManager.Start(typeof(Ibirapuera02).FullName);
            }
            else
            {
                // In order to optimize the game progress, a loading screen will always
                // will be callend to checkout all the resource needed in the actual screen.
                ScreenManager.Start(typeof(LoadingScreen).FullName);
                LoadingScreen.ScreenToLoad = typeof(DeveloperScreen).FullName;
            }

            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            // Engine state, including input, is updated first so the active screen's Activity
            // reads this frame's values.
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

    #region XML Docs
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    #endregion
    static class Program
    {
        static void Main(string[] args)
        {
            // The using block disposes the game after Run returns, whether the window was closed
            // or Exit was called.
            using (var game = new Game1())
                game.Run();
        }
    }
}
