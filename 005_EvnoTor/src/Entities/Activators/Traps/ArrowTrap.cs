using System;
using EvnoTor.Mechanics;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

#if FRB_XNA
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif

#if FRB_MDX
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Vector3 = Microsoft.DirectX.Vector3;
using Texture2D = Microsoft.DirectX.Direct3D.Texture;
#endif
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using ShapeCollection = FlatRedBall.Math.Geometry.ShapeCollection;
using EvnoTor.Factories;

namespace EvnoTor.Entities.Activators.Traps
{
    public class ArrowTrap : Activator, FlatRedBall.Graphics.IDestroyable
    {
        private SoundEffectInstance arrowTrapSound;
        
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Present = 2,
            Past = 3
        }

        protected int mCurrentState = (int)ArrowTrap.VariableState.Uninitialized;

        protected static Texture2D pfeil_base_past;
        protected static Texture2D pfeil_base_present;

        protected static SoundEffect SFX_ArrowTrap;

        public float ProjectileTimer;
        public float FireRate = 3f;
        public float ProjectileSpeed = 10f;

        private float mDegreeToRad = 180.0f;
        public float HeroDistance = 8.5f;

        public ArrowTrap(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        public ArrowTrap(string contentManagerName, bool addToManagers) : 
                base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }
        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            base.InitializeEntity(addToManagers);
        }
        public override void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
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
        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            #region Default Entity PostInitialize
			
            base.PostInitialize();
			
            if (Sprite.Parent == null)
            {
            	Sprite.CopyAbsoluteToRelative();
            	Sprite.AttachTo(this, false);
            }
            Sprite.Texture = pfeil_base_past;
            Sprite.PixelSize = 0.0033f;
            if (Sprite.Parent == null)
            {
            	Sprite.X = 0f;
            }
            else
            {
            	Sprite.RelativeX = 0f;
            }
            if (Sprite.Parent == null)
            {
            	Sprite.Y = 0f;
            }
            else
            {
            	Sprite.RelativeY = 0f;
            }
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Activated = true;
            this.ActivateByHero = false;
            this.FireRate = 3f;
            this.ProjectileSpeed = 10f;
            this.Width = 0.26f;
            this.Height = 0.18f;
            this.SpriteTexture = pfeil_base_past;
            this.FlipHorizontal = false;
            this.ProjectileTimer = 0f;
            this.HeroDistance = 8.5f;
            #endregion
            
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            // We want to be able to run a "Bottom-Up" version of
            // AddToManagers, but we don't want to ever destroy the
            // existing Shapes (particularly the CollisionBox).  So,
            // we're going to do this manually
            // First give the Entity default member variable values
            float originalRotationX = this.RotationX;
            float originalRotationY = this.RotationY;
            float originalRotationZ = this.RotationZ;
            float originalX = this.X;
            float originalY = this.Y;
            float originalZ = this.Z;
            this.X = 0f;
            this.Y = 0f;
            this.Z = 0f;
            this.RotationX = 0f;
            this.RotationY = 0f;
            this.RotationZ = 0f;
            Sprite.Texture = pfeil_base_past;
            Sprite.PixelSize = 0.0033f;
            if (Sprite.Parent == null)
            {
            	Sprite.X = 0f;
            }
            else
            {
            	Sprite.RelativeX = 0f;
            }
            if (Sprite.Parent == null)
            {
            	Sprite.Y = 0f;
            }
            else
            {
            	Sprite.RelativeY = 0f;
            }
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Activated = true;
            this.ActivateByHero = false;
            this.FireRate = 3f;
            this.ProjectileSpeed = 10f;
            this.Width = 0.26f;
            this.Height = 0.18f;
            this.SpriteTexture = pfeil_base_past;
            this.FlipHorizontal = false;
            this.ProjectileTimer = 0f;
            this.HeroDistance = 8.5f;
            this.X = originalX;
            this.Y = originalY;
            this.Z = originalZ;
            this.RotationX = originalRotationX;
            this.RotationY = originalRotationY;
            this.RotationZ = originalRotationZ;
        }
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        }
        
        // Generated Methods
        private void CustomInitialize()
        {
			this.RotationZ = (float)(DegreeToRad * Math.PI / 180.0);
            collision.Rotation = this.RotationZ;
            ActivateByHero = false;
            CurrentLevel.OnTimeChanged += new Screens.LevelBase.TimeChangedHandler(ArrowTrap_TimeChanged);
            arrowTrapSound = SFX_ArrowTrap.CreateInstance();
        }

        private void CustomActivity()
        {
            if (Time == WorldTime.Past)
            {
                CurrentState = ArrowTrap.VariableState.Past;
            }
            else
            {
                CurrentState = ArrowTrap.VariableState.Present;
            }

            if (Activated && !Hidden && !IsDestroyedTime())
            {
                ProjectileTimer += TimeManager.SecondDifference;

                if (ProjectileTimer > FireRate)
                {
                    ProjectileTimer -= FireRate;

                    Projectile projectile = ProjectileFactory.CreateNew();

                    if (Time == WorldTime.Past)
                    {
                        projectile.CurrentState = Projectile.VariableState.Fly;
                    }
                    else
                    {
                        projectile.CurrentState = Projectile.VariableState.FlyPresent;
                    }

                    projectile.initProjectile(Projectile.VariableState.Arrow,
                                                            this,
                                                            new Microsoft.Xna.Framework.Vector2(this.RotationMatrix.Up.X, this.RotationMatrix.Up.Y),
                                                            new Microsoft.Xna.Framework.Vector2(Position.X + this.RotationMatrix.Up.X * 0.5f, Position.Y + this.RotationMatrix.Up.Y * 0.5f),
                                                            ProjectileSpeed,
                                                            0f);

                    AudioOptions.PlayPositionedSfx(ref arrowTrapSound, ref CurrentLevel.HeroInstance.Position, ref Position);
                }
            }
            else
            {
                ProjectileTimer = 0f;
            }
        }

        void ArrowTrap_TimeChanged(WorldTime time)
        {
            if (this.IsDestroyedTime())
            {
                this.Hide();
            }
            else
            {
                this.Show();
            }
            this.collision.CollidesWith = Category.None;
        }

        private void CustomDestroy()
        {
            CurrentLevel.OnTimeChanged -= new Screens.LevelBase.TimeChangedHandler(ArrowTrap_TimeChanged);
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
         
        public static string ContentManagerName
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
        
        /// <summary>
        /// Gets/sets the current state of this entity
        /// </summary>
        /// <remarks>
        /// When setting the state, this code will automatically change
        /// the texture of this instance to reflect the state.
        /// Setting the state will not modify values which are not inherently
        /// indicated by the state.
        /// </remarks>
        public ArrowTrap.VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(ArrowTrap.VariableState), mCurrentState))
                {
                    return (ArrowTrap.VariableState)mCurrentState;
                }
                else
                {
                    return ArrowTrap.VariableState.Unknown;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Present:
                        this.SpriteTexture = pfeil_base_present;
                        break;
                    case VariableState.Past:
                        this.SpriteTexture = pfeil_base_past;
                        break;
                }
            }
        }
        
        public virtual float DegreeToRad { get { return mDegreeToRad; } set { mDegreeToRad = value; } }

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
        public int Index { get; set; }
        public bool Used { get; set; }
        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            Activator.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ArrowTrapStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/arrowtrap/pfeil_base_past.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                pfeil_base_past = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/arrowtrap/pfeil_base_past.png", ContentManagerName);
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/arrowtrap/pfeil_base_present.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                pfeil_base_present = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/arrowtrap/pfeil_base_present.png", ContentManagerName);
                SFX_ArrowTrap = FlatRedBallServices.Load<SoundEffect>(@"content/entities/activators/traps/arrowtrap/sfx_arrowtrap", ContentManagerName);
            }
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ArrowTrapStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }

		public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (pfeil_base_past != null)
                {
                    pfeil_base_past = null;
                }
                if (pfeil_base_present != null)
                {
                    pfeil_base_present = null;
                }
                if (SFX_ArrowTrap != null)
                {
                    SFX_ArrowTrap = null;
                }
            }
        }
        
        static ArrowTrap.VariableState mLoadingState = ArrowTrap.VariableState.Uninitialized;
        public static ArrowTrap.VariableState LoadingState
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
        
        public FlatRedBall.Instructions.Instruction InterpolateToState (ArrowTrap.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case VariableState.Present:
                break;
                case VariableState.Past:
                break;
            }
            var instruction =
                new FlatRedBall.Instructions.DelegateInstruction<ArrowTrap.VariableState>(this.StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (ArrowTrap.VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case VariableState.Present:
                break;
                case VariableState.Past:
                break;
            }
            CurrentState = stateToStop;
        }

        public void InterpolateBetween (ArrowTrap.VariableState firstState, ArrowTrap.VariableState secondState, 
                float interpolationValue)
        {
            switch(firstState)
            {
                case VariableState.Present:
                if (interpolationValue < 1)
                {
                    this.SpriteTexture = pfeil_base_present;
                }
                break;
                case VariableState.Past:
                if (interpolationValue < 1)
                {
                    this.SpriteTexture = pfeil_base_past;
                }
                break;
            }
            switch(secondState)
            {
                case VariableState.Present:
                if (interpolationValue >= 1)
                {
                    this.SpriteTexture = pfeil_base_present;
                }
                break;
                case VariableState.Past:
                if (interpolationValue >= 1)
                {
                    this.SpriteTexture = pfeil_base_past;
                }
                break;
            }
            if (interpolationValue < 1)
            {
                this.mCurrentState = (int)firstState;
            }
            else
            {
                this.mCurrentState = (int)secondState;
            }
        }

        public static void PreloadStateContent (ArrowTrap.VariableState state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            switch(state)
            {
                case VariableState.Present:
                    object throwaway3 = pfeil_base_present;
                break;
                case VariableState.Past:
                    object throwaway5 = pfeil_base_past;
                break;
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "pfeil_base_past":
                    return pfeil_base_past;
                case  "pfeil_base_present":
                    return pfeil_base_present;
                case  "SFX_ArrowTrap":
                    return SFX_ArrowTrap;
            }
            return null;
        }
		public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "pfeil_base_past":
                    return pfeil_base_past;
                case  "pfeil_base_present":
                    return pfeil_base_present;
                case  "SFX_ArrowTrap":
                    return SFX_ArrowTrap;
            }
            return null;
        }
		object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "pfeil_base_past":
                    return pfeil_base_past;
                case  "pfeil_base_present":
                    return pfeil_base_present;
                case  "SFX_ArrowTrap":
                    return SFX_ArrowTrap;
            }
            return null;
        }
        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
        }
        public void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
			if (LayerProvidedByContainer != null)
			{
	            LayerProvidedByContainer.Remove(Sprite);
			}
            FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
