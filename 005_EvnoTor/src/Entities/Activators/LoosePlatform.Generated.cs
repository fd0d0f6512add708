using System;
using System.Collections.Generic;
using System.Linq;
#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#else
using Keys = System.Windows.Input.Key;
using Texture2D = System.Windows.Media.Imaging.BitmapImage;
#endif
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
namespace EvnoTor.Entities.Activators
{
    public partial class LoosePlatform : Activator, FlatRedBall.Graphics.IDestroyable
	{
        #region Enums

        public enum VariableState
        {
            Uninitialized = 0,
            //This is used when the entity's current state is set to an unknown state and no animation should be played.
            Unknown = 1,
            PresentSmall,
            PresentLarge,
            PastSmall,
            PastLarge
        }
		#endregion

        #region Events

            public event EventHandler BeforeCurrentStateSet;
            public event EventHandler AfterCurrentStateSet;
		#endregion

		#region Fields
	
        protected int mCurrentState;
        protected static Texture2D platform_past;
        protected static Texture2D platform_present;
        protected static Texture2D platform_big_past;
        protected static Texture2D platform_big_present;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect plattformSound;
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
        #endregion

		#region Properties

        public VariableState CurrentState
        {
            get
            {
                if(Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                else
                    return VariableState.Unknown;
            }
            set
            {
                if(BeforeCurrentStateSet != null)
                    BeforeCurrentStateSet(this, null);

                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.PresentSmall:
                        Texture = platform_present;
                        this.Width = 0.6f;
                        this.Height = 0.25f;
                        break;
                    case VariableState.PresentLarge:
                        this.Width = 1.2f;
                        this.Height = 0.25f;
                        this.Texture = platform_big_present;
                        break;
                    case VariableState.PastSmall:
                        Texture = platform_past;
                        this.Width = 0.6f;
                        this.Height = 0.25f;
                        break;
                    case VariableState.PastLarge:
                        this.Width = 1.2f;
                        this.Height = 0.25f;
                        this.Texture = platform_big_past;
                        break;
                    
                } // End of switch
                if(AfterCurrentStateSet != null)
                    AfterCurrentStateSet(this, null);

            }
        }

        // This is made global so that static lazy-loaded content can access it.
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
        public Texture2D Texture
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
        public float FallTime = 2f;
        public float FallSpeed = 5f;
        public float RespawnTime = 3f;
        // Generated Properties
        public int Index { get; set; }
        public bool Used { get; set; }
		#endregion

		#region Events
	
	
		#endregion

		#region Methods

        public LoosePlatform (string contentManagerName) 
			: this(contentManagerName, true)
        {
        }

        public LoosePlatform (string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }
        
		// Generated Methods
        protected override void InitializeEntity(bool addToManagers)
        {
			LoadStaticContent(ContentManagerName);
			
			base.InitializeEntity(addToManagers);
        }
        public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
			LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }
        
