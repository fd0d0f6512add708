/*
 * Shows a short interstitial for the upcoming level, then hands off to it. Initialize loads the
 * scene and three animation lists and looks up three sprites by name. AddToManagers then adds the
 * scene to the layer and runs CustomInitialize, which chooses the frame shown on all three sprites
 * from the session's current level index. Activity counts frames, and after the delay
 * MoveToNextScreen marks the screen finished. When the session's current level is the demo-end
 * screen and no bonus level is forced, the frame setup is skipped and the screen leaves on its
 * first activity call.
 */
namespace DraggoFury.Screens
{
    using Microsoft.Xna.Framework.Graphics;
	using FlatRedBall;
	using FlatRedBall.Input;
	using FlatRedBall.Instructions;
	using FlatRedBall.Gui;
	using System;
using FlatRedBall.Graphics.Model;
	using FlatRedBall.Graphics.Animation;
	using FlatRedBall.Graphics.Particle;
	using FlatRedBall.Graphics;
	using FlatRedBall.Input;
	using FlatRedBall.IO;
	using FlatRedBall.Math;
	using FlatRedBall.Math.Geometry;
	using FlatRedBall.Math.Splines;
	using FlatRedBall.Audio;
public class LoadLevelScreen : ScreenBase
	{
		
		FlatRedBall.Scene LoadScene;
		FlatRedBall.Graphics.Animation.AnimationChainList BossesGraphicList;
		FlatRedBall.Graphics.Animation.AnimationChainList BulletsGraphicList;
		FlatRedBall.Graphics.Animation.AnimationChainList KidGraphicList;
		FlatRedBall.Sprite CurrentLevelProle;
		FlatRedBall.Sprite CurrentLevelProle_;
		FlatRedBall.Sprite CurrentLevelProle__;
		int activityFrameCount;
		/// <summary>
		/// Set from outside this class. While it is true, CustomInitialize skips the demo-end
		/// check, and MoveToNextScreen clears it instead of naming the next screen.
		/// </summary>
		public static bool ForceBonusLevel;
		bool isDemoEnd;
		/// <summary>
		/// Static, so it outlives the screen instance. It stays -1 until CustomInitialize copies
		/// the level index into it, and Reset returns it to -1.
		/// </summary>
		static int levelFrameIndex = -1;
    
        
        public  LoadLevelScreen () : base ("LoadLevelScreen")
        {
		}

        #region //Methods    
        
        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(GetContentManagerName());
			if(FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/loadlevelscreen/loadscene.scnx", GetContentManagerName()))
			{
				LoadScene = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/loadlevelscreen/loadscene.scnx", GetContentManagerName());
			}
			else
			{
				LoadScene = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/loadlevelscreen/loadscene.scnx", GetContentManagerName());
			}
			if(FlatRedBallServices.IsLoaded<AnimationChainList>(@"content/entities/boss/bossesgraphic.achx", GetContentManagerName()))
			{
				BossesGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/boss/bossesgraphic.achx", GetContentManagerName());
			}
			else
			{
				BossesGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/boss/bossesgraphic.achx", GetContentManagerName());
			}
			if(FlatRedBallServices.IsLoaded<AnimationChainList>(@"content/entities/bullets/bulletsgraphic.achx", GetContentManagerName()))
			{
				BulletsGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/bullets/bulletsgraphic.achx", GetContentManagerName());
			}
			else
			{
				BulletsGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/bullets/bulletsgraphic.achx", GetContentManagerName());
			}
			if(FlatRedBallServices.IsLoaded<AnimationChainList>(@"content/entities/player/kidgraphic.achx", GetContentManagerName()))
			{
				KidGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/player/kidgraphic.achx", GetContentManagerName());
			}
			else
			{
				KidGraphicList = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/player/kidgraphic.achx", GetContentManagerName());
			}
			// CustomInitialize and ConvertToManuallyUpdated use these three sprites directly, so
			// the scene is expected to contain sprites with exactly these names.
			CurrentLevelProle = LoadScene.Sprites.FindByName("CurrentLevelProle");
			CurrentLevelProle_ = LoadScene.Sprites.FindByName("CurrentLevelProle_");
			CurrentLevelProle__ = LoadScene.Sprites.FindByName("CurrentLevelProle__");
			
			
			// PostInitialize and base initialization run before AddToManagers, so CustomInitialize
			// sees every field loaded above.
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
			base.Activity (firstTimeCalled);
			if (!IsActivityFinished())
			{
				
				CustomActivity(firstTimeCalled);
			}
			// ManageAll runs on every call, including after the activity has been marked finished.
			LoadScene.ManageAll();
			
		}

