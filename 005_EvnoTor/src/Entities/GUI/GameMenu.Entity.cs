/*
 * Handles the in-game menu's button presses. Quit closes the game, while Exit sets the loading
 * screen to lead to the main menu and starts a one-second black color transition. The handler is
 * hooked in CustomInitialize, which the generated AddToManagers calls.
 */
using System;
using FlatRedBall;
using FlatRedBall.Math;
using EvnoTor.Mechanics.Fx;
using Microsoft.Xna.Framework;
namespace EvnoTor.Entities.GUI
{
	public partial class GameMenu : MenuBase, FlatRedBall.Graphics.IDestroyable
	{
        public int Index { get; set; }
        public bool Used { get; set; }
		private void CustomInitialize()
		{
            this.OnButtonPressed += new EventHandler(GameMenu_OnButtonPressed);
            

		}

        void GameMenu_OnButtonPressed(object sender, EventArgs e)
        {
            if (sender == Quit)
            {
                FlatRedBallServices.Game.Exit();
            }
            else if (sender == Exit)
            {
                    Screens.LoadingScreen.resetPhysics = false;
               Screens.LoadingScreen.NextScreenToLoad = typeof(EvnoTor.Screens.MainMenu).FullName;
               nextScreen = typeof(Screens.LoadingScreen); 
               transition = new FxColorTransition(1.0f, true, Color.Black);
               // LayerProvidedByContainer is set in AddToManagers, so the transition draws on the
               // menu's own layer.
               transition.Layer = LayerProvidedByContainer;
               transition.Start();
            }
           
        }


		private void CustomActivity()
		{

		}
		private void CustomDestroy()
		{


		}
        static void CustomLoadStaticContent (string contentManagerName)
        {


        }
	}
}
