namespace MarchToTheMoon
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>The DirectInput pad manager that DirectInputGamepad reads (slots 4-7).</summary>
        public static Nuclex.Input.InputManager DIManager;

        private Microsoft.Xna.Framework.GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new Microsoft.Xna.Framework.GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// The engine comes first, then the data every screen reads, then the pads (Controls needs
        /// DIManager), and last the first screen.
        /// </summary>
        protected override void Initialize()
        {
            FlatRedBall.FlatRedBallServices.InitializeFlatRedBall(this, graphics);
            FlatRedBall.FlatRedBallServices.GraphicsOptions.SetResolution(800, 600);
            GlobalContent.Initialize();
            GlobalData.rand = new System.Random();
            GlobalData.movementSpeed = -60f;
            // The game reads the keyboard itself; the engine stand-in's keyboard map on pad 1 would
            // make every key a pad button as well (Enter = Start = pause, A = X = ability 3).
            FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonMap = null;
            DIManager = new Nuclex.Input.InputManager();
            Controls.Initialize();
            Screens.ScreenManager.Start(typeof(Screens.CGSplashScreen).FullName);
            base.Initialize();
        }

        protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            FlatRedBall.FlatRedBallServices.Update(gameTime);
            DIManager.Update();
            Controls.Update();
            Screens.ScreenManager.Activity();
            base.Update(gameTime);
        }

        protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            FlatRedBall.FlatRedBallServices.Draw();
            base.Draw(gameTime);
        }
    }
}
