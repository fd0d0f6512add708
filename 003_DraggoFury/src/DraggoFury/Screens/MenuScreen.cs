/*
 * Runs the main menu. Initialize builds the MainMenu entity. AddToManagers then enables music,
 * sets LoadLevelScreen as the default next screen, resets the level index and restores the last
 * selection. Each frame updates the menu and a cursor particle emitter, and pressing Enter
 * finishes the screen and acts on the selected index.
 */
namespace DraggoFury.Screens
{
using DraggoFury;
    using Microsoft.Xna.Framework.Graphics;
	using FlatRedBall;
	using FlatRedBall.Input;
	using FlatRedBall.Instructions;
	using FlatRedBall.Gui;
	using FlatRedBall.Graphics.Animation;
	using FlatRedBall.Graphics.Model;
	using FlatRedBall.Graphics.Particle;
	using FlatRedBall.Graphics;
	using FlatRedBall.Input;
	using FlatRedBall.IO;
	using FlatRedBall.Math;
	using FlatRedBall.Math.Geometry;
	using FlatRedBall.Math.Splines;
	using FlatRedBall.Audio;
	using Keys = Microsoft.Xna.Framework.Input.Keys;
public class MenuScreen : ScreenBase
	{
		
		MainMenu MainMenu;
		CursorEmitter cursorEmitter;
        /// <summary>
        /// An instance field, so every newly created MenuScreen plays the intro song again.
        /// </summary>
        bool IntroPlayed = false;
    
        
        public  MenuScreen () : base ("MenuScreen")
        {
		}

        #region //Methods    
        
        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(GetContentManagerName());
            	
			MainMenu = new MainMenu(GetContentManagerName(), false);
			MainMenu.Name = "MainMenu";
			
			
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}

		public override void AddToManagers()
		{

            base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}
		
		public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				MainMenu.UpdateAndManage();
            }
			base.Activity (firstTimeCalled);
			if (!IsActivityFinished())
			{
				
				CustomActivity(firstTimeCalled);
			}
			
		}

		public override void Destroy()
		{
            if (MainMenu != null)
            {
				MainMenu.Destroy();
				MainMenu.Detach();
			}

			base.Destroy();
			CustomDestroy();
		}
		public virtual void PostInitialize()
		{
		}
		
		public virtual void AddToManagersBottomUp()
		{
			MainMenu.AddToLayer(mLayer);
		}
        public virtual void ConvertToManuallyUpdated()
        {
			MainMenu.MakeManuallyUpdated();
        }
		public static void LoadStaticContent(string contentManagerName)
		{
			MainMenu.LoadContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		private void CustomInitialize()
		{
			MusicPlaylist.SetEnabled(true);
			// This default destination is what the Start Game choice (index 0) uses, since that
			// case only saves the exit mode and sets no screen itself.
			SetNextScreenName(typeof(LoadLevelScreen).ToString());
			GameSession.ResetLevelIndex();
			TitleScreen.ResetCameraDepth(1200);
			if (!IntroPlayed)
			{
				MusicPlaylist.PlaySong(StringTable.Get(341923247));
				IntroPlayed = true;
			}

			cursorEmitter = new CursorEmitter(StringTable.Get(341905506));
			// Shifts the emitter 135 units along -Y and 65 along -X from where it was created.
			cursorEmitter.Y -= 135f;
			cursorEmitter.X -= 65f;
			cursorEmitter.RotationZ = -0.24f;
			// Pushes the menu elements 10 units along -Z.
			MainMenu.OffsetElementsZ(-10);
			// LastMenuIndex holds the last selected index. 0 is the default selection, so it needs no
			// restore.
			if (GameSettings.LastMenuIndex > 0)
			{
				MainMenu.GetOptionsMenu().SelectedIndex = GameSettings.LastMenuIndex;
				MainMenu.GetOptionsMenu().ChangeBehaviorSetSelected();
			}
		}

		private void CustomActivity(bool firstTimeCalled)
		{
			cursorEmitter.Activity();
			cursorEmitter.Emitter.TimedEmit();
			if (InputManager.Keyboard.KeyPushed(Keys.Enter))
			{
				// The activity is flagged finished before the switch, so every Enter press ends
				// this screen, even for an index outside 0–4. LastMenuIndex is stored so the next
				// MenuScreen reselects this entry.
				IsActivityFinished(true);
				GameSettings.LastMenuIndex = MainMenu.GetOptionsMenu().SelectedIndex;
				switch (MainMenu.GetOptionsMenu().SelectedIndex)
				{
					case 0:
						GameSettings.SaveLastScreen(ExitMode.StartGame);
						break;
					case 1:
						MoveToScreen(typeof(ChooseLevelScreen).ToString());
						break;
					case 2:
						MoveToScreen(typeof(CreditsScreen).ToString());
						break;
					case 3:
						MoveToScreen(typeof(OptionsScreen).ToString());
						break;
					case 4:
						FlatRedBallServices.Game.Exit();
						break;
				}
			}
		}

		private void CustomDestroy()
		{
			// Destroy calls this after base.Destroy, so the emitter is torn down last.
			cursorEmitter.Destroy();
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

#endregion
	}
	
    
}
