/*
 * A trap entity that, while activated and present in the current world time, fires a laser
 * projectile every AttackPause seconds in the direction it faces. It shows the Active or Inactive
 * animation depending on whether its latest shot is still in flight, and keeps a looping
 * positional laser sound in step with that shot. When the level raises its time-changed event it
 * swaps between the past and present animation sets; the handler is attached in CustomInitialize
 * and detached in CustomDestroy. Animation and sound content is static, shared by every statue,
 * and loaded once per content manager, with an unload callback that clears the shared references
 * once no manager still holds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using EvnoTor.Mechanics;
using EvnoTor.Screens;
using EvnoTor.Factories;


namespace EvnoTor.Entities.Activators.Traps
{
    // A statue that creates a projectile in the form of a laser
	public class Statue : Activator, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Active and Inactive only pick a chain name, while Present and Past swap the whole
        /// animation chain list, so one of each group can be in effect at once even though
        /// mCurrentState keeps only the last one set.
        /// </summary>
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            Active,
            Inactive,
            Present,
            Past
        }

        // the current shot
        private Projectile currentShot;

        // the pause between the statue's attacks
        public float AttackPause = 2;

        // the laser's y offset
        public float LaserYOffset = .19f; 
        
        // the amount the statue will be offset
        public float StatueYOffset = .15f;

        // a timer for the statue's attack pause
        private float timer = 0;

        // the sound instance for the laser
        Microsoft.Xna.Framework.Audio.SoundEffectInstance laserSound;

        // whether the statue is facing left
        public bool FaceLeft;

        /// <summary>
        /// Stored as an int so the CurrentState getter can catch values outside the enum and report
        /// them as Unknown.
        /// </summary>
        protected int mCurrentState;

        protected static AnimationChainList StatuePastFile;
        protected static AnimationChainList StatuePresentFile;
        protected static SoundEffect laser1_short;

        /// <summary>
        /// Invisible rectangle scaled to 0.4 and attached to the entity; it is taken out of the
        /// ShapeManager in Destroy.
        /// </summary>
        private AxisAlignedRectangle Placer;

        /// <summary>
        /// Guards only the unload-registration checks; LoadedContentManagers is read and changed
        /// outside this lock.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of content managers this class has loaded content for; the shared files are
        /// cleared only when this list becomes empty.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;

        /// <summary>
        /// Forwards to GameEntity's static name, so setting it from here changes the value
        /// GameEntity reports as well.
        /// </summary>
        public static new string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }

        public VariableState CurrentState
        {
            get
            {
                // For example, a stored 2 maps to Active, while a stored 99 is not defined and
                // comes back as Unknown.
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                {
                    return (VariableState)mCurrentState;
                }
                return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                // Switches on the value just stored; Uninitialized and Unknown change nothing on
                // the sprite.
                switch (CurrentState)
                {
                    case VariableState.Active:
                        CurrentChainName = "Active";
                        break;
                    case VariableState.Inactive:
                        CurrentChainName = "Inactive";
                        break;
                    case VariableState.Present:
                        AnimationChains = StatuePresentFile;
                        break;
                    case VariableState.Past:
                        AnimationChains = StatuePastFile;
                        break;
                }
            }
        }

        /// <summary>
        /// Both of these properties write straight through to Sprite, so they need Sprite to exist
        /// already.
        /// </summary>
        public string CurrentChainName
        {
            get { return Sprite.CurrentChainName; }
            set { Sprite.CurrentChainName = value; }
        }

        public AnimationChainList AnimationChains
        {
            get { return Sprite.AnimationChains; }
            set { Sprite.AnimationChains = value; }
        }

        public int Index { get; set; }

        public bool Used { get; set; }

        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

        public Statue(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        /// <summary>
        /// The static ContentManagerName is overwritten only after the base constructor has
        /// returned.
        /// </summary>
        public Statue(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }

        /// <summary>
        /// Static content is loaded first so the animation lists and laser sound exist for later
        /// setup. The Placer is created here because PostInitialize, AddToManagersBottomUp,
        /// SetToIgnorePausing and Destroy all use it.
        /// </summary>
        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            Placer = new AxisAlignedRectangle();
            base.InitializeEntity(addToManagers);
        }

        /// <summary>
        /// custom initialization
        /// </summary>
        private void CustomInitialize()
        {
            // CustomInitialize runs on each AddToManagers call, and each run adds one more handler
            // to the level event.
            CurrentLevel.OnTimeChanged += new LevelBase.TimeChangedHandler(Statue_TimeChanged);

            // set collision type to static so hero cannot move it
            collision.BodyType = FarseerPhysics.Dynamics.BodyType.Static;
            
            // hero cannot interact with this entity
            ActivateByHero = false;

            // set state to inactive
            CurrentState = VariableState.Inactive;

            // see if statue is facing left
            Sprite.FlipHorizontal = FaceLeft;

            // make box not visible
            Placer.Visible = false;

            // initialize laser sound instance
            laserSound = laser1_short.CreateInstance();

            // loop laser sounds
            laserSound.IsLooped = true;

            
        }

        /// <summary>
        /// method detects when world time is changed
        /// </summary>
        /// <param name="time"></param>
        private void Statue_TimeChanged(Mechanics.WorldTime time)
        {
            
            // if the world time is set to past use the past look
            if (time == WorldTime.Past) {
                // Past gets the past animation list; any other time value falls through to the
                // present list.
                CurrentState = VariableState.Past;
            } 
            else {
                CurrentState = VariableState.Present;
            }
        }

        /// <summary>
        /// custom activity
        /// </summary>
        private void CustomActivity()
        {
            // if the statue exists in this time and is activated
            if (!IsDestroyedTime() && Activated)
            {
                // if attack pause timer is greater than attack pause
                if (timer > AttackPause)
                {
                    // The timer must pass AttackPause strictly. At 60 frames per second (about
                    // 0.0167 s each) and AttackPause 2, the shot comes after about 121 frames. The
                    // firing frame adds no time, so the gap between shots runs a little longer
                    // than AttackPause.
                    timer = 0;
                    laserShot();
                }
                else
                {
                    // Time advances only while the statue exists in the current time and is
                    // activated; otherwise the timer holds its value.
                    timer += TimeManager.SecondDifference;
                }

                // if a shot has been fired and attack has NOT been impacted
                if (currentShot != null && !currentShot.Impact)
                {
                    // the current state is set to active
                    CurrentState = Statue.VariableState.Active;
                    // While the laser is in flight, volume and pan are recomputed every frame from
                    // the hero's position relative to the statue.
                    AudioOptions.SetVolumeAndPan(ref laserSound, ref CurrentLevel.HeroInstance.Position, ref Position);
                }
                else
                { // if there is no shot or it has impacted, stop the laser sound
                    // Only the most recent shot is tracked, because each laserShot replaces
                    // currentShot. The statue goes Inactive before its first shot and again once
                    // that shot reports Impact.
                    CurrentState = VariableState.Inactive;
                    laserSound.Stop();
                }

            }
            else
            {
                
                // The check stops the Inactive state from being reapplied on every frame the
                // statue is idle.
                if (CurrentState != VariableState.Inactive)
                {
                    // the statue should be inactive
                    CurrentState = VariableState.Inactive;
                }
                // Called every idle frame so the looping sound stops at once when the statue is
                // deactivated or leaves the current time.
                laserSound.Stop();
               
                
            }

            // Reapplied every frame so changes made at runtime to FaceLeft or StatueYOffset show
            // on the sprite without any other call.
            Sprite.FlipHorizontal = FaceLeft;
            Sprite.RelativeY = StatueYOffset;
        }

        // the method that will create the laser
        private void laserShot()
        {
            // Each shot is a new projectile from the factory, and the reference to the previous
            // one is dropped.
            currentShot = ProjectileFactory.CreateNew();


            // set starting direction
            Vector2 dir = new Vector2(FaceLeft ? -1 : 1, 0);

            // The looping sound starts before the projectile is set up. Direction is (-1, 0) when
            // FaceLeft and (1, 0) otherwise. The spawn point is lifted by LaserYOffset, so a
            // statue at (3, 1) fires from (3, 1.19).
            AudioOptions.PlayPositionedSfx(ref laserSound, ref CurrentLevel.HeroInstance.Position, ref Position);
            
            // initialize laser
            currentShot.initLaserProjectile(Projectile.VariableState.StatueAttack, this, dir, new Vector2(Position.X, Position.Y + LaserYOffset), 1f);

        }

        /// <summary>
        /// custom destruction, stops listening for time changes
        /// </summary>
        private void CustomDestroy()
        {
            // A new delegate instance still removes the earlier one, because delegate equality
            // compares the target object and the method.
            CurrentLevel.OnTimeChanged -= new LevelBase.TimeChangedHandler(Statue_TimeChanged);
            // laserSound is created in CustomInitialize, so this step needs AddToManagers to have
            // run first.
            laserSound.Stop();
            laserSound.Dispose();
        }

        /// <summary>
        /// Empty hook run at the end of LoadStaticContent, after the shared files are in place.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

		/// <summary>
		/// method that is called when the Entity is added to managers. Entities which are
		/// not pooled objects or objects added to the scene in the CustomInitialize of a
		/// screen will have this method called.
		/// </summary>
		public override void AddToManagers (Layer layerToAddTo)
		{
		    // The layer is recorded first so MoveToLayer can later remove the sprite from it.
		    // CustomInitialize runs after the base has added the entity.
		    LayerProvidedByContainer = layerToAddTo;
		    base.AddToManagers(layerToAddTo);
			CustomInitialize();
		}


        /// <summary>
        /// method that is called every single cycle
        /// </summary>
		public override void Activity()
		{
			// This is called before automatically updating the
			// velocity, acceleration, and position values.
			base.Activity();
            // Runs the statue's own logic after the base update each frame.
            CustomActivity();
		}

		/// <summary>
		/// destroys the Entity, removing it from relevant Factories and Layers.
		/// </summary>
		public override void Destroy()
		{
			// Base cleanup runs first, then the Placer is detached and removed from the
			// ShapeManager, then the sound and event handler are released.
			base.Destroy();
            
            if (Placer != null)
            {
                this.Placer.Detach();
                ShapeManager.Remove(this.Placer);
            }
            
			CustomDestroy();
		}

		public override void PostInitialize ()
		{
		    // The global flag is saved and set for the rest of this method so shapes touched
		    // during setup are not added to the ShapeManager on their own; the saved value is
		    // restored at the end.
		    bool oldShapeManagerSuppressAddingOnVisibilityTrue = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
		    FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // An unparented sprite keeps its world position as its relative offset and is then
            // attached, so the branches below that test Parent set relative values.
            if (this.Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            // Default look: a small pixel size, the present animation set showing Inactive, and a
            // 0.15 vertical lift.
            Sprite.PixelSize = .0033f;
            Sprite.AnimationChains = StatuePresentFile;
            Sprite.CurrentChainName = "Inactive";
            Sprite.RelativeY = 0.15f;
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
                Sprite.Y = 0.15f;
            }
            else
            {
                Sprite.RelativeY = 0.15f;
            }

            // Same attach pattern for the Placer, so it follows the entity.
            if (this.Placer.Parent == null)
            {
                this.Placer.CopyAbsoluteToRelative();
                this.Placer.AttachTo(this, false);
            }
            this.Placer.ScaleX =  0.4f;
            this.Placer.ScaleY =  0.4f;
            this.X =  0f;
            this.Y =  0f;
            // Designer-style defaults are written back here. They include X and Y of 0,
            // DestroyedTime of -1, an activated statue the hero cannot trigger, and an attack
            // every 2 seconds.
            this.DestroyedTime = -1;
            this.Width =  0.8f;
            this.Height =  0.8f;
            this.AttackPause =  2f;
            this.LaserYOffset =  0.19f;
            this.Activated =  true;
            this.ActivateByHero =  false;
            this.FlipHorizontal =  false;
            this.CurrentChainName = "Inactive";
            this.AnimationChains = StatuePresentFile;
            this.StatueYOffset =  0.15f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAddingOnVisibilityTrue;


        }

		/// <summary>
		/// Position and rotation are saved and zeroed, the defaults are applied, and then position
		/// and rotation are restored. The X and Y zeros written in between therefore do not last.
		/// </summary>
		public override void AddToManagersBottomUp (Layer layerToAddTo)
		{
		    base.AddToManagersBottomUp(layerToAddTo);
		    float oldRotationX = this.RotationX;
		    float oldRotationY = this.RotationY;
		    float oldRotationZ = this.RotationZ;
		    float oldX = X;
		    float oldY = Y;
		    float oldZ = Z;
		    X =  0f;
		    Y =  0f;
		    Z =  0f;
		    RotationX =  0f;
		    RotationY =  0f;
		    RotationZ =  0f;
            Sprite.PixelSize = .0033f;
            Sprite.AnimationChains = StatuePresentFile;
            Sprite.CurrentChainName = "Inactive";
            Sprite.RelativeY = 0.15f;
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
                Sprite.Y = 0.15f;
            }
            else
            {
                Sprite.RelativeY = 0.15f;
            }

		    // The Placer is placed on the same layer the entity is being added to.
		    ShapeManager.AddToLayer(this.Placer, layerToAddTo);
		    this.Placer.ScaleX =  0.4f;
		    this.Placer.ScaleY =  0.4f;
		    this.X =  0f;
		    this.Y =  0f;
		    this.DestroyedTime = -1;
		    this.Width =  0.8f;
		    this.Height =  0.8f;
		    this.AttackPause =  2f;
		    this.LaserYOffset =  0.19f;
		    this.Activated =  true;
		    this.ActivateByHero =  false;
		    this.FlipHorizontal =  false;
		    this.CurrentChainName = "Inactive";
		    this.AnimationChains = StatuePresentFile;
		    this.StatueYOffset =  0.15f;
		    X = oldX;
		    Y = oldY;
		    Z = oldZ;
		    RotationX = oldRotationX;
		    RotationY = oldRotationY;
		    RotationZ = oldRotationZ;
		}

        /// <summary>
        /// Dependencies are updated once before the SpriteManager takes the entity off automatic
        /// updates.
        /// </summary>
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws before any shared state changes.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // The Activator base content is loaded for the same manager first.
            Activator.LoadStaticContent(contentManagerName);

            bool registerUnload = false;
            // Everything in this block runs only the first time a given manager name is seen.
            // Later calls with the same name skip straight to the registration check and the
            // custom hook.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager never gets an unload callback, and
                    // mRegisteredUnloads stops a manager from getting two callbacks.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("StatueStaticUnload", () => UnloadStaticContentFor(contentManagerName));
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

                // registerUnload becomes true only if either animation file was not already held
                // by this manager. The sound load does not affect it.
                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/activators/traps/statue/statuepastfile.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                StatuePastFile = FlatRedBallServices.Load<AnimationChainList>("content/entities/activators/traps/statue/statuepastfile.achx", ContentManagerName);

                if (!FlatRedBallServices.IsLoaded<AnimationChainList>("content/entities/activators/traps/statue/statuepresentfile.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                StatuePresentFile = FlatRedBallServices.Load<AnimationChainList>("content/entities/activators/traps/statue/statuepresentfile.achx", ContentManagerName);

                laser1_short = FlatRedBallServices.Load<SoundEffect>("content/entities/activators/traps/statue/laser1_short", ContentManagerName);
            }

            // The same guarded registration is repeated so a manager that newly loaded the files
            // gets its callback even when the first check skipped it.
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("StatueStaticUnload", () => UnloadStaticContentFor(contentManagerName));
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Removes the first entries of both lists by position, not by name. The shared references
        /// are nulled only once no loaded manager is left.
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
                if (StatuePastFile != null)
                {
                    StatuePastFile = null;
                }
                if (StatuePresentFile != null)
                {
                    StatuePresentFile = null;
                }
                if (laser1_short != null)
                {
                    laser1_short = null;
                }
            }
        }

        /// <summary>
        /// Run by the registered unload callback. It removes exactly the named manager and clears
        /// the shared files only when it was the last one.
        /// </summary>
        private static void UnloadStaticContentFor(string contentManagerName)
        {
            LoadedContentManagers.Remove(contentManagerName);
            mRegisteredUnloads.Remove(contentManagerName);
            if (LoadedContentManagers.Count == 0)
            {
                StatuePastFile = null;
                StatuePresentFile = null;
                laser1_short = null;
            }
        }

        /// <summary>
        /// No values are blended. A delegate instruction is queued to run at the current time plus
        /// secondsToTake and set CurrentState then. For example, 0.5 seconds from time 10 gives a
        /// due time of 10.5.
        /// </summary>
        public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
        {
            DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(VariableState stateToStop)
        {
            CurrentState = stateToStop;
        }

        /// <summary>
        /// This is a hard switch rather than a blend. Values below 1 apply firstState and values of
        /// 1 or more apply secondState. So Inactive to Active at 0.5 shows Inactive, and at 1.0
        /// shows Active.
        /// </summary>
        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
            switch (firstState)
            {
                case VariableState.Active:
                    if (interpolationValue < 1f)
                    {
                        CurrentChainName = "Active";
                    }
                    break;
                case VariableState.Inactive:
                    if (interpolationValue < 1f)
                    {
                        CurrentChainName = "Inactive";
                    }
                    break;
                case VariableState.Present:
                    if (interpolationValue < 1f)
                    {
                        AnimationChains = StatuePresentFile;
                    }
                    break;
                case VariableState.Past:
                    if (interpolationValue < 1f)
                    {
                        AnimationChains = StatuePastFile;
                    }
                    break;
            }
            switch (secondState)
            {
                case VariableState.Active:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChainName = "Active";
                    }
                    break;
                case VariableState.Inactive:
                    if (interpolationValue >= 1f)
                    {
                        CurrentChainName = "Inactive";
                    }
                    break;
                case VariableState.Present:
                    if (interpolationValue >= 1f)
                    {
                        AnimationChains = StatuePresentFile;
                    }
                    break;
                case VariableState.Past:
                    if (interpolationValue >= 1f)
                    {
                        AnimationChains = StatuePastFile;
                    }
                    break;
            }
            // mCurrentState is written directly so the CurrentState setter does not apply the
            // visuals a second time.
            if (interpolationValue < 1f)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }

        /// <summary>
        /// Sets the shared manager name and reads the matching file into a discarded local. Loading
        /// itself happens only in LoadStaticContent.
        /// </summary>
        public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            switch (state)
            {
                case VariableState.Present:
                    {
                        object temporary = StatuePresentFile;
                    }
                    break;
                case VariableState.Past:
                    {
                        object temporary = StatuePastFile;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unknown names return null, and known names also return null after the last content
        /// manager has unloaded.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "StatuePastFile":
                    return StatuePastFile;
                case "StatuePresentFile":
                    return StatuePresentFile;
                case "laser1_short":
                    return laser1_short;
            }
            return null;
        }

        /// <summary>
        /// Same lookup by field name as GetStaticMember.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "StatuePastFile":
                    return StatuePastFile;
                case "StatuePresentFile":
                    return StatuePresentFile;
                case "laser1_short":
                    return laser1_short;
            }
            return null;
        }

        /// <summary>
        /// Instance version of the same lookup; it reads only the static fields.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "StatuePastFile":
                    return StatuePastFile;
                case "StatuePresentFile":
                    return StatuePresentFile;
                case "laser1_short":
                    return laser1_short;
            }
            return null;
        }

        /// <summary>
        /// Both the Sprite and the Placer keep their instructions running while the game is paused.
        /// </summary>
        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(Sprite);
            InstructionManager.IgnorePausingFor(Placer);
        }

        /// <summary>
        /// Only the Sprite moves to the new layer; the Placer stays on the layer it was given in
        /// AddToManagersBottomUp.
        /// </summary>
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