		public override void Destroy()
		{
			if (UnloadsContentManagerWhenDestroyed())
			{
				// The argument is true only when this screen unloads its content manager and that
				// manager's name differs from the string-table name; otherwise the scene is
				// removed without unloading content.
				LoadScene.RemoveFromManagers(GetContentManagerName() != StringTable.Get(341905506));
			}
			else
			{
				LoadScene.RemoveFromManagers(false);
			}
			
			if (CurrentLevelProle != null)
			{
				CurrentLevelProle.Detach();
				SpriteManager.RemoveSprite(CurrentLevelProle);
			}
			if (CurrentLevelProle_ != null)
			{
				CurrentLevelProle_.Detach();
				SpriteManager.RemoveSprite(CurrentLevelProle_);
			}
			if (CurrentLevelProle__ != null)
			{
				CurrentLevelProle__.Detach();
				SpriteManager.RemoveSprite(CurrentLevelProle__);
			}

			base.Destroy();
			CustomDestroy();
		}
		public virtual void PostInitialize()
		{
		}
		
		public virtual void AddToManagersBottomUp()
		{
			LoadScene.AddToManagers(mLayer);
		}
        public virtual void ConvertToManuallyUpdated()
        {
			LoadScene.ConvertToManuallyUpdated();
			SpriteManager.ConvertToManuallyUpdated(CurrentLevelProle);
			SpriteManager.ConvertToManuallyUpdated(CurrentLevelProle_);
			SpriteManager.ConvertToManuallyUpdated(CurrentLevelProle__);
        }
		public static void LoadStaticContent(string contentManagerName)
		{
			CustomLoadStaticContent(contentManagerName);
		}

		public static void Reset()
		{
			levelFrameIndex = -1;
		}

		private void CustomInitialize()
		{
			TitleScreen.ResetCameraDepth(1200);
			// On the demo-end path, the camera X is pushed to 10000 and the method returns before
			// any sprite frame is set. isDemoEnd then makes CustomActivity skip the frame delay.
			if (!ForceBonusLevel && GameSession.GetCurrentLevelType() == typeof(DemoEndScreen))
			{
				isDemoEnd = true;
				SpriteManager.Camera.X = 10000f;
				return;
			}

			levelFrameIndex = GameSession.CurrentLevelIndex;
			// Clamp: a level index at or past the chain's frame count falls back to frame 0. For
			// example, with 8 frames index 7 shows frame 7 and index 8 shows frame 0. Only
			// CurrentLevelProle's chain is measured, but the result is applied to all three
			// sprites.
			if (CurrentLevelProle.CurrentChain.Count <= levelFrameIndex)
			{
				levelFrameIndex = 0;
			}
			CurrentLevelProle__.CurrentFrameIndex = levelFrameIndex;
			CurrentLevelProle.CurrentFrameIndex = levelFrameIndex;
			CurrentLevelProle_.CurrentFrameIndex = levelFrameIndex;
			SpriteManager.Camera.RelativeZ = 1420f;
		}

		private void MoveToNextScreen()
		{
			// A forced bonus level only clears the flag and leaves the next-screen name as it was.
			// Otherwise the next screen is the full name of the current level's type.
			if (ForceBonusLevel)
			{
				ForceBonusLevel = false;
			}
			else
			{
				SetNextScreenName(GameSession.GetCurrentLevelType().FullName);
			}
			IsActivityFinished(true);
		}

		private void CustomActivity(bool firstTimeCalled)
		{
			// Post-increment: counts 0 through 20 return early, so the screen waits 21 activity
			// calls and moves on during the 22nd. isDemoEnd bypasses the wait entirely.
			if (!isDemoEnd && activityFrameCount++ <= 20)
			{
				return;
			}
			MoveToNextScreen();
		}

		private void CustomDestroy()
		{
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

#endregion
	}
	
    
}
