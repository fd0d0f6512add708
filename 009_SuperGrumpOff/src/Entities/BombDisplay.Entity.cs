/*
 * Shows a bomb, two "x"-prefixed counters and a skull sprite grouped under one movable object,
 * with all four children attached to it. Construction loads shared animation chains for the
 * content manager, creates the children, attaches and offsets them in PostInitialize, and can then
 * register everything through AddToManagers. Setting BombCount, DeathCount or PlayerIndex raises
 * before and after events. The after handlers wired in PostInitialize rewrite the counter texts
 * and swap the skull's chain list. The chain fields are static and shared by every instance, so
 * LoadStaticContent must run before a PlayerIndex change can pick a loaded list.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using FlatRedBall.Screens;
#endregion

namespace SuperGrumpOff.Entities
{
	public class BombDisplay : PositionedObject, IDestroyable, IVisible
	{
        #region Variables
        /// <summary>
        /// Starts at 99, matching the "x99" text that PostInitialize writes before any setter has
        /// run.
        /// </summary>
        private int mBombCount = 99;
        public event System.EventHandler BeforeBombCountSet;
        public event System.EventHandler AfterBombCountSet;
        /// <summary>
        /// Each set raises BeforeBombCountSet, stores the value, then raises AfterBombCountSet,
        /// even if the value is unchanged; both events pass null EventArgs. The after handler
        /// rewrites TextObjectInstance, so setting 7 shows "x7".
        /// </summary>
        public int BombCount
        {
            get
            {
                return mBombCount;
            }
            set
            {
                if (BeforeBombCountSet != null)
                {
                    BeforeBombCountSet(this, null);
                }
                mBombCount = value;
                if (AfterBombCountSet != null)
                {
                    AfterBombCountSet(this, null);
                }
            }
        }
        private int mDeathCount = 5;
        public event System.EventHandler BeforeDeathCountSet;
        public event System.EventHandler AfterDeathCountSet;
        /// <summary>
        /// Uses the same before, store, after order as BombCount; the after handler writes
        /// KillsTextDisplay. There is no range check, so -1 displays as "x-1".
        /// </summary>
        public int DeathCount
        {
            get
            {
                return mDeathCount;
            }
            set
            {
                if (BeforeDeathCountSet != null)
                {
                    BeforeDeathCountSet(this, null);
                }
                mDeathCount = value;
                if (AfterDeathCountSet != null)
                {
                    AfterDeathCountSet(this, null);
                }
            }
        }
        private int mPlayerIndex = 0;
        public event System.EventHandler BeforePlayerIndexSet;
        public event System.EventHandler AfterPlayerIndexSet;
        /// <summary>
        /// Only 0 to 3 choose a chain list in OnAfterPlayerIndexSet; any other value keeps the
        /// skull's current chains but still resets its chain name to "Die".
        /// </summary>
        public int PlayerIndex
        {
            get
            {
                return mPlayerIndex;
            }
            set
            {
                if (BeforePlayerIndexSet != null)
                {
                    BeforePlayerIndexSet(this, null);
                }
                mPlayerIndex = value;
                if (AfterPlayerIndexSet != null)
                {
                    AfterPlayerIndexSet(this, null);
                }
            }
        }
        protected bool mVisible = true;
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        /// <summary>
        /// Stores only this object's own flag and raises the events; the setter itself does not
        /// touch any child object.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
        bool mIgnoresParentVisibility;
        public bool IgnoresParentVisibility
        {
            get
            {
                return mIgnoresParentVisibility;
            }
            set
            {
                mIgnoresParentVisibility = value;
            }
        }
        /// <summary>
        /// True only when this object is visible and, unless IgnoresParentVisibility is set, its
        /// parent is absolutely visible, checked recursively up the chain. A parent that does not
        /// implement IVisible never hides this object.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && !(Parent != null && !IgnoresParentVisibility &&
                    Parent is IVisible && !(Parent as IVisible).AbsoluteVisible);
            }
        }
        /// <summary>
        /// Exposes the parent only when it implements IVisible; any other parent reads as null
        /// here.
        /// </summary>
        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }
        /// <summary>
        /// Static, so all instances share one value; both the constructor and LoadStaticContent
        /// overwrite it, and the last name written applies everywhere.
        /// </summary>
        public static string ContentManagerName
        {
            get;
            set;
        }
        /// <summary>
        /// Chain lists shared by every instance; PlayerIndex 0 to 3 maps to Char0Chains through
        /// Char3Chains for SkullSprite.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char1Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char2Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char3Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char0Chains;
        Bomb BombInstance;
        TextObject TextObjectInstance;
        FlatRedBall.Sprite SkullSprite;
        TextObject KillsTextDisplay;
        /// <summary>
        /// Set to true by Pause; nothing in this class sets it back to false.
        /// </summary>
        protected bool mIsPaused;
        /// <summary>
        /// Once any load has used the global content manager, a later load with a different manager
        /// throws.
        /// </summary>
        static bool HasBeenLoadedWithGlobalContentManager = false;
        static object mLockObject = new object();
        /// <summary>
        /// mRegisteredUnloads lists managers that already hold the unload callback, so it is added
        /// only once per manager; LoadedContentManagers lists managers whose chains have been
        /// loaded.
        /// </summary>
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
        #endregion


        #region Methods

        /// <summary>
        /// Reads the current screen's content manager, so a screen must be active when this
        /// overload is used.
        /// </summary>
        public BombDisplay() 
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

		public BombDisplay(string contentManagerName)
            : this(contentManagerName, true)
		{
		}

        /// <summary>
        /// ContentManagerName is set before InitializeEntity because LoadStaticContent and the
        /// child constructors there read it.
        /// </summary>
        public BombDisplay(string contentManagerName, bool addToManagers) : 
                base()
        {
            ContentManagerName = contentManagerName;
            
            InitializeEntity(addToManagers);
        }

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

		/// <summary>
		/// Children are created with addToManagers false, so they are registered only in
		/// AddToManagersBottomUp, after PostInitialize has attached and placed them.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			BombInstance = new Bomb(ContentManagerName, false);
			BombInstance.Name = "BombInstance";


			TextObjectInstance = new TextObject(ContentManagerName, false);
			TextObjectInstance.Name = "TextObjectInstance";


			SkullSprite = new FlatRedBall.Sprite();


			KillsTextDisplay = new TextObject(ContentManagerName, false);
			KillsTextDisplay.Name = "KillsTextDisplay";



			// PostInitialize also subscribes the after-set handlers, so property changes update
			// the display from here on.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

        /// <summary>
        /// The layer is kept so MoveToLayer knows which layer to take SkullSprite out of later.
        /// </summary>
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }


        /// <summary>
        /// Forwards the per-frame call to the three children that have an Activity method;
        /// SkullSprite gets no call here.
        /// </summary>
        public virtual void Activity()
        {
            BombInstance.Activity();
            
            TextObjectInstance.Activity();
            
            KillsTextDisplay.Activity();

            CustomActivity();
        }

		/// <summary>
		/// Removes this object first, then tears down each child; the null checks skip any child
		/// that was never created. SkullSprite is a plain sprite, so it goes through
		/// SpriteManager.RemoveSprite instead of Destroy.
		/// </summary>
		public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);


			if (BombInstance != null)
			{
				BombInstance.Destroy();
                BombInstance.Detach();
			}

			if (TextObjectInstance != null)
			{
				TextObjectInstance.Destroy();
                TextObjectInstance.Detach();
			}

			if (SkullSprite != null)
			{
				SkullSprite.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(SkullSprite);
			}

			if (KillsTextDisplay != null)
			{
				KillsTextDisplay.Destroy();
                KillsTextDisplay.Detach();
			}


            CustomDestroy();
        }


        /// <summary>
        /// Turns on ShapeManager's suppress-adding flag while the children are configured and
        /// restores the saved value at the end.
        /// </summary>
        public virtual void PostInitialize()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;

			AfterBombCountSet += this.OnAfterBombCountSet;
			AfterDeathCountSet += this.OnAfterDeathCountSet;
			AfterPlayerIndexSet += this.OnAfterPlayerIndexSet;

            // Copying absolute to relative first, then attaching with false, makes the child's
            // current position its offset from this object.
            if (BombInstance.Parent == null)
            {
			    BombInstance.CopyAbsoluteToRelative();
			    BombInstance.AttachTo(this, false);
            }
			BombInstance.CurrentFuseState = Bomb.Fuse.Unlit;
            if (TextObjectInstance.Parent == null)
            {
			    TextObjectInstance.CopyAbsoluteToRelative();
			    TextObjectInstance.AttachTo(this, false);
            }
			// After the attach above the parent is normally set, so RelativeX 8 places the text 8
			// units right of this object; the X branch only runs for an unattached child.
			if (TextObjectInstance.Parent == null)
			{
			    TextObjectInstance.X = 8f;
			}
			else
			{
			    TextObjectInstance.RelativeX = 8f;
			}
            if (SkullSprite.Parent == null)
            {
			    SkullSprite.CopyAbsoluteToRelative();
			    SkullSprite.AttachTo(this, false);
            }
			SkullSprite.AnimationChains = Char0Chains;
			SkullSprite.TextureScale = 1f;
			// With the parent set, the skull sits 18 units below this object, next to the kills
			// text at offset (8, -20).
			if (SkullSprite.Parent == null)
			{
			    SkullSprite.Y = -18f;
			}
			else
			{
			    SkullSprite.RelativeY = -18f;
			}
			SkullSprite.CurrentChainName = "Die";
			// Disabling animation-relative position stops animation frames from shifting the skull
			// away from its -18 offset.
			SkullSprite.UseAnimationRelativePosition = false;
            if (KillsTextDisplay.Parent == null)
            {
			    KillsTextDisplay.CopyAbsoluteToRelative();
			    KillsTextDisplay.AttachTo(this, false);
            }
			if (KillsTextDisplay.Parent == null)
			{
			    KillsTextDisplay.X = 8f;
			}
			else
			{
			    KillsTextDisplay.RelativeX = 8f;
			}
			if (KillsTextDisplay.Parent == null)
			{
			    KillsTextDisplay.Y = -20f;
			}
			else
			{
			    KillsTextDisplay.RelativeY = -20f;
			}
			// This text is temporary: DeathCount starts at 5, and AddToManagersBottomUp later sets
			// DeathCount = 5 through the property, which rewrites it to "x5".
			KillsTextDisplay.Text = "x99";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
        
        /// <summary>
        /// Zeroes this object's position and rotation while the children are registered and placed,
        /// then restores the saved values.
        /// </summary>
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Let's store these variables so that
            // we don't have to keep allocating them.  The
            // old ones will be set later in this function.
            float oldRotationX = this.RotationX;
            float oldRotationY = this.RotationY;
            float oldRotationZ = this.RotationZ;
            float oldX = this.X;
            float oldY = this.Y;
            float oldZ = this.Z;

            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.RotationX = 0;
            this.RotationY = 0;
            this.RotationZ = 0;
			BombInstance.AddToManagers(layerToAddTo);
			// Repeats the settings from PostInitialize, so they apply again once the children are
			// in the managers.
			BombInstance.CurrentFuseState = Bomb.Fuse.Unlit;
			TextObjectInstance.AddToManagers(layerToAddTo);
			if (TextObjectInstance.Parent == null)
			{
			    TextObjectInstance.X = 8f;
			}
			else
			{
			    TextObjectInstance.RelativeX = 8f;
			}
			// SkullSprite is a plain sprite, so it goes through SpriteManager.AddToLayer rather
			// than an AddToManagers method.
			FlatRedBall.SpriteManager.AddToLayer(SkullSprite, layerToAddTo);
			SkullSprite.AnimationChains = Char0Chains;
			SkullSprite.TextureScale = 1f;
			if (SkullSprite.Parent == null)
			{
			    SkullSprite.Y = -18f;
			}
			else
			{
			    SkullSprite.RelativeY = -18f;
			}
			SkullSprite.CurrentChainName = "Die";
			SkullSprite.UseAnimationRelativePosition = false;
			KillsTextDisplay.AddToManagers(layerToAddTo);
			if (KillsTextDisplay.Parent == null)
			{
			    KillsTextDisplay.X = 8f;
			}
			else
			{
			    KillsTextDisplay.RelativeX = 8f;
			}
			if (KillsTextDisplay.Parent == null)
			{
			    KillsTextDisplay.Y = -20f;
			}
			else
			{
			    KillsTextDisplay.RelativeY = -20f;
			}
			KillsTextDisplay.Text = "x99";
            

            this.X = oldX;
            this.Y = oldY;
            this.Z = oldZ;
            this.RotationX = oldRotationX;
            this.RotationY = oldRotationY;
            this.RotationZ = oldRotationZ;

            // Going through the properties fires the after handlers: the texts become "x99" and
            // "x5", and PlayerIndex 0 sets the skull to Char0Chains with chain "Die".
            BombCount = 99;
            DeathCount = 5;
            PlayerIndex = 0;


        }
        
        /// <summary>
        /// Dependencies are updated deeply first so absolute positions are current before this
        /// object and its children switch to manual updating.
        /// </summary>
        public virtual void ConvertToManuallyUpdated () 
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            BombInstance.ConvertToManuallyUpdated();
            TextObjectInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SkullSprite);
            KillsTextDisplay.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Throws for a null or empty name before touching any state.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            #region Security Checks
            // Overwrites the shared static name, which the unload registration below reads.
            ContentManagerName = contentManagerName;
            if (contentManagerName == FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            #endregion


            bool registerUnload = false;
            // Chains load only the first time a manager name is seen; later calls skip to the
            // children's static content.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                
                lock (mLockObject)
                {
                    // The global manager never gets the unload callback.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BombDisplayStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // registerUnload becomes true if any of the four files was not already loaded in
                // this manager.
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char1Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char2Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char3Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char0Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName);
            }
			// The child types' static content loads on every call, not only the first one for each
			// manager.
			Bomb.LoadStaticContent(contentManagerName);
			TextObject.LoadStaticContent(contentManagerName);
	        if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
	        {
                lock (mLockObject)
                {
                    // The list check keeps the callback to one registration per manager, even if
                    // the block above already added it.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BombDisplayStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
	        }

            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Removes the oldest entry from both lists, not the entry for the manager being unloaded,
        /// and clears the chains only when no entries remain. For example, after loads with
        /// managers A and B, the first unload keeps the chains and the second one clears them.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (Char1Chains != null)
                {
                    Char1Chains = null;
                }
                if (Char2Chains != null)
                {
                    Char2Chains = null;
                }
                if (Char3Chains != null)
                {
                    Char3Chains = null;
                }
                if (Char0Chains != null)
                {
                    Char0Chains = null;
                }
            }
        }

        /// <summary>
        /// Returns the chain list for a field name, or null for any other name.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "Char1Chains":
                    return Char1Chains;
                case  "Char2Chains":
                    return Char2Chains;
                case  "Char3Chains":
                    return Char3Chains;
                case  "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        /// <summary>
        /// Returns the same values as GetStaticMember, with null for an unknown name.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "Char1Chains":
                    return Char1Chains;
                case  "Char2Chains":
                    return Char2Chains;
                case  "Char3Chains":
                    return Char3Chains;
                case  "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        /// <summary>
        /// Instance lookup that still returns the shared static chain lists.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "Char1Chains":
                    return Char1Chains;
                case  "Char2Chains":
                    return Char2Chains;
                case  "Char3Chains":
                    return Char3Chains;
                case  "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        #region Event Functions

		/// <summary>
		/// Runs after every BombCount set and rebuilds the text from the stored value.
		/// </summary>
		private void OnAfterBombCountSet(object sender, System.EventArgs e)
		{
			TextObjectInstance.Text = "x" + BombCount.ToString();
		}
		private void OnAfterDeathCountSet(object sender, System.EventArgs e)
		{
			KillsTextDisplay.Text = "x" + DeathCount.ToString();
		}
		/// <summary>
		/// Runs after PlayerIndex changes; the chain name is set again after the switch so the
		/// newly chosen list plays "Die".
		/// </summary>
		private void OnAfterPlayerIndexSet(object sender, System.EventArgs e)
		{
			switch (PlayerIndex)
			{
			case 0:
			    SkullSprite.AnimationChains = Char0Chains;
			    break;
			case 1:
			    SkullSprite.AnimationChains = Char1Chains;
			    break;
			case 2:
			    SkullSprite.AnimationChains = Char2Chains;
			    break;
			case 3:
			    SkullSprite.AnimationChains = Char3Chains;
			    break;
			}
			SkullSprite.CurrentChainName = "Die";
		}

        #endregion

        #region Custom Code

        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        #endregion


        #region Hacked Overrides

        /// <summary>
        /// Pauses through the base class and then records the paused state.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        #endregion
        /// <summary>
        /// SkullSprite is a plain sprite, so it is registered directly with InstructionManager; the
        /// other children use their own methods.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
			BombInstance.SetToIgnorePausing();
			TextObjectInstance.SetToIgnorePausing();
			InstructionManager.IgnorePausingFor(SkullSprite);
			KillsTextDisplay.SetToIgnorePausing();
        }

        /// <summary>
        /// Only SkullSprite is taken out of the old layer here; each child object handles its own
        /// move. LayerProvidedByContainer is updated last, so the next call removes the skull from
        /// the right layer.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
			BombInstance.MoveToLayer(layerToMoveTo);
			TextObjectInstance.MoveToLayer(layerToMoveTo);
			if (LayerProvidedByContainer !=  null)
			{
			    LayerProvidedByContainer.Remove(SkullSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(SkullSprite, layerToMoveTo);
			KillsTextDisplay.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

		#endregion



    }
	/// <summary>
	/// Sets Visible on each item in order; an empty list is left unchanged.
	/// </summary>
	public static class BombDisplayExtensionMethods
	{
		public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<BombDisplay> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				list[i].Visible = value;
			}
		}
	}
}
