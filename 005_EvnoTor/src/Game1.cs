/*
 * Boots the game: the constructor makes the graphics device manager; Initialize starts
 * FlatRedBall, resets the shared physics world and opens the main menu; each frame updates the
 * engine, runs the current screen, then draws through the engine.
 */
using EvnoTor.Screens;
using FlatRedBall;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;

namespace EvnoTor
{
    /// <summary>Starts the engine and the main menu; the physics world (Mechanics.Physics) exists
    /// before any level.</summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Static so VideoOptions can switch full screen through it; it stays null until a Game1 is
        /// constructed.
        /// </summary>
        public static GraphicsDeviceManager Graphics { get; private set; }

        public Game1()
        {
            Graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            FlatRedBallServices.InitializeFlatRedBall(this, Graphics);
            Mechanics.Physics.Reset();
            ScreenManager.Start(typeof(MainMenu));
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
