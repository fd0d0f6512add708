/*
 * Builds the player entity's attached parts and the static assets they use, then hooks both into
 * the engine's managers. A constructor records the content manager name, and InitializeEntity
 * loads the shared assets, creates a circle, a sprite, a rectangle and a range-indicator sprite,
 * and attaches them to the entity in PostInitialize. It can then register everything through
 * AddToManagers, which ends by applying default values and running CustomInitialize. Assets sit in
 * static fields shared by every Player, loaded once per content manager name and released through
 * an unload callback registered with that manager.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Content.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics;
using FlatRedBall.Content;
using FlatRedBall.Content.Math.Geometry;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;
using FlatRedBall.Input;
using FlatRedBall.Particle;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Texture;
using System.Collections.Generic;
using System.Linq;
using ToJam10.Screens;
using FlatRedBall.Scripting;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.AI.Pathfinding;
using ToJam10.Entities;
namespace ToJam10.Entities
{
	public partial class Player : PositionedObject, IDestroyable
	{
		/// <summary>
		/// Guards mRegisteredUnloads so a content manager name gets at most one unload callback
		/// even if two loads race.
		/// </summary>
		static object mLockObject = new object();
		/// <summary>
		/// Content manager names that already carry the "PlayerStaticUnload" callback; the Contains
		/// check before each AddUnloadMethod keeps a name from being registered twice.
		/// </summary>
		static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Names whose assets were loaded by LoadStaticContent; UnloadStaticContent drops the
		/// static asset references only once this list is empty.
		/// </summary>
		static List<string> LoadedContentManagers = new List<string>();
		
		/// <summary>
		/// Backing fields for the mShape, mSprite and mHitBox properties; code here mixes the two
		/// spellings, but both reach the same objects.
		/// </summary>
		private FlatRedBall.Math.Geometry.Circle mmShape;
		private FlatRedBall.Sprite mmSprite;
		private FlatRedBall.Math.Geometry.AxisAlignedRectangle mmHitBox;
		
		/// <summary>
		/// Uses the current screen's content manager and registers with the managers at once.
		/// </summary>
		public Player () 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		
		public Player (string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		
		public Player (string contentManagerName, bool addToManagers) 
		{
			// ContentManagerName is static, so building any Player changes the name seen by every
			// instance and by the lazy-loaded content.
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}
		
		protected virtual void InitializeEntity (bool addToManagers) 
		{
			// Assets load before the parts are created because PostInitialize assigns PlayerAnims
			// and ReachBar to the sprites; done later, those sprites would get null.
			LoadStaticContent(ContentManagerName);
			mmShape = new FlatRedBall.Math.Geometry.Circle();
			mmShape.Name = "mmShape";
			mmSprite = new FlatRedBall.Sprite();
			mmSprite.Name = "mmSprite";
			mmHitBox = new FlatRedBall.Math.Geometry.AxisAlignedRectangle();
			mmHitBox.Name = "mmHitBox";
			mRangeIndicatorSprite = new FlatRedBall.Sprite();
			mRangeIndicatorSprite.Name = "mRangeIndicatorSprite";
			
			// Attaching happens before AddToManagers so each part is already parented when the
			// managers first see it.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(layerToAddTo:null);
			}
		}
		
		/// <summary>
		/// Re-registers the entity and its parts on a layer without running AddToManagersBottomUp
		/// or CustomInitialize, so defaults and the health dots are not created again.
		/// </summary>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mmShape, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(mmSprite, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mmHitBox, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(mRangeIndicatorSprite, LayerProvidedByContainer);
		}

        /// <summary>
        /// The last two calls must stay in this order: AssignCustomVariables resets mAttackDistance
        /// to 400, and CustomInitialize then sizes the hit box from it (400 * 2 = 800 wide).
        /// </summary>
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mmShape, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(mmSprite, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mmHitBox, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(mRangeIndicatorSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}
		
		
		public virtual void Activity () 
		{
			
			
			CustomActivity();
		}
		
		/// <summary>
		/// Removes the entity and each part from its manager, then lets CustomDestroy remove the
		/// health dots, which hang off the camera rather than the entity.
		/// </summary>
		public virtual void Destroy () 
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			if (mShape != null)
			{
			    FlatRedBall.Math.Geometry.ShapeManager.Remove(mShape);
			}
			if (mSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mSprite);
			}
			if (mHitBox != null)
			{
			    FlatRedBall.Math.Geometry.ShapeManager.Remove(mHitBox);
			}
			if (mRangeIndicatorSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mRangeIndicatorSprite);
			}
			CustomDestroy();
		}
		
		public virtual void PostInitialize () 
		{
			// The old value of the global flag is kept and restored at the end so other code sees
			// the flag unchanged once setup is done.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (mmShape.Parent == null)
			{
				// Turns the part's current absolute position into its offset before attaching; the
				// Parent check means a second call leaves an already attached part alone.
				mmShape.CopyAbsoluteToRelative();
				mmShape.AttachTo(this, false);
			}
			mShape.Radius = 16;
			mShape.Visible = false;
			if (mmSprite.Parent == null)
			{
				mmSprite.CopyAbsoluteToRelative();
				mmSprite.AttachTo(this, false);
			}
			mSprite.AnimationChains = PlayerAnims;
			mSprite.TextureScale = 1;
			// The sprite starts on the "PressStartLoop" chain until ChangeState picks another.
			mSprite.CurrentChainName = "PressStartLoop";
			if (mmHitBox.Parent == null)
			{
				mmHitBox.CopyAbsoluteToRelative();
				mmHitBox.AttachTo(this, false);
			}
			// These 32 x 32 sizes are only starting values; CustomInitialize later makes the hit
			// box as wide as twice the attack distance and 20 high.
			mHitBox.Height = 32;
			mHitBox.Visible = false;
			mHitBox.Width = 32;
			if (mRangeIndicatorSprite.Parent == null)
			{
				mRangeIndicatorSprite.CopyAbsoluteToRelative();
				mRangeIndicatorSprite.AttachTo(this, false);
			}
			mRangeIndicatorSprite.Texture = ReachBar;
			mRangeIndicatorSprite.TextureScale = 1;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo) 
		{
			// Default values are reapplied here on every AddToManagers, so changes made to these
			// parts before that call are overwritten.
			AssignCustomVariables(false);
		}
		
		public virtual void RemoveFromManagers () 
		{
			// Unlike Destroy, this removes one way: the managers stop updating the parts, but the
			// parts keep their own references and can be added again.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if (mShape != null)
			{
			    FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(mShape);
			}
			if (mSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(mSprite);
			}
			if (mHitBox != null)
			{
			    FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(mHitBox);
			}
			if (mRangeIndicatorSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(mRangeIndicatorSprite);
			}
		}
		
		/// <summary>
		/// Repeats the defaults from PostInitialize and also sets the attack distance, which other
		/// code uses both for targeting and for the hit box width.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements) 
		{
			mmShape.Radius = 16;
			mmShape.Visible = false;
			
			mmSprite.AnimationChains = PlayerAnims;
			mmSprite.TextureScale = 1;
			mmSprite.CurrentChainName = "PressStartLoop";
			mmHitBox.Height = 32;
			mmHitBox.Visible = false;
			mmHitBox.Width = 32;
			mRangeIndicatorSprite.Texture = ReachBar;
			mRangeIndicatorSprite.TextureScale = 1;
			
			
			mAttackDistance = 400f;
		}
		
		public virtual void ConvertToManuallyUpdated () 
		{
			// Child positions are updated first, so the parts keep correct absolute positions once
			// the manager stops updating them; only the entity and its two sprites are converted.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.mSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.mRangeIndicatorSprite);
		}
		/// <summary>
		/// Throws ArgumentException on a null or empty name. Assets load only the first time a
		/// given name is seen; later calls with the same name just update ContentManagerName and
		/// run CustomLoadStaticContent.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName) 
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			bool registerUnload = false;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
			
			
				// The global content manager never gets the callback, so assets loaded there are
				// not released through UnloadStaticContent.
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PlayerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				HitSound1 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/hitsound1", ContentManagerName);
				HitSound2 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/hitsound2", ContentManagerName);
				HitSound3 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/hitsound3", ContentManagerName);
				HitSound4 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/hitsound4", ContentManagerName);
				// registerUnload is set when any of the animation, reach-bar or dot assets was not
				// already loaded under this manager.
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/playeranims.achx", ContentManagerName))
				{
					registerUnload = true;
				}
				PlayerAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/playeranims.achx", ContentManagerName);
				smash = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/smash", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/player/reachbar.png", ContentManagerName))
				{
					registerUnload = true;
				}
				ReachBar = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/player/reachbar.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/player/smallwhitedot.png", ContentManagerName))
				{
					registerUnload = true;
				}
				SmallWhiteDot = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/player/smallwhitedot.png", ContentManagerName);
				PlayerHit = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/player/playerhit", ContentManagerName);
			}
			// Second registration attempt under the same lock; the Contains check keeps it from
			// adding a duplicate callback when the first block already registered.
			if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PlayerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			CustomLoadStaticContent(contentManagerName);
		}

		/// <summary>
		/// Each call removes the first entry of both lists, not a particular name; once no names
		/// remain, every static asset reference is set to null, without any further release call
		/// here.
		/// </summary>
		public static void UnloadStaticContent () 
		{
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
			if (LoadedContentManagers.Count == 0)
			{
				if (HitSound1 != null)
				{
				    HitSound1 = null;
				}
				if (HitSound2 != null)
				{
				    HitSound2 = null;
				}
				if (HitSound3 != null)
				{
				    HitSound3 = null;
				}
				if (HitSound4 != null)
				{
				    HitSound4 = null;
				}
				if (PlayerAnims != null)
				{
				    PlayerAnims = null;
				}
				if (smash != null)
				{
				    smash = null;
				}
				if (ReachBar != null)
				{
				    ReachBar = null;
				}
				if (SmallWhiteDot != null)
				{
				    SmallWhiteDot = null;
				}
				if (PlayerHit != null)
				{
				    PlayerHit = null;
				}
			}
		}
		/// <summary>
		/// Same name-to-asset lookup as GetFile; names are matched case-sensitively, so "Smash"
		/// returns null while "smash" returns the sound.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName) 
		{
			switch(memberName)
			{
				case  "HitSound1":
					return HitSound1;
				case  "HitSound2":
					return HitSound2;
				case  "HitSound3":
					return HitSound3;
				case  "HitSound4":
					return HitSound4;
				case  "PlayerAnims":
					return PlayerAnims;
				case  "smash":
					return smash;
				case  "ReachBar":
					return ReachBar;
				case  "SmallWhiteDot":
					return SmallWhiteDot;
				case  "PlayerHit":
					return PlayerHit;
			}
			return null;
		}
		/// <summary>
		/// Returns the shared asset for a field name, or null for an unknown name or an asset not
		/// yet loaded.
		/// </summary>
		public static object GetFile (string memberName) 
		{
			switch(memberName)
			{
				case  "HitSound1":
					return HitSound1;
				case  "HitSound2":
					return HitSound2;
				case  "HitSound3":
					return HitSound3;
				case  "HitSound4":
					return HitSound4;
				case  "PlayerAnims":
					return PlayerAnims;
				case  "smash":
					return smash;
				case  "ReachBar":
					return ReachBar;
				case  "SmallWhiteDot":
					return SmallWhiteDot;
				case  "PlayerHit":
					return PlayerHit;
			}
			return null;
		}
		/// <summary>
		/// Instance copy of the same lookup over the static assets.
		/// </summary>
		object GetMember (string memberName) 
		{
			switch(memberName)
			{
				case  "HitSound1":
					return HitSound1;
				case  "HitSound2":
					return HitSound2;
				case  "HitSound3":
					return HitSound3;
				case  "HitSound4":
					return HitSound4;
				case  "PlayerAnims":
					return PlayerAnims;
				case  "smash":
					return smash;
				case  "ReachBar":
					return ReachBar;
				case  "SmallWhiteDot":
					return SmallWhiteDot;
				case  "PlayerHit":
					return PlayerHit;
			}
			return null;
		}
		/// <summary>
		/// Records the paused state after the base class handles the instruction list.
		/// </summary>
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions) 
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		/// <summary>
		/// Registers the entity and each of its four parts, so all of them keep running while the
		/// game is paused.
		/// </summary>
		public virtual void SetToIgnorePausing () 
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.mShape);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.mSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.mHitBox);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.mRangeIndicatorSprite);
		}

		/// <summary>
		/// Only the two sprites change layer; the circle and hit box stay on their current layer.
		/// When no layer was set before, the sprites are just added to the new one.
		/// </summary>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo) 
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(mSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(mSprite, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(mRangeIndicatorSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(mRangeIndicatorSprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
	}
}
