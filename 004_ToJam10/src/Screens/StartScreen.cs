/*
 * Shows a splash texture briefly and then moves on to GameScreen. LoadStaticContent puts the
 * texture into a static field, and Initialize calls it before PostInitialize reads that field into
 * the sprite. AddToManagers then registers the sprite, resets the camera and reapplies the
 * texture. Activity counts screen time and requests GameScreen once more than 2 seconds have
 * passed. Destroy clears the static texture and unregisters the sprite, so a later Initialize
 * loads the texture again.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using ToJam10.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using ToJam10.Entities;
using ToJam10.Performance;

namespace ToJam10.Screens
{
	public class StartScreen : FlatRedBall.Screens.Screen
	{
		bool bargle;
		bool disposed;
		/// <summary>
		/// Shared by all instances; set by LoadStaticContent and cleared to null in Destroy.
		/// </summary>
		protected static Microsoft.Xna.Framework.Graphics.Texture2D splash;
		FlatRedBall.Sprite mSplashSprite;
		private void CustomInitialize ()
		{
		}
		void CustomActivity (bool firstTimeCalled)
		{
			// Checked every frame; base.Activity runs first, and this call is skipped once
			// IsActivityFinished is set.
			if (this.PauseAdjustedCurrentTime > 2)
			{
				this.MoveToScreen(typeof(ToJam10.Screens.GameScreen).FullName);
			}
		}
		private void CustomDestroy ()
		{
		}
		private static void CustomLoadStaticContent (string contentManagerName)
		{
		}
		public StartScreen () : 
				base("StartScreen")
		{
		}
		public override void Initialize (bool addToManagers)
		{
			// Must precede PostInitialize, which copies the static splash field into the sprite;
			// otherwise the sprite gets a null texture.
			LoadStaticContent(ContentManagerName);
			mSplashSprite = new FlatRedBall.Sprite();
			mSplashSprite.Name = "mSplashSprite";
			NextScreen = typeof(ToJam10.Screens.GameScreen).FullName;
			PostInitialize();
			base.Initialize(addToManagers);
			// With false, the sprite exists but is not registered, so the caller must call
			// AddToManagers later.
			if (addToManagers)
			{
				AddToManagers();
			}
		}
		public override void AddToManagers ()
		{
			FlatRedBall.SpriteManager.AddSprite(mSplashSprite);
			base.AddToManagers();
			// Runs after the sprite is registered, and CustomInitialize runs only after the camera
			// reset and variable assignment.
			AddToManagersBottomUp();
			CustomInitialize();
		}
		public override void Activity (bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);
			if (!this.IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
		}
		public override void Destroy ()
		{
			// Clearing the static field means the next Initialize reloads the texture through
			// LoadStaticContent.
			ToJam10.Screens.StartScreen.splash = null;
			if (mSplashSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mSplashSprite);
			}
			base.Destroy();
			CustomDestroy();
		}
		public virtual void PostInitialize ()
		{
			// The previous flag value is saved and restored afterwards, so the suppression applies
			// only to the property assignments in between.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			this.mSplashSprite.Texture = ToJam10.Screens.StartScreen.splash;
			this.mSplashSprite.TextureScale = 1F;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp ()
		{
			// Puts the camera back at 0,0 with zero velocity each time the screen is added.
			ToJam10.CameraSetup.ResetCamera(FlatRedBall.SpriteManager.Camera);
			AssignCustomVariables(false);
		}
		public virtual void RemoveFromManagers ()
		{
			if (mSplashSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(mSplashSprite);
			}
		}
		/// <summary>
		/// Reapplies the same texture and a scale of 1 as PostInitialize; callOnContainedElements
		/// does not affect these two assignments.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			this.mSplashSprite.Texture = ToJam10.Screens.StartScreen.splash;
			this.mSplashSprite.TextureScale = 1F;
		}
		public virtual void ConvertToManuallyUpdated ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.mSplashSprite);
		}
		public static void LoadStaticContent (string contentManagerName)
		{
			// A null or empty name throws before any loading is attempted.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			#region splash
			FlatRedBall.FlatRedBallServices.IsLoaded<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/screens/startscreen/splash.png", contentManagerName);
			// The texture is loaded from a fixed content path through the named content manager.
			ToJam10.Screens.StartScreen.splash = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/screens/startscreen/splash.png", contentManagerName);
			#endregion
			CustomLoadStaticContent(contentManagerName);
		}
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			// Only "splash" is recognized; any other name, including null, returns null.
			switch(memberName)
			{
				case  "splash":
					return ToJam10.Screens.StartScreen.splash;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "splash":
					return ToJam10.Screens.StartScreen.splash;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "splash":
					return ToJam10.Screens.StartScreen.splash;
			}
			return null;
		}
	}
}
