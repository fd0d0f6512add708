#if FRB_MDX
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using EvnoTor.Mechanics;
using EvnoTor.Entities;
using EvnoTor.Screens;
#else
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using EvnoTor.Mechanics;
using EvnoTor.Entities;
using EvnoTor.Screens;
#endif

namespace EvnoTor.Entities.Activators.Puzzle
{
	public class Door : EvnoTor.Entities.Activator, FlatRedBall.Graphics.IDestroyable
	{
        bool isSmall = true;
        bool isOne = false;
        Microsoft.Xna.Framework.Audio.SoundEffectInstance sound;

		protected int mCurrentState;
		protected static Texture2D door_open;
		protected static Texture2D door_broken_large;
		protected static Texture2D door_broken_small;
		protected static Texture2D door_closed_large;
		protected static Texture2D door_closed_small;
		protected static Microsoft.Xna.Framework.Audio.SoundEffect SFX_DoorOpen;
		protected static Texture2D staberl_closed;
		protected static Texture2D staberl_open;

		public static new string ContentManagerName
		{
			get
			{
				return GameEntity.ContentManagerName;
			}
			set
			{
				GameEntity.ContentManagerName = value;
			}
		}

		// Constructor
		public Door(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		
		public Door(string contentManagerName, bool addToManagers) :
			base(contentManagerName, addToManagers)
		{
            ContentManagerName = contentManagerName;
		}
		
		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			base.InitializeEntity(addToManagers);
		}
		
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers (layerToAddTo);

            CustomInitialize();
		}
		
		public override void Activity()
		{
			base.Activity();

            CustomActivity();
		}
		
		public override void Destroy()
		{
			base.Destroy();

            CustomDestroy();
		}
		
		// Generated Methods
		public override void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			base.PostInitialize ();
            if (mSprite.Parent == null)
            {
                mSprite.CopyAbsoluteToRelative();
                mSprite.AttachTo(this, false);
            }
            Sprite.PixelSize = 0.0033F;
            if (Sprite.Parent == null)
            {
                Sprite.X = 0F;
            }
            else
            {
                Sprite.RelativeX = 0F;
            }
            if (Sprite.Parent == null)
            {
                Sprite.Y = 0F;
            }
            else
            {
                Sprite.RelativeY = 0F;
            }
            X = 0F;
            Y = 0F;
            DestroyedTime = -1;
            Width = 0.528F;
            Height = 2.475F;
            FlipHorizontal = false;
            SpriteY = 0F;
            RotationZ = 0F;
            CurrentState = Door.VariableState.Small;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp (layerToAddTo);
            float oldRotationX = RotationX;
            float oldRotationY = RotationY;
            float oldRotationZ = RotationZ;
			float oldPositionX = this.X;
			float oldPositionY = this.Y;
			float oldPositionZ = this.Z;
            this.X = 0F;
            this.Y = 0F;
            this.Z = 0F;

