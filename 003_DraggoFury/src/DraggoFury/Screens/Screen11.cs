/*
 * Runs one gameplay level with tutorial messages. Initialize loads the level's collision shapes
 * and scene and hands the shapes to the base as level collision. CustomInitialize shows the intro
 * message and finds the goal, restart, teleporter and boss-message rectangles by name. Each frame,
 * CustomActivity moves the HUD through a sequence of messages driven by key presses, elapsed time,
 * recorded player actions and the player's position. Destroy resets EngineHooks before removing
 * the loaded content.
 */
namespace DraggoFury.Screens
{
using DraggoFury;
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
	using Keys = Microsoft.Xna.Framework.Input.Keys;
public class Screen11 : GameplayScreen
	{
		
		FlatRedBall.Math.Geometry.ShapeCollection BackgroundShapes;
		FlatRedBall.Scene GameScene;
		FlatRedBall.Math.PositionedObjectList<ActorEntity> GameTileList;
		FlatRedBall.Math.Geometry.AxisAlignedRectangle GoalRectangle;
		FlatRedBall.Math.Geometry.AxisAlignedRectangle RestartRectangle;
		FlatRedBall.Math.Geometry.AxisAlignedRectangle BossMessageRectangle;
		FlatRedBall.Math.Geometry.AxisAlignedRectangle Teleporter;
		/// <summary>
		/// Latches so that each of the boss and teleporter messages is shown at most once per
		/// screen instance.
		/// </summary>
		bool IsBossMessageDisplayed;
		/// <summary>
		/// Zero means no hint is pending; a positive value is the time the intro message was moved
		/// past.
		/// </summary>
		double IntroDismissedTime;
		bool IsTeleporterMessageDisplayed;
		string IntroMessage = StringTable.Get(341923412);
		string GoalMessage = StringTable.Get(341923425);
		string BossMessage = StringTable.Get(341923360);
		string HintMessage = StringTable.Get(341924301);
		string TeleporterMessage = StringTable.Get(341924230);

		public Screen11 ()
		{
		}
        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(GetContentManagerName());
			if(FlatRedBallServices.IsLoaded<ShapeCollection>(@"content/screens/screen1/1.shcx", GetContentManagerName()))
			{
				BackgroundShapes = FlatRedBallServices.Load<ShapeCollection>(@"content/screens/screen1/1.shcx", GetContentManagerName());
			}
			else
			{
				BackgroundShapes = FlatRedBallServices.Load<ShapeCollection>(@"content/screens/screen1/1.shcx", GetContentManagerName());
			}
			if(FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/screen1/1.scnx", GetContentManagerName()))
			{
				GameScene = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/screen1/1.scnx", GetContentManagerName());
			}
			else
			{
				GameScene = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/screen1/1.scnx", GetContentManagerName());
			}
			
			levelCollision = BackgroundShapes;
			GameTileList = new FlatRedBall.Math.PositionedObjectList<ActorEntity>();
			
			
			base.Initialize(addToManagers);
		}

		public override void AddToManagers()
		{

            base.AddToManagers();
			CustomInitialize();
			
		}
		
