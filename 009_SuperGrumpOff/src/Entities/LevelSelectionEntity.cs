/*
 * A level picker that shows the chosen level's name on a centered label, with arrow buttons placed
 * 120 units to its left and right. All three children are attached to this object. Each frame,
 * Activity updates the children and then polls every Xbox 360 gamepad. Left and right pushes step
 * through AvailableLevelInfo.OrderedList, wrapping at either end, and assign LevelInfo. The
 * after-set handler then writes the new level's display name, in upper case, into the label.
 * Content always goes through the global content manager, whatever name a caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using FlatRedBall.Instructions;
using FlatRedBall.Utilities;
using FlatRedBall.Performance.Measurement;
using FlatRedBall.AI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SuperGrumpOff.Entities
{
    public class LevelSelectionEntity : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
    {
        #region Fields

        private ArrowButton RightArrow;
        private ArrowButton LeftArrow;

        private TextObject TextObjectInstance;

        protected bool mIsPaused;
		
		private static string mContentManagerName;	 
		
        /// <summary>
        /// Read when the field is initialized, so GlobalContent.AvailableLevelInfo must already
        /// hold a "Level1" entry before any instance is created.
        /// </summary>
        private DataTypes.AvailableLevelInfo mLevelInfo = GlobalContent.AvailableLevelInfo["Level1"];
        
		private EventHandler mLevelInfoBeforeSet;
		private EventHandler mLevelInfoAfterSet;
		
		/// <summary>
		/// Raised from CustomActivity when a gamepad pushes DPad up or down; PostInitialize
		/// subscribes OnUpPushed and OnDownPushed, so these are non-null after construction.
		/// </summary>
		private EventHandler mUpPushed;
		private EventHandler mDownPushed;

        /// <summary>
        /// Set by AddToManagers and MoveToLayer so the entity remembers which layer its children
        /// were placed on.
        /// </summary>
        protected Layer LayerProvidedByContainer = null;

        /// <summary>
        /// These statics are shared by every instance and track which content managers
        /// LoadStaticContent has already processed.
        /// </summary>
        private static bool HasBeenLoadedWithGlobalContentManager = false;
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        public event EventHandler BeforeLevelInfoSet
        {
            add
            {
                mLevelInfoBeforeSet += value;
            }
            remove
            {
                mLevelInfoBeforeSet -= value;
            }
        }
		
        public event EventHandler AfterLevelInfoSet
        {
            add
            {
                mLevelInfoAfterSet += value;
            }
            remove
            {
                mLevelInfoAfterSet -= value;
            }
        }
        #endregion

        #region Properties

        public DataTypes.AvailableLevelInfo LevelInfo
        {
            get
            {
                return mLevelInfo;
            }
            set
            {
				// Before-set handlers still see the old level and after-set handlers see the new
				// one; OnAfterLevelInfoSet depends on this order to refresh the label. Both events
				// pass this as sender and null as the event args.
				if (mLevelInfoBeforeSet != null) { mLevelInfoBeforeSet(this, null); }
                mLevelInfo = value;
				if (mLevelInfoAfterSet != null) { mLevelInfoAfterSet(this, null); }
            }
        }

        public string Text
        {
            get { return TextObjectInstance.Text; }
            set { TextObjectInstance.Text = value; }
        }

		public static string ContentManagerName
		{
			get { return mContentManagerName; }
			set { mContentManagerName = value; }
		}

        /// <summary>
        /// Looks up the current level's Name in OrderedList; a name not in the list gives -1, which
        /// OnLeftPush turns into the last index and OnRightPush turns into 0.
        /// </summary>
        private int CurrentLevelIndex
        {
            get { return DataTypes.AvailableLevelInfo.OrderedList.IndexOf(LevelInfo.Name); }
        }

        #endregion

        #region Events

        public event EventHandler UpPushed
        {
            add { mUpPushed += value; }
            remove { mUpPushed -= value; }
        }

        public event EventHandler DownPushed
        {
            add { mDownPushed += value; }
            remove { mDownPushed -= value; }
        }

        #endregion

        public LevelSelectionEntity()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public LevelSelectionEntity(string contentManagerName)
            : this(contentManagerName, true)
        {

		}

        /// <summary>
        /// The contentManagerName argument is not used; the global content manager is assigned
        /// instead, so both shorter constructors end up there too.
        /// </summary>
        public LevelSelectionEntity(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            InitializeEntity(addToManagers);
        }
		
		/// <summary>
		/// Static content is loaded before the children are built, and PostInitialize attaches and
		/// configures them before AddToManagers registers anything.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);


			RightArrow = new ArrowButton(ContentManagerName, false);
			RightArrow.Name = "RightArrow";
			LeftArrow = new ArrowButton(ContentManagerName, false);
			LeftArrow.Name = "LeftArrow";
			TextObjectInstance = new TextObject(ContentManagerName, false);
			TextObjectInstance.Name = "TextObjectInstance";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
		}

        /// <summary>
        /// The entity is registered with the SpriteManager first, then its children, and
        /// CustomInitialize runs last.
        /// </summary>
        public virtual void AddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

		/// <summary>
		/// Children update before input is polled, so a level change made this frame shows up in
		/// the label text, not in the children's own activity.
		/// </summary>
		public virtual void Activity()
		{
			RightArrow.Activity();
			LeftArrow.Activity();
			TextObjectInstance.Activity();

            CustomActivity();
		}
		
		/// <summary>
		/// Each child is destroyed and then detached from this entity; the null checks cover
		/// children that were never created.
		/// </summary>
		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
    
			if(RightArrow != null)
			{
				RightArrow.Destroy();
				RightArrow.Detach();
			}
			if(LeftArrow != null)
			{
				LeftArrow.Destroy();
				LeftArrow.Detach();
			}
			if(TextObjectInstance != null)
			{
				TextObjectInstance.Destroy();
				TextObjectInstance.Detach();
			}


            CustomDestroy();
		}

        public virtual void PostInitialize()
        {
            // The ShapeManager suppress flag is saved here and restored at the end, so shapes made
            // visible during setup are not added to the ShapeManager.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            UpPushed += OnUpPushed;
            DownPushed += OnDownPushed;
            AfterLevelInfoSet += OnAfterLevelInfoSet;
            // CopyAbsoluteToRelative followed by AttachTo(this, false) keeps the child's current
            // position as its offset; once attached, the next check takes the RelativeX branch, so
            // 120 becomes an offset from this entity.
            if(RightArrow.Parent == null)
            {
                RightArrow.CopyAbsoluteToRelative();
                RightArrow.AttachTo(this, false);
            }
            if(RightArrow.Parent == null)
            {
                RightArrow.X = 120f;
            }
            else
            {
                RightArrow.RelativeX = 120f;
            }
            RightArrow.CurrentDirectionState = SuperGrumpOff.Entities.ArrowButton.Direction.Right;
            if(LeftArrow.Parent == null)
            {
                LeftArrow.CopyAbsoluteToRelative();
                LeftArrow.AttachTo(this, false);
            }
            if(LeftArrow.Parent == null)
            {
                LeftArrow.X = -120f;
            }
            else
            {
                LeftArrow.RelativeX = -120f;
            }
            LeftArrow.CurrentDirectionState = SuperGrumpOff.Entities.ArrowButton.Direction.Left;
            if(TextObjectInstance.Parent == null)
            {
                TextObjectInstance.CopyAbsoluteToRelative();
                TextObjectInstance.AttachTo(this, false);
            }
            TextObjectInstance.Text = "LEVEL NAME HERE";
            TextObjectInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Position and rotation are zeroed while the children are added and then restored, so the
        /// children are added as if this entity sat at the origin. Setting LevelInfo fires the
        /// after-set handler, but the Text assignment after it runs later, so the label shows the
        /// placeholder until LevelInfo changes again.
        /// </summary>
        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            float oldXRotation = RotationX;
            float oldYRotation = RotationY;
            float oldZRotation = RotationZ;
            float oldXPosition = X;
            float oldYPosition = Y;
            float oldZPosition = Z;
            X = 0f;
            Y = 0f;
            Z = 0f;
            RotationX = 0f;
            RotationY = 0f;
            RotationZ = 0f;
            RightArrow.AddToManagers(layerToAddTo);
            if(RightArrow.Parent == null)
            {
                RightArrow.X = 120f;
            }
            else
            {
                RightArrow.RelativeX = 120f;
            }
            RightArrow.CurrentDirectionState = SuperGrumpOff.Entities.ArrowButton.Direction.Right;
            LeftArrow.AddToManagers(layerToAddTo);
            if(LeftArrow.Parent == null)
            {
                LeftArrow.X = -120f;
            }
            else
            {
                LeftArrow.RelativeX = -120f;
            }
            LeftArrow.CurrentDirectionState = SuperGrumpOff.Entities.ArrowButton.Direction.Left;
            TextObjectInstance.AddToManagers(layerToAddTo);
            TextObjectInstance.Text = "LEVEL NAME HERE";
            TextObjectInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            X = oldXPosition;
            Y = oldYPosition;
            Z = oldZPosition;
            RotationX = oldXRotation;
            RotationY = oldYRotation;
            RotationZ = oldZRotation;
            LevelInfo = SuperGrumpOff.GlobalContent.AvailableLevelInfo["Level1"];
            Text = "LEVEL NAME HERE";
        }

        /// <summary>
        /// Dependencies are updated first so absolute positions are current before this entity and
        /// each child stop being updated automatically.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();


            SpriteManager.ConvertToManuallyUpdated(this);
			RightArrow.ConvertToManuallyUpdated();
			LeftArrow.ConvertToManuallyUpdated();
			TextObjectInstance.ConvertToManuallyUpdated();
        }
		
        /// <summary>
        /// A null or empty name throws, even though the value is then replaced with the global
        /// content manager's name.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }


            #region Load the content
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            if (contentManagerName == FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;

            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            // Each manager name is recorded once, so the registration block runs only on the first
            // load into that manager.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                // The lock guards mRegisteredUnloads; an unload callback is added only for
                // non-global managers and only once per name.
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelSelectionEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

            }
			// Child entity types load their static content into the same manager.
			ArrowButton.LoadStaticContent(contentManagerName);
			TextObject.LoadStaticContent(contentManagerName);


            #endregion
            CustomLoadStaticContent(contentManagerName);
        }
		/// <summary>
		/// There is no static content of this type to release.
		/// </summary>
		public static void UnloadStaticContent () 
		{

		}


        #region GetFile / GetObject

        /// <summary>
        /// Returns null for every name, as do GetFile and GetMember below.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

		public static object GetFile (string memberName)
		{
			return null;
		}

        object GetMember(string memberName)
        {
            return null;
        }

        #endregion


        /// <summary>
        /// The base class handles the instructions, then the paused state is recorded.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
		
        /// <summary>
        /// The entity and each child are registered so that instruction pausing skips them.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			RightArrow.SetToIgnorePausing();
			LeftArrow.SetToIgnorePausing();
			TextObjectInstance.SetToIgnorePausing();
        }
		
		/// <summary>
		/// Only the children are moved, since this object draws nothing itself; the layer is
		/// recorded for later use.
		/// </summary>
		public virtual void MoveToLayer(Layer layerToMoveTo)
		{
			RightArrow.MoveToLayer(layerToMoveTo);
			LeftArrow.MoveToLayer(layerToMoveTo);
			TextObjectInstance.MoveToLayer(layerToMoveTo);
			this.LayerProvidedByContainer = layerToMoveTo;
		}

        #region Custom Code

        private void CustomInitialize()
        {

        }

        private void CustomActivity()
        {
            // Every pad is checked, so two pads pushing left in the same frame move the selection
            // back two levels, and each push plays a sound. Left and right are tested
            // independently: pushing both in one frame leaves the selection where it was but plays
            // the sound twice.
            foreach (Xbox360GamePad gamePad in InputManager.Xbox360GamePads)
            {
                if (gamePad.ButtonPushed(Xbox360GamePad.Button.DPadLeft) || gamePad.LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Left))
                {
                    OnLeftPush();
                    SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Throw);
                }
                if (gamePad.ButtonPushed(Xbox360GamePad.Button.DPadRight) || gamePad.LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Right))
                {
                    OnRightPush();
                    SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Throw);
                }
                // Up and down play no sound; they only forward the push to any subscribers.
                if (gamePad.ButtonPushed(Xbox360GamePad.Button.DPadUp) && mUpPushed != null)
                {
                    mUpPushed(this, null);
                }
                if (gamePad.ButtonPushed(Xbox360GamePad.Button.DPadDown) && mDownPushed != null)
                {
                    mDownPushed(this, null);
                }
            }
        }

        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        /// <summary>
        /// Runs after every LevelInfo assignment, including the default set in
        /// AddToManagersBottomUp.
        /// </summary>
        private void OnAfterLevelInfoSet(object sender, EventArgs e)
        {
            Text = LevelInfo.DisplayName.ToUpper();
        }

        /// <summary>
        /// With three levels, index 1 becomes 0 and index 0 wraps to 2. The wrap bound comes from
        /// AvailableLevelInfo.Count, so OrderedList needs at least that many entries.
        /// </summary>
        private void OnLeftPush()
        {
            int index = CurrentLevelIndex;
            if (index > 0)
            {
                index--;
            }
            else
            {
                index = GlobalContent.AvailableLevelInfo.Count - 1;
            }
            LevelInfo = GlobalContent.AvailableLevelInfo[DataTypes.AvailableLevelInfo.OrderedList[index]];
        }

        /// <summary>
        /// With three levels, index 0 becomes 1 and index 2 wraps to 0.
        /// </summary>
        private void OnRightPush()
        {
            int index = CurrentLevelIndex;
            if (index < GlobalContent.AvailableLevelInfo.Count - 1)
            {
                index++;
            }
            else
            {
                index = 0;
            }
            LevelInfo = GlobalContent.AvailableLevelInfo[DataTypes.AvailableLevelInfo.OrderedList[index]];
        }

        /// <summary>
        /// Subscribed in PostInitialize; this handler and OnDownPushed do nothing, so up and down
        /// only reach outside subscribers.
        /// </summary>
        private void OnUpPushed(object sender, EventArgs e)
        {

        }

        private void OnDownPushed(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
