#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Content;
#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
#endif
using EvnoTor.Screens;
using EvnoTor.Entities;
using EvnoTor.Mechanics.EntityFx;
using EvnoTor.Mechanics;

#endregion

namespace EvnoTor.Entities.Character.Enemies
{
    public class Skeleton : Enemy, FlatRedBall.Graphics.IDestroyable
    {
        // This is made global so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }
        public float attackTime = 1.0f;
        private bool changeDirection;
        private int direction = -1;
        private float attacking = 0.0f;
        private int currentHP;
        private SoundEffectInstance sound;

        protected int mCurrentState;
        protected static AnimationChainList SkeletonSprite;
        protected static SoundEffect skeletonDeath;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Attack = 2,
            Death = 3,
            Stand = 4,
            Walk = 5
        }

        void CustomInitialize()
        {
            collision.OnCollision += new FarseerPhysics.Dynamics.OnCollisionEventHandler(collision_OnCollision);
            currentHP = HP;
            CurrentLevel.OnTimeChanged += this.Skeleton_TimeChanged;
            if (!WalkLeft)
            {
                this.Sprite.ScaleX *= -1;
            }
            sound = skeletonDeath.CreateInstance();
        }

        public override void ResetEntity()
        {
            base.ResetEntity();
            currentHP = HP;

            if(!IsDestroyedTime())
            {
                Enable();
                CurrentState = VariableState.Walk;
            }
        }

        private bool collision_OnCollision(
            FarseerPhysics.Dynamics.Fixture fixtureA,
            FarseerPhysics.Dynamics.Fixture fixtureB,
            FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            if (fixtureB.UserData is Hero)
            {
                attacking = attackTime;
                CurrentState = VariableState.Attack;
            }
            else if (fixtureB.UserData is Projectile && currentHP > 0)
            {
                if(currentHP == HP)
                {
                    CurrentLevel.CurrentCheckpoint.AddEntity(this);
                }
                currentHP--;
                AddEffect(new FxBlink(0.5f, Sprite, 5));
                AudioOptions.PlayPositionedSfx(ref sound, ref CurrentLevel.HeroInstance.Position, ref base.Position);
                if (currentHP == 0)
                {
                    CurrentState = VariableState.Death;
                    Disable();
                }
            }
            else if (fixtureB.UserData is Enemy)
            {
                return false;
            }
            else
            {
                direction = direction * -1;
            }
            return true;
        }

        private float rayCallback(
            FarseerPhysics.Dynamics.Fixture fixture,
            Vector2 point,
            Vector2 normal,
            float fraction)
        {
                changeDirection = false;
                return fraction;
        }

        private void animationActivity()
        {
            if (CurrentState == VariableState.Death
                && Sprite.CurrentFrameIndex < Sprite.CurrentChain.Count
                && Sprite.CurrentChain[Sprite.CurrentFrameIndex] == Sprite.CurrentChain.LastFrame)
            {
                Sprite.AnimationSpeed = 0;
            }
            else
            {
                Sprite.AnimationSpeed = 1;
            }
            Sprite.FlipHorizontal = this.direction > 0;
        }

        private void movementActivity()
        {
            changeDirection = true;
            Mechanics.Physics.World.RayCast(
                rayCallback,
                new Vector2(this.wheel.Position.X + ((this.Width / 2) - 0.01f) * direction, this.wheel.Position.Y),
                new Vector2(
                    this.wheel.Position.X + ((this.Width / 2) - 0.01f) * direction,
                    this.wheel.Position.Y - this.Width / 2 - 0.1f));
            if (changeDirection)
            {
                direction = direction * -1;
            }
            if (CurrentState == VariableState.Attack && attacking >= 0.0f)
            {
                XVelocity = 0.0f;
                attacking -= TimeManager.SecondDifference;
            }
            else if(attacking <= 0.0f)
            {
                CurrentState = VariableState.Walk;
                XVelocity = direction * Speed;
            }
        }

        void CustomActivity()
        {
            animationActivity();
            if(!this.Disabled)
            {
                movementActivity();
            }
        }

        void CustomDestroy()
        {
            CurrentLevel.OnTimeChanged -= this.Skeleton_TimeChanged;
        }