            this.RotationX = 0F;
            this.RotationY = 0F;
            this.RotationZ = 0F;
            mSprite.PixelSize = 0.0033F;
            if (mSprite.Parent == null)
            {
                mSprite.X = 0F;
            }
            else
            {
                mSprite.RelativeX = 0F;
            }
            if (mSprite.Parent == null)
            {
                mSprite.Y = 0F;
            }
            else
            {
                mSprite.RelativeY = 0F;
            }
            X = 0F;
            Y = 0F;
            DestroyedTime = -1;
            Width = 0.528F;
            Height = 2.475F;
            FlipHorizontal = false;
            SpriteY = 0F;
            RotationZ = 0F;
            CurrentState = Door.VariableState.Small;
			this.X = oldPositionX;
			this.Y = oldPositionY;
			this.Z = oldPositionZ;
            this.RotationX = oldRotationX;
            this.RotationY = oldRotationY;
            this.RotationZ = oldRotationZ;
		}
		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		}
		public static new void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			Activator.LoadStaticContent (contentManagerName);
			bool registerUnload = false;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("DoorStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/door_open.png", ContentManagerName))
				{
					registerUnload = true;
				}
				door_open = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/door_open.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/door_broken_large.png", ContentManagerName))
				{
					registerUnload = true;
				}
				door_broken_large = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/door_broken_large.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/door_broken_small.png", ContentManagerName))
				{
					registerUnload = true;
				}
				door_broken_small = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/door_broken_small.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/door_closed_large.png", ContentManagerName))
				{
					registerUnload = true;
				}
				door_closed_large = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/door_closed_large.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/door_closed_small.png", ContentManagerName))
				{
					registerUnload = true;
				}
				door_closed_small = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/door_closed_small.png", ContentManagerName);
				SFX_DoorOpen = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/activators/puzzle/door/sfx_dooropen", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/staberl_closed.png", ContentManagerName))
				{
					registerUnload = true;
				}
				staberl_closed = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/staberl_closed.png", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/puzzle/door/staberl_open.png", ContentManagerName))
				{
					registerUnload = true;
				}
				staberl_open = FlatRedBall.FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/puzzle/door/staberl_open.png", ContentManagerName);
			}
			if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("DoorStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent ()
		{
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
			if (LoadedContentManagers.Count == 0)
			{
				if (door_open != null)
				{
					door_open = null;
				}
				if (door_broken_large != null)
				{
					door_broken_large = null;
				}
				if (door_broken_small != null)
				{
					door_broken_small = null;
				}
				if (door_closed_large != null)
				{
					door_closed_large = null;
				}
				if (door_closed_small != null)
				{
					door_closed_small = null;
				}
				if (SFX_DoorOpen != null)
				{
					SFX_DoorOpen = null;
				}
				if (staberl_closed != null)
				{
					staberl_closed = null;
				}
				if (staberl_open != null)
				{
					staberl_open = null;
				}
			}
		}
		
		// Extra methods
		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();
		private static VariableState mLoadingState = VariableState.Uninitialized;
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
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo,double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  VariableState .Small:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = (0f - Sprite.RelativeY) / (float)secondsToTake;
					}
					else
					{
						Sprite.YVelocity = (0f - Sprite.Y) / (float)secondsToTake;
					}
					break;
				case  VariableState .Large:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = (0f - Sprite.RelativeY) / (float)secondsToTake;
					}
					else
					{
						Sprite.YVelocity = (0f - Sprite.Y) / (float)secondsToTake;
					}
					break;
				case  VariableState .OneBar:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = (0f - Sprite.RelativeY) / (float)secondsToTake;
					}
					else
					{
						Sprite.YVelocity = (0f - Sprite.Y) / (float)secondsToTake;
					}
					break;
			}
			FlatRedBall.Instructions.DelegateInstruction<VariableState> delegateInstructionInstance = 
				new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			delegateInstructionInstance.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			base.Instructions.Add(delegateInstructionInstance);
			return delegateInstructionInstance;
		}
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState .Small:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = 0f;
					}
					else
					{
						Sprite.YVelocity = 0f;
					}
					break;
				case  VariableState .Large:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = 0f;
					}
					else
					{
						Sprite.YVelocity = 0f;
					}
					break;
				case  VariableState .OneBar:
					if (Sprite.Parent != null)
					{
						Sprite.RelativeYVelocity = 0f;
					}
					else
					{
						Sprite.YVelocity = 0f;
					}
					break;
			}
			CurrentState = stateToStop;
		}
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{

			#region Variable Assignments
			bool setHeight = true;
			float heightForFirstState = 0f;
			float heightForSecondState = 0f;
            bool setSpriteY = true;
            float spriteYForFirstState = 0f;
            float spriteYForSecondState = 0f;
			bool setWidth = true;
			float widthForFirstState = 0f;
			float widthForSecondState = 0f;
			#endregion

			switch(firstState)
			{
				case  VariableState .Small:
					heightForFirstState = (float)1.551f;
					if (interpolationValue < 1)
					{
						this.SpriteTexture = door_closed_small;
					}
					spriteYForFirstState = (float)0f;
					break;
				case  VariableState .Large:
					heightForFirstState = (float)3.4848f;
					if (interpolationValue < 1)
					{
						this.SpriteTexture = door_closed_large;
					}
					spriteYForFirstState = (float)0f;
					break;
				case  VariableState .OneBar:
					widthForFirstState = (float)0.3f;
					heightForFirstState = (float)1.551f;
					if (interpolationValue < 1)
					{
						this.SpriteTexture = staberl_closed;
					}
					spriteYForFirstState = (float)0f;
					break;
			}


			switch(secondState)
			{
				case  VariableState .Small:
					heightForSecondState = (float)1.551f;
					if (interpolationValue >= 1)
					{
						this.SpriteTexture = door_closed_small;
					}
					spriteYForSecondState = (float)0f;
					break;
				case  VariableState .Large:
					heightForSecondState = (float)3.4848f;
					if (interpolationValue >= 1)
					{
						this.SpriteTexture = door_closed_large;
					}
					spriteYForSecondState = (float)0f;
					break;
				case  VariableState .OneBar:
					widthForSecondState = (float)0.3f;
					heightForSecondState = (float)1.551f;
					if (interpolationValue >= 1)
					{
						this.SpriteTexture = staberl_closed;
					}
					spriteYForSecondState = (float)0f;
					break;
			}
			#region Set Variables

			if (setHeight)
			{
				this.Height = heightForFirstState * (1 - interpolationValue) + heightForSecondState * interpolationValue;
			}
			if (setSpriteY)
			{
				if (Sprite.Parent != null)
				{
					Sprite.RelativeY = spriteYForFirstState * (1 - interpolationValue) + spriteYForSecondState * interpolationValue;
				}
				else
				{
					this.SpriteY = spriteYForFirstState * (1 - interpolationValue) + spriteYForSecondState * interpolationValue;
				}
			}
			if (setWidth)
			{
				this.Width = widthForFirstState * (1 - interpolationValue) + widthForSecondState * interpolationValue;
			}
			#endregion
			if (interpolationValue < 1)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}

		}
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			ContentManagerName = contentManagerName;

				switch(state)
				{
					case  VariableState .Small:
						{
							object throwaway = door_closed_small;
						}
						break;
					case  VariableState .Large:
						{
							object throwaway = door_closed_large;
						}
						break;
					case  VariableState .OneBar:
						{
							object throwaway = staberl_closed;
						}
						break;
				}
		}
		[System.Obsolete("Use GetFile instead")]
		public static new object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "door_open":
					return door_open;
				case  "door_broken_large":
					return door_broken_large;
				case  "door_broken_small":
					return door_broken_small;
				case  "door_closed_large":
					return door_closed_large;
				case  "door_closed_small":
					return door_closed_small;
				case  "SFX_DoorOpen":
					return SFX_DoorOpen;
				case  "staberl_closed":
					return staberl_closed;
				case  "staberl_open":
					return staberl_open;
			}
			return null;
		}
		public static new object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "door_open":
					return door_open;
				case  "door_broken_large":
					return door_broken_large;
				case  "door_broken_small":
					return door_broken_small;
				case  "door_closed_large":
					return door_closed_large;
				case  "door_closed_small":
					return door_closed_small;
				case  "SFX_DoorOpen":
					return SFX_DoorOpen;
				case  "staberl_closed":
					return staberl_closed;
				case  "staberl_open":
					return staberl_open;
			}
			return null;
		}
		private object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "door_open":
					return door_open;
				case  "door_broken_large":
					return door_broken_large;
				case  "door_broken_small":
					return door_broken_small;
				case  "door_closed_large":
					return door_closed_large;
				case  "door_closed_small":
					return door_closed_small;
				case  "SFX_DoorOpen":
					return SFX_DoorOpen;
				case  "staberl_closed":
					return staberl_closed;
				case  "staberl_open":
					return staberl_open;
			}
			return null;
		}
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing ();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
		}
		public void MoveToLayer (Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(Sprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		#region Event
		
		// Event:  BeforeActivatedSet
		
		public event System.EventHandler BeforeActivatedSet;
		
		// Event:  AfterActivatedSet
		
		public event System.EventHandler AfterActivatedSet;
		
		// Event:  BeforeSpriteYSet
		
		public event System.EventHandler BeforeSpriteYSet;
		
		// Event:  AfterSpriteYSet
		
		public event System.EventHandler AfterSpriteYSet;
		
		// Event:  BeforeCurrentStateSet
		
		public event System.EventHandler BeforeCurrentStateSet;
		
		// Event:  AfterCurrentStateSet
		
		public event System.EventHandler AfterCurrentStateSet;

		#endregion

		#region Enums
		
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Small = 2,
			Large = 3,
			OneBar = 4
		}
		
		#endregion
		
		#region Properties
		public VariableState CurrentState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(VariableState), mCurrentState) == false)
				{
					return VariableState.Unknown;
				}
				else
				{
					return (Door.VariableState)mCurrentState;
				}
			}
			set
			{
				if (BeforeCurrentStateSet != null)
				{
					BeforeCurrentStateSet(this, null);
				}
				mCurrentState = (int)value;
				switch(CurrentState)
				{
					case  VariableState .Small:
						Height = 1.551f;
						SpriteTexture = door_closed_small;
						if (Sprite.Parent == null)
						{
							SpriteY = 0f;
						}
						else
						{
							Sprite.RelativeY = 0f;
						}
						break;
					case  VariableState .Large:
						Height = 3.4848f;
						SpriteTexture = door_closed_large;
						if (Sprite.Parent == null)
						{
							SpriteY = 0f;
						}
						else
						{
							Sprite.RelativeY = 0f;
						}
						break;
					case  VariableState .OneBar:
						Width = 0.3f;
						Height = 1.551f;
						SpriteTexture = staberl_closed;
						if (Sprite.Parent == null)
						{
							SpriteY = 0f;
						}
						else
						{
							Sprite.RelativeY = 0f;
						}
						break;
				}
				if (AfterCurrentStateSet != null)
				{
					AfterCurrentStateSet(this, null);
				}
			}
		}
		public override bool Activated
		{
			get
			{
				return base.Activated;
			}
			set
			{
				if (BeforeActivatedSet != null)
				{
					BeforeActivatedSet(this, null);
				}
				base.Activated = value;
				if (AfterActivatedSet != null)
				{
					AfterActivatedSet(this, null);
				}
			}
		}
		public Texture2D SpriteTexture
		{
			get
			{
				return Sprite.Texture;
			}
			set
			{
				Sprite.Texture = value;
			}
		}
		public float SpriteY
		{
			get
			{
				if (Sprite.Parent == null)
				{
					return Sprite.Y;
				}
				else
				{
					return Sprite.RelativeY;
				}
			}
			set
			{
				if (BeforeSpriteYSet != null)
				{
					BeforeSpriteYSet(this, null);
				}
				if (Sprite.Parent == null)
				{
					Sprite.Y = value;
				}
				else
				{
					Sprite.RelativeY = value;
				}
				if (AfterSpriteYSet != null)
				{
					AfterSpriteYSet(this, null);
				}
			}
		}

        public int Index { get; set; }
        public bool Used { get; set; }
        

		
		#endregion

        private void CustomInitialize()
        {
            this.ActivateByHero = false;
            this.collision.BodyType = FarseerPhysics.Dynamics.BodyType.Static;
            CurrentLevel.OnTimeChanged += new LevelBase.TimeChangedHandler(Door_TimeChanged);
            AfterActivatedSet += new EventHandler(Door_AfterActivatedSet);
            AfterSpriteYSet += new EventHandler(Door_AfterSpriteYSet);
            AfterCurrentStateSet += new EventHandler(Door_AfterCurrentStateSet);
            sound = SFX_DoorOpen.CreateInstance();
        }


        void Door_AfterCurrentStateSet(object sender, EventArgs e)
        {
            isSmall = CurrentState == VariableState.Small;
            isOne = CurrentState == VariableState.OneBar;
            if (collision != null)
                EvnoTor.Mechanics.Physics.World.RemoveBody(collision);
            initCollision();
            this.collision.Rotation = RotationZ;
        }

        void Door_AfterSpriteYSet(object sender, EventArgs e)
        {
            Sprite.Position = RotationMatrix.Up * SpriteY;
        }

        void Door_AfterActivatedSet(object sender, EventArgs e)
        {
            if (!IsDestroyedTime())
            {
                Show();
                updateTexture();

                if (Activated)
                {
                    AudioOptions.PlayPositionedSfx(ref sound, ref CurrentLevel.HeroInstance.Position, ref Position);
                    Disable();
                }
                else
                    Enable();
            }
            else
                Hide();
        }

        void updateTexture()
        {
            if (!IsDestroyedTime())
            {
                if (Activated)
                {
                    Sprite.Texture = isOne ? staberl_open : door_open;
                    SpriteY = (isSmall ? door_closed_small.Height : (isOne ? staberl_closed.Height : door_closed_large.Height)) - door_open.Height;
                    SpriteY *= 0.0033f;
                }
                else
                {
                    SpriteY = 0;
                    if (Time == EvnoTor.Mechanics.WorldTime.Past)
                        Sprite.Texture = isSmall ? door_closed_small : (isOne ? staberl_closed : door_closed_large);
                    else
                        Sprite.Texture = isSmall ? door_broken_small : (isOne ? staberl_closed : door_broken_large);
                }
            }
        }

        void Door_TimeChanged(WorldTime time)
        {
            if (!IsDestroyedTime())
            {
                Show();
                updateTexture();

                if (Activated)
                    Disable();
                else
                    Enable();
            }
            else
                Hide();
        }

        void CustomActivity()
        {
            
        }

        void CustomDestroy()
        {
            CurrentLevel.OnTimeChanged -= Door_TimeChanged;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

    }
}
