using System;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Instructions.Pause;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
#if FRB_MDX
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Color = FlatRedBall.Graphics.RendererColor;
#else
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;
#endif


using BeaverGame.Entities;

namespace BeaverGame.Screens
{
	public class MenuScreen : Screen
	{
		#region Fields
		private float[] arrowPos = new float[4];
        private Sprite arrowSprite;
        private int arrow;

		private FlatRedBall.Scene BackgroundFile;
		private FlatRedBall.Scene Background;

		#endregion

		#region Properties
		public void CustomInitialize()
		{
			arrowSprite = SpriteManager.AddSprite("Content/Entities/WoodpeckerEntity/wally_01.png");
			arrowSprite.X = 400;
			arrowSprite.Y = 100;
			arrowSprite.PixelSize = .33f;
			arrow = 0;
			arrowPos[0] = 465;
			arrowPos[1] = arrowPos[0] - 112.5f;
			arrowPos[2] = arrowPos[0] - 225f;
			arrowPos[3] = arrowPos[0] - 337.5f;

		}


		public void CustomActivity(bool firstTimeCalled)
		{
            
            if ((InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Up) ||
                 InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.W)) && arrow > 0)
            {
				AudioManager.PlaySound("Peck");
                    arrow--;
			}
            else if ((InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Down) ||
                InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.S)) && arrow < 3)
            {
				AudioManager.PlaySound("Peck");
                arrow++;
			}else if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter)||
                InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
			{
				AudioManager.PlaySound("Dying");
                takeAction(arrow);
			}
            arrowSprite.Y = arrowPos[arrow];

		}

		public void CustomDestroy()
		{
			SpriteManager.RemoveSprite(arrowSprite);

		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{


		}

		private void takeAction(int a)
		{
			if (a == 0)
			{
				InstructionScreen.NextScreen = typeof(GameScreenLevel1).FullName;
				MoveToScreen(typeof(InstructionScreen).FullName);
			}
			else if (a == 1)
				MoveToScreen(typeof(CreditsScreen).FullName);
			else if (a == 2)
			{
				InstructionScreen.NextScreen = typeof(MenuScreen).FullName;
				MoveToScreen(typeof(InstructionScreen).FullName);
			}
			else if (a == 3)
				Environment.Exit(0);

		}	

		public static double PauseAdjustedCurrentTime
		{
			get
			{
				return TimeManager.CurrentTime - mAccumulatedPausedTime;
			}
		}
		
		protected bool IsPaused = false; 
		
		public MenuScreen () : base ("MenuScreen")
		{
			mAccumulatedPausedTime = 0;
		}




		public override void Initialize (bool addToManagers)
		{
			BackgroundFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/menuscreen/backgroundfile.scnx", ContentManagerName);
			LoadStaticContent(ContentManagerName);
			Background = BackgroundFile;


			SetCustomVariables();
			PostInitialize();
			
			if( addToManagers ) 
			{
				
				AddToManagers();
			}

		}	
			
		public override void AddToManagers ()
		{
            BackgroundFile.AddToManagers();
			this.CustomInitialize();
		}
			

		public override void Activity (bool firstTimeCalled)
		{
            
            
            if (!IsPaused)
            {
			    
                BackgroundFile.ManageAll();
			}
			else
			{
            }
            
            
            if (IsPaused)
            {
                
				mAccumulatedPausedTime += TimeManager.SecondDifference;
			}
			
			base.Activity (firstTimeCalled);
			
			this.CustomActivity(firstTimeCalled);

		}
		
        public override void Destroy ()
        {
            BackgroundFile.RemoveFromManagers();
            

			base.Destroy();
			
			CustomDestroy();
			
			if (IsPaused)
				UnpauseThisScreen();
        }
        
        private void PauseThisScreen()
        {
            IsPaused = true;
            InstructionManager.PauseEngine();
        }
        
        private void UnpauseThisScreen()
        {
            InstructionManager.UnpauseEngine();
            IsPaused = false;
        }
		
		public static double PauseAdjustedSecondsSince(double time)
		{
			return PauseAdjustedCurrentTime - time;
		}
		
				
		public virtual void PostInitialize ()
		{
		}
		
		public virtual void ConvertToManuallyUpdated()
		{
            BackgroundFile.ConvertToManuallyUpdated();
		}
		protected virtual void SetCustomVariables()
		{

		}
		#region StaticContent

		public static void LoadStaticContent(string contentManagerName)
		{
			CustomLoadStaticContent(contentManagerName);
		}

		#endregion


		protected static double mAccumulatedPausedTime=0;
		#endregion		


	}
}