        static void CustomLoadStaticContent(string contentManagerName)
        {

        }
        private void Skeleton_TimeChanged(Mechanics.WorldTime time)
        {
            if(IsDestroyedTime())
            {
                Disable();
                CurrentState = VariableState.Death;
            }
            else 
            {
                Enable();
                currentHP = HP;
                CurrentState = VariableState.Walk;
            } 
        }

        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                {
                    return (VariableState)mCurrentState;
                }
                return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                switch (CurrentState)
                {
                    case VariableState.Attack:
                        CurrentChain = "Attack";
                        break;
                    case VariableState.Death:
                        CurrentChain = "Death";
                        break;
                    case VariableState.Stand:
                        CurrentChain = "Stand";
                        break;
                    case VariableState.Walk:
                        CurrentChain = "Walk";
                        break;
                }
            }
        }

        public string CurrentChain
        {
            get { return Sprite.CurrentChainName; }
            set { Sprite.CurrentChainName = value; }
        }

        public int Index { get; set; }
        public bool Used { get; set; }

        public Skeleton(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public Skeleton(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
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
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            if (Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            Sprite.PixelSize = 0.003f;
            Sprite.AnimationChains = SkeletonSprite;
            Sprite.AnimationChains = SkeletonSprite;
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
            X = 0f;
            Y = 0f;
            Height = 1.85f;
            Width = 0.6f;
            Speed = 5f;
            DestroyedTime = 1;
            CurrentChain = "Walk";
            attackTime = 1f;
            HP = 3;
            FlipHorizontal = false;
            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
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
            Sprite.PixelSize = 0.003f;
            Sprite.AnimationChains = SkeletonSprite;
            Sprite.AnimationChains = SkeletonSprite;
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
            X = 0f;
            Y = 0f;
            Height = 1.85f;
            Width = 0.6f;
            Speed = 5f;
            DestroyedTime = 1;
            CurrentChain = "Walk";
            attackTime = 1f;
            HP = 3;
            FlipHorizontal = false;
            X = oldX;
            Y = oldY;
            Z = oldZ;
            RotationX = oldRotationX;
            RotationY = oldRotationY;
            RotationZ = oldRotationZ;
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            Enemy.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SkeletonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/character/enemies/skeleton/skeletonsprite.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                SkeletonSprite = FlatRedBallServices.Load<AnimationChainList>("content/entities/character/enemies/skeleton/skeletonsprite.achx", ContentManagerName);
                skeletonDeath = FlatRedBallServices.Load<SoundEffect>("content/entities/character/enemies/skeleton/skeletondeath", ContentManagerName);
            }
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SkeletonStaticUnload", UnloadStaticContent);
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
                if (SkeletonSprite != null)
                {
                    SkeletonSprite = null;
                }
                if (skeletonDeath != null)
                {
                    skeletonDeath = null;
                }
            }
        }

        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

        public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
        {
            DelegateInstruction<VariableState> instruction =
                new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(VariableState stateToStop)
        {
            CurrentState = stateToStop;
        }

        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
            switch (firstState)
            {
                case VariableState.Attack:
                    if (interpolationValue < 1f)
                    {
                        CurrentChain = "Attack";
                    }
                    break;
                case VariableState.Death:
                    if (interpolationValue < 1f)
                    {
                        CurrentChain = "Death";
                    }
                    break;
                case VariableState.Stand:
                    if (interpolationValue < 1f)
                    {
                        CurrentChain = "Stand";
                    }
                    break;
                case VariableState.Walk:
                    if (interpolationValue < 1f)
                    {
                        CurrentChain = "Walk";
                    }
                    break;
            }
            switch (secondState)
            {
                case VariableState.Attack:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChain = "Attack";
                    }
                    break;
                case VariableState.Death:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChain = "Death";
                    }
                    break;
                case VariableState.Stand:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChain = "Stand";
                    }
                    break;
                case VariableState.Walk:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChain = "Walk";
                    }
                    break;
            }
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
            ContentManagerName = contentManagerName;
        }

        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "SkeletonSprite":
                    return SkeletonSprite;
                case "skeletonDeath":
                    return skeletonDeath;
            }
            return null;
        }

        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "SkeletonSprite":
                    return SkeletonSprite;
                case "skeletonDeath":
                    return skeletonDeath;
            }
            return null;
        }

        object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "SkeletonSprite":
                    return SkeletonSprite;
                case "skeletonDeath":
                    return skeletonDeath;
            }
            return null;
        }

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(Sprite);
        }

        public void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(Sprite);
            }
            SpriteManager.AddToLayer(Sprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
