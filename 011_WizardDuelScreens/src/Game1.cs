/*
 * Sets up an 800x600 window, the engine and the Neoforce manager. Each Update advances the engine,
 * gives the manager this frame's input and runs the current screen, and Draw renders through the
 * engine.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using TomShane.Neoforce.Controls;
using Wizard_Duel.Screens;

namespace Wizard_Duel
{
    /// <summary>
    /// Starts the engine at 800x600 with its default 3D camera and the lobby, and runs the Neoforce
    /// manager that NetworkScreen adds its form to, handing it the engine's mouse and keyboard.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        public static Manager Manager { get; private set; }

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);
            // Created before the lobby starts, because NetworkScreen adds its form to this
            // manager.
            Manager = new Manager(this);
            ScreenManager.Start(typeof(NetworkScreen).FullName);

            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            FlatRedBallServices.Update(gameTime);

            var mouse = InputManager.Mouse;
            // Only the left button is passed on; the wheel reads 0 and the other buttons stay
            // released, so the Neoforce controls see only left clicks.
            Manager.Update(new MouseState(mouse.X, mouse.Y, 0,
                mouse.ButtonDown(FlatRedBall.Input.Mouse.MouseButtons.LeftButton) ? ButtonState.Pressed : ButtonState.Released,
                ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released),
                InputManager.Keyboard.KeyboardState);
            // Screens run after the Neoforce manager has taken this frame's input.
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