        public override void Activity()
        {
            base.Activity();
            
			this.CustomActivity();
        }
        public override void Destroy()
        {
            base.Destroy();

            CustomDestroy();
        }
        public override void PostInitialize () 
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			base.PostInitialize();
            if(Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            Sprite.Texture = platform_present;
			Sprite.PixelSize = 0.0033f;
            if(Sprite.Parent == null)
            {
                Sprite.X = 0f;
            }
            else
            {
                Sprite.RelativeX = 0f;
            }
            if(Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime =  -1;
            this.Height = 0.25f;
            this.Activated = false;
            this.ActivateByHero = true;
            this.FallTime = 2f;
            this.FallSpeed = 5f;
            this.CurrentState = LoosePlatform.VariableState.PresentSmall;
            this.RespawnTime = 3f;
            this.Texture = platform_present;
            this.FlipHorizontal = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            float oldRotationX = this.RotationX;
			float oldRotationY = this.RotationY;
			float oldRotationZ = this.RotationZ;
			float oldX = this.X;
			float oldY = this.Y;
			float oldZ = this.Z;
			this.X = 0f;
			this.Y = 0f;
			this.Z = 0f;
			this.RotationX = 0f;
			this.RotationY = 0f;
			this.RotationZ = 0f;
            Sprite.Texture = platform_present;
			Sprite.PixelSize = 0.0033f;
            if(Sprite.Parent == null)
            {
                Sprite.X = 0f;
            }
            else
            {
                Sprite.RelativeX = 0f;
            }
            if(Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime =  -1;
            this.Height = 0.25f;
            this.Activated = false;
            this.ActivateByHero = true;
            this.FallTime = 2f;
            this.FallSpeed = 5f;
            this.CurrentState = LoosePlatform.VariableState.PresentSmall;
            this.RespawnTime = 3f;
            this.Texture = platform_present;
            this.FlipHorizontal = false;
            this.X = oldX;
			this.Y = oldY;
			this.Z = oldZ;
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
            #region Load Base Static Content (if any)
            Activator.LoadStaticContent(contentManagerName);

            #endregion
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LoosePlatformStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/looseplatform/platform_past.png", ContentManagerName))
                {
                    registerUnload = true;
                }

                platform_past = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/looseplatform/platform_past.png", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/looseplatform/platform_present.png", ContentManagerName))
                {
                    registerUnload = true;
                }

                platform_present = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/looseplatform/platform_present.png", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/looseplatform/platform_big_past.png", ContentManagerName))
                {
                    registerUnload = true;
                }

                platform_big_past = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/looseplatform/platform_big_past.png", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/looseplatform/platform_big_present.png", ContentManagerName))
                {
                    registerUnload = true;
                }

                platform_big_present = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/looseplatform/platform_big_present.png", ContentManagerName);

                plattformSound = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/activators/looseplatform/plattformsound", ContentManagerName);

            }
			if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LoosePlatformStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);
        }
		public static new void UnloadStaticContent ()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (platform_past != null)
                {
                    platform_past = null;
                }
                if (platform_present != null)
                {
                    platform_present = null;
                }
                if (platform_big_past != null)
                {
                    platform_big_past = null;
                }
                if (platform_big_present != null)
                {
                    platform_big_present = null;
                }
                if (plattformSound != null)
                {
                    plattformSound = null;
                }
            }
        }
        #region State Interpolation

        static VariableState mLoadingState = VariableState.Uninitialized;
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
        public Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case VariableState.PresentSmall:
                    break;
                case VariableState.PresentLarge:
                    break;
                case VariableState.PastSmall:
                    break;
                case VariableState.PastLarge:
                    break;
            }
            var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case VariableState.PresentSmall:
                    break;
                case VariableState.PresentLarge:
                    break;
                case VariableState.PastSmall:
                    break;
                case VariableState.PastLarge:
                    break;
            }
            CurrentState = stateToStop;
        }
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            bool hasWidthInterpolated = true;
            float firstWidth = 0f;
            float secondWidth = 0f;
            bool hasHeightInterpolated = true;
            float firstHeight = 0f;
            float secondHeight = 0f;
            switch(firstState)
            {
                case VariableState.PresentSmall:
                    if (interpolationValue < 1)
                    {
                        this.Texture = platform_present;
                    }
                    firstWidth = 0.6f;
                    firstHeight = 0.25f;
                    break;
                case VariableState.PresentLarge:
                    firstWidth = 1.2f;
                    firstHeight = 0.25f;
                    if (interpolationValue < 1)
                    {
                        this.Texture = platform_big_present;
                    }
                    break;
                case VariableState.PastSmall:
                    if (interpolationValue < 1)
                    {
                        this.Texture = platform_past;
                    }
                    firstWidth = 0.6f;
                    firstHeight = 0.25f;
                    break;
                case VariableState.PastLarge:
                    firstWidth = 1.2f;
                    firstHeight = 0.25f;
                    if (interpolationValue < 1)
                    {
                        this.Texture = platform_big_past;
                    }
                    break;
            }
            switch(secondState)
            {
                case VariableState.PresentSmall:
                    if (interpolationValue >= 1)
                    {
                        this.Texture = platform_present;
                    }
                    secondWidth = 0.6f;
                    secondHeight = 0.25f;
                    break;
                case VariableState.PresentLarge:
                    secondWidth = 1.2f;
                    secondHeight = 0.25f;
                    if (interpolationValue >= 1)
                    {
                        this.Texture = platform_big_present;
                    }
                    break;
                case VariableState.PastSmall:
                    if (interpolationValue >= 1)
                    {
                        this.Texture = platform_past;
                    }
                    secondWidth = 0.6f;
                    secondHeight = 0.25f;
                    break;
                case VariableState.PastLarge:
                    secondWidth = 1.2f;
                    secondHeight = 0.25f;
                    if (interpolationValue >= 1)
                    {
                        this.Texture = platform_big_past;
                    }
                    break;
            }
            if (hasWidthInterpolated)
            {
                this.Width = firstWidth * (1 - interpolationValue) 
                    + secondWidth * interpolationValue;
            }
            if (hasHeightInterpolated)
            {
                this.Height = firstHeight * (1 - interpolationValue) 
                    + secondHeight * interpolationValue;
            }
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
                case VariableState.PresentSmall:
                    var throwaway = platform_present;
                    break;
                case VariableState.PresentLarge:
                    throwaway = platform_big_present;
                    break;
                case VariableState.PastSmall:
                    throwaway = platform_past;
                    break;
                case VariableState.PastLarge:
                    throwaway = platform_big_past;
                    break;
            }
        }
        #endregion

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "platform_past":
                    return platform_past;
                case  "platform_present":
                    return platform_present;
                case  "platform_big_past":
                    return platform_big_past;
                case  "platform_big_present":
                    return platform_big_present;
                case  "plattformSound":
                    return plattformSound;
            }
            return null;
        }
        public static new object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "platform_past":
                    return platform_past;
                case  "platform_present":
                    return platform_present;
                case  "platform_big_past":
                    return platform_big_past;
                case  "platform_big_present":
                    return platform_big_present;
                case  "plattformSound":
                    return plattformSound;
            }
            return null;
        }
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "platform_past":
                    return platform_past;
                case  "platform_present":
                    return platform_present;
                case  "platform_big_past":
                    return platform_big_past;
                case  "platform_big_present":
                    return platform_big_present;
                case  "plattformSound":
                    return plattformSound;
            }
            return null;
        }
        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
        }
        public void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if ((LayerProvidedByContainer != null))
            {
                LayerProvidedByContainer.Remove(Sprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
		#endregion
	}
}
