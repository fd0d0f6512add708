using FlatRedBall;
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
	public class InstructionScreen : Screen
	{
		#region Fields
		private FlatRedBall.Scene BackgroundFile;
		private FlatRedBall.Scene Background;

		#endregion

		#region Properties

		static string mNextScreen;
		public static string NextScreen
		{
			get { return mNextScreen; }
			set { mNextScreen = value; }
		}
		public void CustomInitialize()
		{

			#region Set NextScreen
			if (NextScreen == null)
				NextScreen = typeof(MenuScreen).FullName;
			#endregion


		}


		public void CustomActivity(bool firstTimeCalled)
		{
			#region forward to game screen
			if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Escape)
				|| InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter)
				|| InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
			{
				MoveToScreen(NextScreen);
			} 
			#endregion

		}

		public void CustomDestroy()
		{


		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{


		}	

		public static double PauseAdjustedCurrentTime
		{
			get
			{
				return TimeManager.CurrentTime - mAccumulatedPausedTime;
			}
		}
		
		protected bool IsPaused = false; 
		
		public InstructionScreen () : base ("InstructionScreen")
		{
			mAccumulatedPausedTime = 0;
		}




		public override void Initialize (bool addToManagers)
		{
			BackgroundFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/instructionscreen/backgroundfile.scnx", ContentManagerName);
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