		public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				
				// Iterates backwards so that an entity removing itself from the list does not
				// cause the next one to be skipped.
				for (int i = GameTileList.Count - 1; i > -1; i--)
				{
					if (i < GameTileList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						GameTileList[i].Activity();
					}
				}
			}
			
			
			base.Activity (firstTimeCalled);
			if (!IsActivityFinished())
			{
				
				CustomActivity(firstTimeCalled);
			}
			GameScene.ManageAll();
		}
		public override void Destroy()
		{
			EngineHooks.Reset();
			if (UnloadsContentManagerWhenDestroyed())
			{
				BackgroundShapes.RemoveFromManagers(GetContentManagerName() != StringTable.Get(341905506));
			}
			else
			{
				BackgroundShapes.RemoveFromManagers(false);
			}
			if (UnloadsContentManagerWhenDestroyed())
			{
				GameScene.RemoveFromManagers(GetContentManagerName() != StringTable.Get(341905506));
			}
			else
			{
				GameScene.RemoveFromManagers(false);
			}
			// Removed only while still set. Content is unloaded here under the same condition as
			// for the shapes and scene.
			if (GetLevelCollision() != null)
			{
				GetLevelCollision().RemoveFromManagers(UnloadsContentManagerWhenDestroyed() && GetContentManagerName() != StringTable.Get(341905506));
			}
			for (int i = GameTileList.Count - 1; i > -1; i--)
			{
				GameTileList[i].Destroy();
			}
			base.Destroy();
			CustomDestroy();
		}
		public override void PostInitialize()
		{
			base.PostInitialize();
			// Only a backdrop not yet attached is moved. Its current world position becomes its
			// relative offset, it is pushed 40 units along -Z, and it is attached to the camera so
			// it follows the view.
			if (backdrop != null && backdrop.Parent == null)
			{
				backdrop.CopyAbsoluteToRelative();
				backdrop.RelativeZ += -40;
				backdrop.AttachTo(SpriteManager.Camera, false);
			}
		}
		public override void AddToManagersBottomUp()
		{
			base.AddToManagersBottomUp();
			// Temporarily move the camera to a default state (0,0,40)
			float cameraX = SpriteManager.Camera.X;
			float cameraY = SpriteManager.Camera.Y;
			float cameraZ = SpriteManager.Camera.Z;
			float cameraRotationX = SpriteManager.Camera.RotationX;
			float cameraRotationY = SpriteManager.Camera.RotationY;
			float cameraRotationZ = SpriteManager.Camera.RotationZ;
			SpriteManager.Camera.X = 0;
			SpriteManager.Camera.Y = 0;
			SpriteManager.Camera.Z = 40;
			SpriteManager.Camera.RotationX = 0;
			SpriteManager.Camera.RotationY = 0;
			SpriteManager.Camera.RotationZ = 0;
			// The shapes and scene are added while the camera sits at its default state. The six
			// saved values are restored right afterwards, so gameplay resumes from the same view.
			BackgroundShapes.AddToManagers(mLayer);
			GameScene.AddToManagers(mLayer);
			SpriteManager.Camera.X = cameraX;
			SpriteManager.Camera.Y = cameraY;
			SpriteManager.Camera.Z = cameraZ;
			SpriteManager.Camera.RotationX = cameraRotationX;
			SpriteManager.Camera.RotationY = cameraRotationY;
			SpriteManager.Camera.RotationZ = cameraRotationZ;
		}
        public override void ConvertToManuallyUpdated()
        {
			base.ConvertToManuallyUpdated();
			GameScene.ConvertToManuallyUpdated();
			for (int i = 0; i < GameTileList.Count; i++)
			{
				GameTileList[i].ConvertToManuallyUpdated();
			}
        }
		public static void LoadStaticContent(string contentManagerName)
		{
			Backdrop.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

				
    #region //Methods    
		
		private void CustomInitialize()
		{
			IsFinishing(true);
			GetCollisionBoundary().Hide();
			SetHudMessage(IntroMessage, false);
			// CustomActivity uses these rectangles every frame, so each name must exist in Level.
			GoalRectangle = Level.FindRectangle(StringTable.Get(341924153));
			RestartRectangle = Level.FindRectangle(StringTable.Get(341924142));
			Teleporter = Level.FindRectangle(StringTable.Get(341924062));
			HandleSessionStarted(StringTable.Get(341924040));
			BossMessageRectangle = Level.FindRectangle(StringTable.Get(341912204));
		}
		
		private void CustomActivity(bool firstTimeCalled)
		{
			// If pressing left or right, move on from the intro message
            if(InputManager.Keyboard.KeyDown(Keys.Left) || InputManager.Keyboard.KeyDown(Keys.Right) ) 
			{
				// Only the intro message is moved past here. The time is stored so the hint
				// appears one second later.
				if(GetHud().GetMessageText().DisplayText == IntroMessage)
				{
					UpdateHud();
					IntroDismissedTime = TimeManager.CurrentTime;
				}
			}

			// For example, if the intro was moved past at 12.0 s, the hint appears on the first
			// frame after 13.0 s. Resetting the time to zero makes the hint show only once.
			if((IntroDismissedTime > 0) && (FlatRedBall.TimeManager.CurrentTime - IntroDismissedTime > 1))
			{
				IntroDismissedTime = 0;
				SetHudMessage(HintMessage, false);
			}

			if(InputManager.Keyboard.KeyDown(Keys.Down) && GetHud().GetMessageText().DisplayText == HintMessage)
			{
				UpdateHud();
			}

			// The goal message shows while the player overlaps the goal with no actions recorded.
			// Once an action is recorded, the next check calls UpdateHud.
			if(PlayerInput.ActionCount == 0 && GetPlayerProgress().CollidesWith(GoalRectangle))
			{
				SetHudMessage(GoalMessage, false);
			}

			if(PlayerInput.ActionCount > 0 && GetHud().GetMessageText().DisplayText == GoalMessage)
			{
				UpdateHud();
			}

			// Touching the restart rectangle shows the pause hint only while the actor is not
			// locked.
			if(!Actor.IsLocked && GetPlayerProgress().CollidesWith(RestartRectangle))
			{
				GameSession.GetCurrentScreen().ShowPauseHint();
			}

			// Proximity test against the rectangle's position: within 550 units horizontally and
			// 20 vertically.
			if(Math.Abs(GetPlayerProgress().X - BossMessageRectangle.X) < 550f && Math.Abs(GetPlayerProgress().Y - BossMessageRectangle.Y) < 20f && !IsBossMessageDisplayed)
			{
				SetHudMessage(BossMessage, false);
				IsBossMessageDisplayed = true;
			}

			if(Math.Abs(GetPlayerProgress().X - Teleporter.X) < 550f && Math.Abs(GetPlayerProgress().Y - Teleporter.Y) < 20f && !IsTeleporterMessageDisplayed)
			{
				SetHudMessage(TeleporterMessage, false);
				IsTeleporterMessageDisplayed = true;
			}

			// Once the boss message has appeared, CapsLock calls UpdateHud whatever message is
			// showing.
			if(InputManager.Keyboard.KeyDown(Keys.CapsLock) && IsBossMessageDisplayed)
			{
				UpdateHud();
			}

			// The teleporter message is moved past once GetMessageAge exceeds 3.
			if(GetHud().GetMessageAge() > 3 && GetHud().GetMessageText().DisplayText == TeleporterMessage)
			{
				UpdateHud();
			}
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
