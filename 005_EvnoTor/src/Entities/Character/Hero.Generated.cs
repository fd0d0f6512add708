/*
 * Defines the hero entity's engine-facing half: shared static assets (animation chains, a dust
 * emitter template and sound effects) loaded once per content manager, plus per-instance setup of
 * its sprite, shot sprite and dust emitter. LoadStaticContent must run before an instance clones
 * DustCollision, and InitializeEntity calls it first for that reason. PostInitialize and
 * AddToManagersBottomUp apply the same default tuning values that the Hero.cs gameplay code reads
 * each frame. Activity runs the base update and the timed dust emission, then hands off to the
 * Hero.cs routine that handles controls, jumping and animation. Named states only switch the
 * sprite's animation chain, and unloading clears the shared statics once no loaded content manager
 * remains.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Audio;

namespace EvnoTor.Entities.Character
{
    public partial class Hero : Character, IDestroyable
    {
        /// <summary>
        /// Stand, Walk and Jump map to animation chains with the same names; Uninitialized and
        /// Unknown map to no chain, so setting them leaves the current chain unchanged.
        /// </summary>
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            Stand,
            Walk,
            Jump
        }

        #region Static fields
        /// <summary>
        /// Guards mRegisteredUnloads so two threads cannot both register an unload callback for the
        /// same content manager.
        /// </summary>
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content managers that have already loaded the statics below; a name in this list makes
        /// LoadStaticContent skip every load.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();
        static VariableState mLoadingState = VariableState.Uninitialized;

        protected static AnimationChainList HeroNoHat;
        protected static AnimationChainList PastHero;
        protected static AnimationChainList HeroHat;
        protected static EmitterList DustCollision;
        protected static SoundEffect Footsteps;
        protected static AnimationChainList ShotAnimation;
        protected static SoundEffect SFX_HeroDeath;
        protected static SoundEffect SFX_HeroDrop;
        protected static SoundEffect SFX_HeroJump;
        protected static SoundEffect SFX_HeroShot;
        #endregion

        /// <summary>
        /// Stored as int rather than VariableState, so it can hold values outside the enum; the
        /// CurrentState getter reports those as Unknown.
        /// </summary>
        protected int mCurrentState;
        /// <summary>
        /// Per-instance clone of the shared DustCollision template, so each hero emits and
        /// positions its own dust.
        /// </summary>
        private EmitterList DustEmitter;
        /// <summary>
        /// Hidden until a fireball is shot; AnimationActivity hides it again when its chain reaches
        /// the last frame.
        /// </summary>
        private FlatRedBall.Sprite ShotSprite;

        /// <summary>
        /// Both events fire on every HasHat assignment, even when the value does not change;
        /// Hero.cs subscribes to AfterHasHatSet to switch between the hat and no-hat chains.
        /// </summary>
        public event EventHandler BeforeHasHatSet;
        public event EventHandler AfterHasHatSet;

        /// <summary>
        /// Forwards to GameEntity's static property, so setting it here also changes the name seen
        /// through GameEntity and by every other hero.
        /// </summary>
        public static new string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }

        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

        public VariableState CurrentState
        {
            get
            {
                // Example: if mCurrentState is 7, IsDefined fails and Unknown is returned instead
                // of an invalid enum value.
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                // Switches on the getter rather than on value, so an undefined int falls through
                // as Unknown and leaves CurrentChain untouched.
                switch (CurrentState)
                {
                    case VariableState.Stand:
                        CurrentChain = "Stand";
                        break;
                    case VariableState.Walk:
                        CurrentChain = "Walk";
                        break;
                    case VariableState.Jump:
                        CurrentChain = "Jump";
                        break;
                }
            }
        }

        public string CurrentChain
        {
            get { return Sprite.CurrentChainName; }
            set { Sprite.CurrentChainName = value; }
        }

        public bool HasHat
        {
            get { return mHasHat; }
            set
            {
                // Handlers are called with null EventArgs, so subscribers must not read the
                // argument.
                if (BeforeHasHatSet != null)
                    BeforeHasHatSet(this, null);
                mHasHat = value;
                if (AfterHasHatSet != null)
                    AfterHasHatSet(this, null);
            }
        }

        public int Index { get; set; }
        public bool Used { get; set; }

        public Hero(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public Hero(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // This is a static assignment, so the hero constructed most recently decides the
            // content manager every hero uses.
            ContentManagerName = contentManagerName;
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            // Must come before the Clone below, because DustCollision is null until the statics
            // have been loaded.
            LoadStaticContent(ContentManagerName);
            DustEmitter = DustCollision.Clone();
            ShotSprite = new FlatRedBall.Sprite();
            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(Layer layerToAddTo)
        {
            // Recorded before the base call so MoveToLayer later knows which layer to remove the
            // sprites from.
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }

        public override void Activity()
        {
            // The base update runs before the dust timer and CustomActivity, which then read the
            // state it leaves behind.
            base.Activity();
            DustEmitter.TimedEmit();
            CustomActivity();
        }

        public override void Destroy()
        {
            // The base entity is destroyed first; the dust emitter and shot sprite, which exist
            // only on Hero, are removed afterwards, and the null checks cover a hero whose
            // InitializeEntity never ran.
            base.Destroy();

            if (DustEmitter != null)
            {
                DustEmitter.RemoveFromManagers(ContentManagerName != "Global");
            }
            if (ShotSprite != null)
            {
                ShotSprite.Detach();
                SpriteManager.RemoveSprite(ShotSprite);
            }

            CustomDestroy();
        }

        public override void PostInitialize()
        {
            // Shape adding is suppressed while defaults are applied, and the previous setting is
            // restored at the end of the method.
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();

            // Attaches the sprite without changing its world position; after this attach, the
            // Relative branches below are the ones normally taken.
            if (Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            Sprite.PixelSize = 0.0033f;
            // Starts on the past chains; if the AfterHasHatSet handler is already subscribed, the
            // HasHat assignment further down replaces them with HeroHat.
            Sprite.AnimationChains = PastHero;
            if (Sprite.Parent == null)
                Sprite.X = 0f;
            else
                Sprite.RelativeX = 0f;
            if (Sprite.Parent == null)
                Sprite.Y = -0.15f;
            else
                Sprite.RelativeY = -0.15f;

            DustEmitter.CopyAbsoluteToRelative();
            DustEmitter.AttachAllDetachedTo(this, false);

            if (ShotSprite.Parent == null)
            {
                ShotSprite.CopyAbsoluteToRelative();
                ShotSprite.AttachTo(this, false);
            }
            ShotSprite.PixelSize = 0.0033f;
            ShotSprite.AnimationChains = ShotAnimation;
            ShotSprite.CurrentChainName = "Shot";
            // Draws the shot sprite slightly in front of the hero.
            ShotSprite.RelativeZ = 0.01f;
            ShotSprite.Visible = false;
            if (ShotSprite.Parent == null)
                ShotSprite.X = 0f;
            else
                ShotSprite.RelativeX = 0f;
            if (ShotSprite.Parent == null)
                ShotSprite.Y = 0f;
            else
                ShotSprite.RelativeY = 0f;
            if (ShotSprite.Parent == null)
                ShotSprite.Z = 0.01f;
            else
                ShotSprite.RelativeZ = 0.01f;

            X = 0f;
            Y = 0f;
            // Height and Width also size the gameplay checks: the ground rays in ControlActivity
            // reach Width/2 + 0.1 = 0.34 below the wheel, and the air speed cap is Speed * Width /
            // 2 = 16 * 0.24 = 3.84.
            Height = 1.3f;
            Width = 0.48f;
            // Compared with the ground normal's Y component in JumpRaycast; a normal with Y at or
            // above this value makes the wheel friction maximal so the hero does not slide.
            MaxSlope = 0.8396258f;
            // On flat ground, where the normal's Y is 1, XVelocity is stick * 16; on a slope it is
            // divided by the normal's Y, so a Y of 0.9 gives about 17.8.
            Speed = 16f;
            JumpStrength = 6.5f;
            CurrentChain = "Walk";
            ShotCooldown = 0.5f;
            ShotSpeed = 5f;
            AirMovementFraction = 2.8f;
            // When A is released while the hero is rising faster than 2.8, vertical speed is
            // clamped to 2.8, which shortens the jump.
            AirYStopVelocity = 2.8f;
            HasHat = true;
            // ControlHero compares |stick| * Speed * Width / 2 with this value, so with the
            // defaults the stick must pass about 0.7 / 3.84 ≈ 0.18 on an axis to count.
            DeadZone = 0.7f;
            // With the stick neutral in the air, horizontal speed above 0.6 is cut to 0.6 in the
            // same direction.
            AirXStopVelocity = 0.6f;
            FlipHorizontal = false;

            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            // The base adds itself first; the hero's own sprites and emitter are then laid out
            // with position and rotation cleared and restored afterwards.
            base.AddToManagersBottomUp(layerToAddTo);

            // Reset position and rotation so the relative values are applied untransformed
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

            Sprite.PixelSize = 0.0033f;
            Sprite.AnimationChains = PastHero;
            if (Sprite.Parent == null)
                Sprite.X = 0f;
            else
                Sprite.RelativeX = 0f;
            if (Sprite.Parent == null)
                Sprite.Y = -0.15f;
            else
                Sprite.RelativeY = -0.15f;

            // Unlike PostInitialize, this path adds the dust emitter and shot sprite to the layer
            // itself.
            DustEmitter.AddToManagers(layerToAddTo);

            SpriteManager.AddToLayer(ShotSprite, layerToAddTo);
            ShotSprite.PixelSize = 0.0033f;
            ShotSprite.AnimationChains = ShotAnimation;
            ShotSprite.CurrentChainName = "Shot";
            ShotSprite.RelativeZ = 0.01f;
            ShotSprite.Visible = false;
            if (ShotSprite.Parent == null)
                ShotSprite.X = 0f;
            else
                ShotSprite.RelativeX = 0f;
            if (ShotSprite.Parent == null)
                ShotSprite.Y = 0f;
            else
                ShotSprite.RelativeY = 0f;
            if (ShotSprite.Parent == null)
                ShotSprite.Z = 0.01f;
            else
                ShotSprite.RelativeZ = 0.01f;

            X = 0f;
            Y = 0f;
            Height = 1.3f;
            Width = 0.48f;
            MaxSlope = 0.8396258f;
            Speed = 16f;
            JumpStrength = 6.5f;
            CurrentChain = "Walk";
            ShotCooldown = 0.5f;
            ShotSpeed = 5f;
            AirMovementFraction = 2.8f;
            AirYStopVelocity = 2.8f;
            HasHat = true;
            DeadZone = 0.7f;
            AirXStopVelocity = 0.6f;
            FlipHorizontal = false;

            // Restores the placement saved above, so the default X = 0 and Y = 0 assignments do
            // not move an entity that was already positioned.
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
            // Dependencies are updated before conversion so the manually updated objects keep
            // current absolute positions.
            ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(ShotSprite);
        }

        private static void RegisterUnload()
        {
            lock (mLockObject)
            {
                // Registers at most one unload callback per content manager and none for the
                // global one, whose content stays loaded.
                if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                {
                    FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("HeroStaticUnload", UnloadStaticContent);
                    mRegisteredUnloads.Add(ContentManagerName);
                }
            }
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            // Throws ArgumentException for a null or empty name before any state is changed.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            Character.LoadStaticContent(contentManagerName);

            bool registerUnload = false;
            // Only the first call for a given content manager loads assets; later calls still
            // reach RegisterUnload and CustomLoadStaticContent.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                RegisterUnload();

                // registerUnload becomes true if any animation or emitter file is not yet in this
                // content manager; the sound effect loads are not checked.
                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/character/hero/heronohat.achx", ContentManagerName))
                    registerUnload = true;
                HeroNoHat = FlatRedBallServices.Load<AnimationChainList>("content/entities/character/hero/heronohat.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/character/hero/pasthero.achx", ContentManagerName))
                    registerUnload = true;
                PastHero = FlatRedBallServices.Load<AnimationChainList>("content/entities/character/hero/pasthero.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/character/hero/herohat.achx", ContentManagerName))
                    registerUnload = true;
                HeroHat = FlatRedBallServices.Load<AnimationChainList>("content/entities/character/hero/herohat.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<EmitterList>("content/globalcontent/dustcollision.emix", ContentManagerName))
                    registerUnload = true;
                DustCollision = FlatRedBallServices.Load<EmitterList>("content/globalcontent/dustcollision.emix", ContentManagerName);

                Footsteps = FlatRedBallServices.Load<SoundEffect>("content/entities/character/hero/footsteps", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/character/hero/shotanimation.achx", ContentManagerName))
                    registerUnload = true;
                ShotAnimation = FlatRedBallServices.Load<AnimationChainList>("content/entities/character/hero/shotanimation.achx", ContentManagerName);

                SFX_HeroDeath = FlatRedBallServices.Load<SoundEffect>("content/entities/character/hero/sfx_herodeath", ContentManagerName);
                SFX_HeroDrop = FlatRedBallServices.Load<SoundEffect>("content/entities/character/hero/sfx_herodrop", ContentManagerName);
                SFX_HeroJump = FlatRedBallServices.Load<SoundEffect>("content/entities/character/hero/sfx_herojump", ContentManagerName);
                SFX_HeroShot = FlatRedBallServices.Load<SoundEffect>("content/entities/character/hero/sfx_heroshot", ContentManagerName);
            }
            // The Contains check inside RegisterUnload prevents a second registration if the
            // earlier call already added one.
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                RegisterUnload();
            }
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Runs as the "HeroStaticUnload" callback; each call removes the oldest entry from both
        /// lists, whichever content manager triggered it.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            // The shared assets are released only when no content manager is still recorded;
            // DustCollision is removed from the managers before being cleared.
            if (LoadedContentManagers.Count == 0)
            {
                HeroNoHat = null;
                PastHero = null;
                HeroHat = null;
                if (DustCollision != null)
                {
                    DustCollision.RemoveFromManagers(ContentManagerName != "Global");
                    DustCollision = null;
                }
                Footsteps = null;
                ShotAnimation = null;
                SFX_HeroDeath = null;
                SFX_HeroDrop = null;
                SFX_HeroJump = null;
                SFX_HeroShot = null;
            }
        }

        /// <summary>
        /// No values are blended: the queued instruction sets CurrentState to the target once
        /// TimeManager.CurrentTime passes now + secondsToTake.
        /// </summary>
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
            // Picks a whole state rather than mixing: for example, 0.99 applies firstState, while
            // 1.0 or more applies secondState.
            if (interpolationValue < 1f)
            {
                switch (firstState)
                {
                    case VariableState.Stand:
                        CurrentChain = "Stand";
                        break;
                    case VariableState.Walk:
                        CurrentChain = "Walk";
                        break;
                    case VariableState.Jump:
                        CurrentChain = "Jump";
                        break;
                }
                // Writes the backing field directly after setting the chain, so the CurrentState
                // setter's switch is not run a second time.
                mCurrentState = (int)firstState;
            }
            else
            {
                switch (secondState)
                {
                    case VariableState.Stand:
                        CurrentChain = "Stand";
                        break;
                    case VariableState.Walk:
                        CurrentChain = "Walk";
                        break;
                    case VariableState.Jump:
                        CurrentChain = "Jump";
                        break;
                }
                mCurrentState = (int)secondState;
            }
        }

        /// <summary>
        /// Only records the content manager name; the state argument is not used.
        /// </summary>
        public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return GetFile(memberName);
        }

        /// <summary>
        /// Looks up a static asset by its field name; an unknown name returns null, and so does a
        /// known one after UnloadStaticContent has cleared it.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "HeroNoHat":
                    return HeroNoHat;
                case "PastHero":
                    return PastHero;
                case "HeroHat":
                    return HeroHat;
                case "DustCollision":
                    return DustCollision;
                case "Footsteps":
                    return Footsteps;
                case "ShotAnimation":
                    return ShotAnimation;
                case "SFX_HeroDeath":
                    return SFX_HeroDeath;
                case "SFX_HeroDrop":
                    return SFX_HeroDrop;
                case "SFX_HeroJump":
                    return SFX_HeroJump;
                case "SFX_HeroShot":
                    return SFX_HeroShot;
            }
            return null;
        }

        object GetMember(string memberName)
        {
            return GetFile(memberName);
        }

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            // Lets the hero's sprite, dust emitter and shot sprite keep running instructions while
            // the game is paused.
            InstructionManager.IgnorePausingFor(Sprite);
            InstructionManager.IgnorePausingFor<Emitter>(DustEmitter);
            InstructionManager.IgnorePausingFor(ShotSprite);
        }

        public void MoveToLayer(Layer layerToMoveTo)
        {
            // The null check covers a hero that was never given a layer; the sprite is then only
            // added to the new one.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(Sprite);
            }
            SpriteManager.AddToLayer(Sprite, layerToMoveTo);

            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(ShotSprite);
            }
            SpriteManager.AddToLayer(ShotSprite, layerToMoveTo);

            // Stored so the next MoveToLayer removes the sprites from this layer.
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
