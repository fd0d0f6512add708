/*
 * Shows a text banner that moves between two vertical positions: Hidden places it at Y 1000 and
 * Shown at Y 0, relative to its parent when it has one. The CurrentState setter raises
 * BeforeCurrentStateSet, moves the object, then raises AfterCurrentStateSet. The handler wired up
 * in PostInitialize answers each switch to Shown by scheduling a return to Hidden after
 * SecondsToDisplay. Show sets the text and the state in one call. Construction loads static
 * content, creates the text object and background sprite, attaches both as children, and then adds
 * everything to the managers on the given layer.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;
namespace SuperGrumpOff.Entities
{
	public class ToastMessage : PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Hidden = 2,
			Shown = 3
		}

		private static bool HasBeenLoadedWithGlobalContentManager = false;
		private static object mLockObject = new object();
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Only stored and returned here; PreloadStateContent does not change it.
		/// </summary>
		private static VariableState mLoadingState = VariableState.Uninitialized;

		private TextObject TextObjectInstance;
		private Sprite BackgroundSprite;
		protected bool mIsPaused;
		/// <summary>
		/// Kept as an int so that values outside the enum can be held; the getter reports them as
		/// Unknown.
		/// </summary>
		protected int mCurrentState = 0;
		/// <summary>
		/// The number of seconds a shown message stays up before it is hidden;
		/// AddToManagersBottomUp resets it to 10.
		/// </summary>
		public float SecondsToDisplay = 10f;
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

		public static string ContentManagerName { get; set; }

		public event EventHandler BeforeCurrentStateSet;
		public event EventHandler AfterCurrentStateSet;

		public VariableState CurrentState
		{
			get
			{
				// For example, 3 maps to Shown, while 7 is not defined in the enum and reads as
				// Unknown.
				if (Enum.IsDefined(typeof(VariableState), mCurrentState))
				{
					return (VariableState)mCurrentState;
				}
				else
				{
					return VariableState.Unknown;
				}
			}
			set
			{
				if (BeforeCurrentStateSet != null)
				{
					BeforeCurrentStateSet(this, null);
				}
				mCurrentState = (int)value;
				// Uninitialized and Unknown fall through the switch without moving anything, but
				// both events are still raised.
				switch (CurrentState)
				{
					case VariableState.Hidden:
						if (Parent == null)
						{
							Y = 1000f;
						}
						else
						{
							RelativeY = 1000f;
						}
						break;
					case VariableState.Shown:
						if (Parent == null)
						{
							Y = 0f;
						}
						else
						{
							RelativeY = 0f;
						}
						break;
				}
				if (AfterCurrentStateSet != null)
				{
					AfterCurrentStateSet(this, null);
				}
			}
		}

		public static VariableState LoadingState
		{
			get
			{
				return mLoadingState;
			}
			set
			{
				mLoadingState = value;
			}
		}

		public ToastMessage()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public ToastMessage(string contentManagerName)
			: this(contentManagerName, true)
		{
		}

		public ToastMessage(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			// The text object is created without being added to the managers; it joins them later
			// in AddToManagersBottomUp together with the entity.
			TextObjectInstance = new TextObject(ContentManagerName, false);
			TextObjectInstance.Name = "TextObjectInstance";
			BackgroundSprite = new Sprite();
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			TextObjectInstance.Activity();
			CustomActivity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			// The null checks let Destroy run on a partly constructed entity.
			if (TextObjectInstance != null)
			{
				TextObjectInstance.Destroy();
				TextObjectInstance.Detach();
			}
			if (BackgroundSprite != null)
			{
				BackgroundSprite.Detach();
				SpriteManager.RemoveSprite(BackgroundSprite);
			}
			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Subscribing here, during construction, is what makes every switch to Shown schedule
			// its own hide.
			AfterCurrentStateSet += OnAfterCurrentStateSet;
			// Attach only when no parent is set yet, so a child placed elsewhere beforehand is
			// left where it is.
			if (TextObjectInstance.Parent == null)
			{
				TextObjectInstance.CopyAbsoluteToRelative();
				TextObjectInstance.AttachTo(this, false);
			}
			// A child is layered by RelativeZ and a free object by Z. The text at 11 sits in front
			// of the background at 10.
			if (TextObjectInstance.Parent == null)
			{
				TextObjectInstance.Z = 11f;
			}
			else
			{
				TextObjectInstance.RelativeZ = 11f;
			}
			TextObjectInstance.Text = "Message";
			TextObjectInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextObjectInstance.TextInstanceVerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Center;
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.CopyAbsoluteToRelative();
				BackgroundSprite.AttachTo(this, false);
			}
			BackgroundSprite.Height = 70f;
			BackgroundSprite.Width = 1000f;
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.Z = 10f;
			}
			else
			{
				BackgroundSprite.RelativeZ = 10f;
			}
			// The earlier ShapeManager setting is put back, so this suppression covers only the
			// setup of the children.
			ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// The entity's transform is saved and zeroed while the children are added and
			// configured, then restored from these locals at the end.
			float oldRotationX = RotationX;
			float oldRotationY = RotationY;
			float oldRotationZ = RotationZ;
			float oldX = X;
			float oldY = Y;
			float oldZ = Z;
			X = 0f;
			Y = 0f;
			Z = 0f;
			RotationX = 0f;
			RotationY = 0f;
			RotationZ = 0f;
			// Adding to the managers re-applies the same values as PostInitialize, so the text and
			// background end up with identical settings on whichever layer they are added to.
			TextObjectInstance.AddToManagers(layerToAddTo);
			if (TextObjectInstance.Parent == null)
			{
				TextObjectInstance.Z = 11f;
			}
			else
			{
				TextObjectInstance.RelativeZ = 11f;
			}
			TextObjectInstance.Text = "Message";
			TextObjectInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextObjectInstance.TextInstanceVerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Center;
			SpriteManager.AddToLayer(BackgroundSprite, layerToAddTo);
			BackgroundSprite.Height = 70f;
			BackgroundSprite.Width = 1000f;
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.Z = 10f;
			}
			else
			{
				BackgroundSprite.RelativeZ = 10f;
			}
			X = oldX;
			Y = oldY;
			Z = oldZ;
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
			SecondsToDisplay = 10f;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			TextObjectInstance.ConvertToManuallyUpdated();
			SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			if (contentManagerName == FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ToastMessageStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			// The child TextObject type loads its own static content for the same manager.
			TextObject.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
		}

		/// <summary>
		/// Sets a velocity that reaches the target in secondsToTake. For example, from Y 0 to
		/// Hidden over 2 seconds, YVelocity is (1000 - 0) / 2 = 500. The returned instruction fires
		/// at the end and stops the motion.
		/// </summary>
		public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch (stateToInterpolateTo)
			{
				case VariableState.Hidden:
					// RelativeYVelocity is used when there is a parent, so the movement happens in
					// the parent's space.
					if (Parent != null)
					{
						RelativeYVelocity = (1000f - RelativeY) / (float)secondsToTake;
					}
					else
					{
						YVelocity = (1000f - Y) / (float)secondsToTake;
					}
					break;
				case VariableState.Shown:
					if (Parent != null)
					{
						RelativeYVelocity = (0f - RelativeY) / (float)secondsToTake;
					}
					else
					{
						YVelocity = (0f - Y) / (float)secondsToTake;
					}
					break;
			}
			// This instruction is added to the entity's own Instructions, so pausing the entity
			// delays it as well.
			var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
			Instructions.Add(instruction);
			return instruction;
		}

		public void StopStateInterpolation(VariableState stateToStop)
		{
			switch (stateToStop)
			{
				case VariableState.Hidden:
				case VariableState.Shown:
					if (Parent != null)
					{
						RelativeYVelocity = 0f;
					}
					else
					{
						YVelocity = 0f;
					}
					break;
			}
			// Setting the state at the end snaps the Y position exactly onto the target and raises
			// the events; reaching Shown here also schedules the automatic hide.
			CurrentState = stateToStop;
		}

		/// <summary>
		/// Blends the Y of the two states linearly. For example, Shown to Hidden at 0.25 gives 0 ×
		/// 0.75 + 1000 × 0.25 = 250.
		/// </summary>
		public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
		{
			if (float.IsNaN(interpolationValue))
			{
				throw new Exception("interpolationValue cannot be NaN");
			}
			float yFirstValue = 0f;
			float ySecondValue = 0f;
			switch (firstState)
			{
				case VariableState.Hidden:
					yFirstValue = 1000f;
					break;
				case VariableState.Shown:
					yFirstValue = 0f;
					break;
			}
			switch (secondState)
			{
				case VariableState.Hidden:
					ySecondValue = 1000f;
					break;
				case VariableState.Shown:
					ySecondValue = 0f;
					break;
			}
			if (Parent != null)
			{
				RelativeY = yFirstValue * (1f - interpolationValue) + ySecondValue * interpolationValue;
			}
			else
			{
				Y = yFirstValue * (1f - interpolationValue) + ySecondValue * interpolationValue;
			}
			// mCurrentState is written directly, so no events fire and no hide is scheduled. The
			// state stays firstState until the value reaches 1.
			if (interpolationValue < 1f)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}

		public static void PreloadStateContent(VariableState state, string contentManagerName)
		{
			// Only records the content manager name; no state has content to preload.
			ContentManagerName = contentManagerName;
		}

		[Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			return null;
		}

		public static object GetFile(string memberName)
		{
			return null;
		}

		public override void Pause(InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			InstructionManager.IgnorePausingFor(this);
			TextObjectInstance.SetToIgnorePausing();
			InstructionManager.IgnorePausingFor(BackgroundSprite);
		}

		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			TextObjectInstance.MoveToLayer(layerToMoveTo);
			// The sprite is removed from the previous layer only if one was recorded; otherwise it
			// is just added to the new layer.
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(BackgroundSprite);
			}
			SpriteManager.AddToLayer(BackgroundSprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		/// <summary>
		/// Initializes the ToastMessage.
		/// </summary>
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
        /// <summary>
        /// Changing the state raises AfterCurrentStateSet, which schedules the hide.
        /// </summary>
        public void Show(string message)
        {
            TextObjectInstance.Text = message;
            CurrentState = VariableState.Shown;
        }
        private int mShowCount;
        /// <summary>
        /// Each show stamps its own number. A scheduled hide runs only if no later show has
        /// happened in the meantime. For example, showing at 0 s and again at 5 s with 10 s display
        /// time skips the hide at 10 s and hides at 15 s.
        /// </summary>
        private void OnAfterCurrentStateSet(object sender, EventArgs e)
        {
            if (CurrentState == VariableState.Shown)
            {
                int showNumber = ++mShowCount;
                this
                    .Call(() => { if (showNumber == mShowCount) CurrentState = VariableState.Hidden; })
                    .After(SecondsToDisplay);
            }
        }
	}
}
