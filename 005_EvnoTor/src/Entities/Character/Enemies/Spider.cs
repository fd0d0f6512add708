/*
 * Runs a wall-crawling enemy whose position and rotation come from a kinematic Farseer body that
 * follows level surfaces. Each frame it casts rays along its local down and walking axes, makes a
 * quarter turn around outer edges or up walls, and reverses at DirectionChange markers.
 * Projectiles from other emitters cost it hit points until it dies, and a spitting variant
 * periodically fires at the hero when it can see it. Animation lists and the hit sound are static,
 * loaded once per content manager and cleared when no manager still holds them. InitializeEntity
 * loads content, AddToManagers builds the body and subscribes to level time changes, Activity
 * drives behaviour, and Destroy unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Gui;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Object;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using FlatRedBall.Math.Geometry; using Microsoft.Xna.Framework.Graphics; using EvnoTor.Entities.Character.Base;  using EvnoTor.Factories; using EvnoTor.Mechanics; using EvnoTor.Screens;  using EvnoTor.Entities.Character.Enemies;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;  using EvnoTor.Mechanics.EntityFx;  using EvnoTor.Entities.Activators;  using EvnoTor.Entities.Collect;

namespace EvnoTor.Entities.Character.Enemies
{
	public class Spider : Enemy, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Values after Unknown are numbered implicitly, so Dead through Spitting are 2 to 6; the
        /// CurrentState getter maps any stored int outside this set to Unknown.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0, //This is the default value.  It means the state isn't being controlled by a StateInterpolationPlugin, is 
            // not being set by the Heading, and is not otherwise being set externally
			Unknown = 1,
            Dead,
            Stand,
            Walk,
            Normal,
            Spitting 
        } 


    	
    	#region Enums
    	#endregion
    
    	#region Variables
        /// <summary>
        /// Zero vector written to the body's linear velocity at the start of each frame, before
        /// movement sets it again.
        /// </summary>
        private Vector2 empty = new Vector2();
        /// <summary>
        /// Set to true before every floor ray cast and cleared by checkFloor when level geometry is
        /// hit, so it stays true only when nothing is under the spider.
        /// </summary>
        private bool edgeDetected;
        /// <summary>
        /// Opposite sense to edgeDetected: cleared before each wall ray cast and set only when
        /// checkWall reports level geometry ahead.
        /// </summary>
        private bool wallDetected;
        /// <summary>
        /// Unit "down" in the spider's rotated frame, refreshed by updateVectors; it points into
        /// whatever surface the spider is clinging to.
        /// </summary>
        private Vector2 gravity = new Vector2();
        /// <summary>
        /// Unit walking direction in the rotated frame: the rotated left axis, negated when
        /// WalkLeft is false.
        /// </summary>
        private Vector2 direction = new Vector2();
        /// <summary>
        /// True until the floor ray first hits the level; while true the spider moves along gravity
        /// and ignores edges.
        /// </summary>
        private bool initialFall = true;
        /// <summary>
        /// Target rotation of the quarter turn in progress; RotationActivity snaps to it once the
        /// body rotates past it.
        /// </summary>
        private float endAngle = -1f;
        private bool heroInSight;
        public float attackPause = 2f;
        public float shootSpeed = 7f;
        /// <summary>
        /// Seconds until the next line-of-sight check for spitting; reset to attackPause at each
        /// check.
        /// </summary>
        private float attacking;
        /// <summary>
        /// Hits left; HP holds the maximum and is copied in on initialize, reset and time change.
        /// </summary>
        private int currentHP;
        private  SoundEffectInstance hitSound;
    	#endregion
    
    	#region State Variables

        protected int mCurrentState;
        /// <summary>
        /// Shared by every Spider; filled by LoadStaticContent and set to null by
        /// UnloadStaticContent.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList SpiderAnim;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList PastSpider;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect SFX_Spider_Hit;



    
    	#endregion
    	#region Public Static Variables
        /// <summary>
        /// When true, CustomInitialize swaps in the PastSpider chains and CustomActivity enables
        /// spitting.
        /// </summary>
        public bool SpittingSpider;
        /// <summary>
        /// Read as an angle in degrees; CustomInitialize multiplies it by PI/180 to set the
        /// starting rotation.
        /// </summary>
        public float DegreeToRad;

    	#endregion
    	#region State Properties
        #region State Properties
        /// <summary>
        /// Dead, Stand and Walk pick a chain by name inside the current list, while Normal and
        /// Spitting swap the whole list and leave the chain name alone, so setting Spitting and
        /// then Walk shows the "Walk" chain of PastSpider.
        /// </summary>
        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                return VariableState.Unknown;
            }
            set
            {
                // The value is stored first because the switch reads it back through the getter.
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Dead:
                        CurrentChain = "Death";
                        break;
                    case VariableState.Stand:
                        CurrentChain = "Stand";
                        break;
                    case VariableState.Walk:
                        CurrentChain = "Walk";
                        break;
                    case VariableState.Normal:
                        AnimationChains = SpiderAnim;
                        break;
                    case VariableState.Spitting:
                        AnimationChains = PastSpider;
                        break;
                }
            }
        }
        #endregion
    	#endregion
		#region State Interpolation

		/// <summary>
		/// Forwards to the sprite, so the name must exist in the sprite's current AnimationChains
		/// list.
		/// </summary>
		public string CurrentChain 
		{ 
			get
			{
				return Sprite.CurrentChainName;
			}
			set
			{
				Sprite.CurrentChainName = value;
			}
		}

 		public FlatRedBall.Graphics.Animation.AnimationChainList AnimationChains 
		{ 
			get
			{
				return Sprite.AnimationChains;
			}
			set
			{
				Sprite.AnimationChains = value;
			}
		}

 		#endregion

		#region IDestroyable Implementation

		/// <summary>
		/// IDestroyable bookkeeping; nothing in this class reads or writes these.
		/// </summary>
		public int Index { get; set; }
		public bool Used { get; set; }

		#endregion

        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get
            {
                return GameEntity.ContentManagerName;
            }
            set
            {
                // Writes through to GameEntity, so the value is shared with everything else that
                // reads GameEntity.ContentManagerName.
                GameEntity.ContentManagerName = value;
            }
        }

	
    	/// <summary>
    	/// Chains to the two-argument constructor with addToManagers set to true.
    	/// </summary>
    	public Spider(string contentManagerName) 
			: this(contentManagerName, true)
        {

        }

        public Spider (string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
        {
            // Assigned after the base constructor has run, which overwrites the shared static
            // name.
            ContentManagerName = contentManagerName;
        }

        /// <summary>
        /// Static content is loaded before base initialization so the animation lists and sound
        /// exist when later setup code reads them.
        /// </summary>
        protected override void InitializeEntity (bool addToManagers)
        {

            LoadStaticContent(ContentManagerName);

			base.InitializeEntity(addToManagers);
        }
        public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Recorded before the base call; MoveToLayer later removes the sprite from this layer.
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            // Runs last because it builds the physics body from the position, Width and Height
            // already in place.
            CustomInitialize();
        }


        /// <summary>
        /// Base behaviour runs first, then the spider's own per-frame logic.
        /// </summary>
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
            // Adding shapes on visibility is suppressed during setup, and the previous setting is
            // restored at the end of this method.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // An unparented sprite has its world position copied to relative values and is
            // attached, so it then moves with the entity.
            if (Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            // Default values for a fresh spider: two hit points, walking left at speed 1, a 1 by
            // 0.5 body and a two-second spit pause.
            Sprite.Texture = null;
            Sprite.PixelSize = 0.002f;
            Sprite.AnimationChains = SpiderAnim;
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
            Height = 0.5f;
            Width = 1f;
            Speed = 1f;
            WalkLeft = true;
            CurrentChain = "Walk";
            attackPause = 2f;
            shootSpeed = 7f;
            HP = 2;
            FlipHorizontal = false;
            DegreeToRad = 0f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Position and rotation are saved, zeroed while defaults are reapplied, then restored,
            // so only the non-transform defaults are reset.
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
            Sprite.Texture = null;
            Sprite.PixelSize = 0.002f;
            Sprite.AnimationChains = SpiderAnim;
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
            Height = 0.5f;
            Width = 1f;
            Speed = 1f;
            WalkLeft = true;
            CurrentChain = "Walk";
            attackPause = 2f;
            shootSpeed = 7f;
            HP = 2;
            FlipHorizontal = false;
            DegreeToRad = 0f;
            // Restores the transform saved above, undoing the zeroing done while defaults were
            // applied.
            X = oldX;
            Y = oldY;
            Z = oldZ;
            RotationX = oldRotationX;
            RotationY = oldRotationY;
            RotationZ = oldRotationZ;
        }

        public override void ConvertToManuallyUpdated ()
        {
            // Dependencies are updated deeply before the sprite manager stops updating this entity
            // automatically.
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        }

        /// <summary>
        /// Any bodies from an earlier initialization are removed before the collision rectangle is
        /// rebuilt, so re-adding does not leave extra bodies in the world.
        /// </summary>
        private void CustomInitialize ()
        {
            if (collision != null) Physics.World.RemoveBody(collision);
            if (wheel != null) Physics.World.RemoveBody(wheel);
            // The rectangle's user data is this spider, which lets collision callbacks and ray
            // casts recognise it; being kinematic, it moves only by the velocities set each frame.
            collision = BodyFactory.CreateRectangle(Physics.World, Width, Height, 0f, new Vector2(X, Y), this);
            collision.BodyType = BodyType.Kinematic;
            collision.OnCollision += collision_OnCollision;
            endAngle = collision.Rotation;
            // Degrees to radians, for example 90 gives about 1.571, applied to both the entity and
            // the body.
            RotationZ = (float)(DegreeToRad * Math.PI / 180);
            collision.Rotation = RotationZ;
            currentHP = HP;
            // Spitting swaps in the PastSpider list, and the Walk state set next then picks its
            // "Walk" chain.
            if(SpittingSpider)
                CurrentState = VariableState.Spitting;
            CurrentState = VariableState.Walk;
            // Removed again in CustomDestroy.
            CurrentLevel.OnTimeChanged += Spider_TimeChanged;

            // Each spider gets its own sound instance for positioned playback.
            hitSound = SFX_Spider_Hit.CreateInstance();

        }

        /// <summary>
        /// Restores full health and the falling phase with zero rotation; gravity and direction
        /// follow because updateVectors recomputes them every frame.
        /// </summary>
        public override void ResetEntity()
        {
            base.ResetEntity();

            currentHP = HP;
            initialFall = true;
            collision.Rotation = 0f;
            RotationZ = 0f;

            // The spider is re-enabled only when the current world time is not its destroyed time.
            if (!IsDestroyedTime())
            {
                Enable();
                CurrentState = VariableState.Walk;
            }
        }

        /// <summary>
        /// On a time switch the spider is hidden in its destroyed time; otherwise it is shown,
        /// walking and back at full health.
        /// </summary>
        private void Spider_TimeChanged(Mechanics.WorldTime time)
        {
            if (IsDestroyedTime())
            {
                Hide();
                return;
            }

            Show();
            CurrentState = VariableState.Walk;
            currentHP = HP;
        }

        /// <summary>
        /// Always returns false, which in Farseer cancels the contact, so the spider is never
        /// pushed physically and only reacts through this code.
        /// </summary>
        private bool collision_OnCollision(Fixture fixtureA, Fixture fixtureB, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            if (Disabled || fixtureB.UserData is Enemy)
                return false;
            // Only projectiles from another emitter hurt it. With HP 2, the first hit registers
            // the spider with the current checkpoint and drops it to 1; the second drops it to 0
            // and kills it.
            if (fixtureB.UserData is Projectile && (fixtureB.UserData as Projectile).Emitter != this)
            {
                if(currentHP == HP)
                    CurrentLevel.CurrentCheckpoint.AddEntity(this);
                
                AudioOptions.PlayPositionedSfx(ref hitSound, ref CurrentLevel.HeroInstance.Position, ref this.Position);
                
                currentHP--;
                
                AddEffect(new FxBlink(0.5f, Sprite, 5));
                
                if (currentHP <= 0)
                {
                    CurrentState = VariableState.Dead;
                    // Keeps the death animation facing the way the spider was walking.
                    Sprite.FlipHorizontal = !WalkLeft;
                    Disable();
                }
            }
            
            return false;

        }

        /// <summary>
        /// Ray-cast callback: returning fraction clips the ray at this hit, returning 1 lets it
        /// continue past non-level fixtures. On a level hit the body is snapped so its centre sits
        /// Height/2 off the surface; with Height 0.5, gravity (0,-1) and a hit at (3,2), the
        /// position becomes (3,2.25).
        /// </summary>
        private float checkFloor(Fixture fixture, Vector2 point, Vector2 normal, float fraction)
        {
            if (fixture.UserData is LevelBase)
            {
                edgeDetected = false;
                collision.Position = point - (gravity * Height/2);
                initialFall = false;
                return fraction;
            }
            return 1f;
        }

        /// <summary>
        /// Flags the level anywhere along the forward ray; it does not move the body.
        /// </summary>
        private float checkWall(Fixture fixture, Vector2 point, Vector2 normal, float fraction)
        {
            if (fixture.UserData is LevelBase)
            {
                wallDetected = true;
            }
            return fraction;
        }

        /// <summary>
        /// Built from the entity's rotation, so it must run after RotationZ changes. At RotationZ
        /// 0, gravity is (0,-1) and direction is (-1,0), or (1,0) when walking right.
        /// </summary>
        private void updateVectors()
        {
            gravity.X = RotationMatrix.Down.X;
            gravity.Y = RotationMatrix.Down.Y;
            direction.X = RotationMatrix.Left.X;
            direction.Y = RotationMatrix.Left.Y;
            if (!WalkLeft)
                direction *= -1f;
        }

        /// <summary>
        /// Marks the hero as seen whenever a Hero fixture is reported along the ray, whatever else
        /// the ray also reports.
        /// </summary>
        private float checkHeroAttack (Fixture fixture, Vector2 point, Vector2 normal, float fraction)
        {
            if (fixture.UserData is Hero)
            {
                heroInSight = true;
            }
            return fraction;
        }

        /// <summary>
        /// Ray checks run only while the body is not turning. The floor probe reaches Height/2 +
        /// 0.1 along gravity and the wall probe reaches Height along the walking direction.
        /// </summary>
        private void RotationActivity ()
        {
            if (collision.AngularVelocity == 0)
            {
                edgeDetected = true;
                wallDetected = false;
                // Local sign, +1 walking left and -1 walking right; the direction field is reached
                // through this.direction.
                int direction = WalkLeft ? 1 : -1;
                Physics.World.RayCast(checkFloor, collision.Position, collision.Position + (gravity * ((Height / 2) + 0.1f)));
                Physics.World.RayCast(checkWall, collision.Position, collision.Position + (this.direction * Height));
                // A lost floor takes priority over a wall. Angular speed is Speed divided by the
                // half-height radius; with Speed 1 and Height 0.5 that is 4 rad/s, so a quarter
                // turn takes about 0.39 s.
                if (edgeDetected && !initialFall)
                {
                    collision.AngularVelocity = direction * Speed / (Height / 2);
                    endAngle = collision.Rotation + direction * (float)Math.PI / 2;
                }
                else if (wallDetected)
                {
                    // The opposite sign turns the spider up onto the wall ahead instead of around
                    // an outer edge.
                    collision.AngularVelocity = direction * Speed / -(Height / 2);
                    endAngle = collision.Rotation - direction * (float)Math.PI / 2;
                }
            }
            else if(collision.AngularVelocity > 0 && collision.Rotation > endAngle ||
                collision.AngularVelocity < 0 && collision.Rotation < endAngle)
            {
                // Once the rotation passes the target it snaps to it exactly, so quarter turns do
                // not drift, and the axes are rebuilt for the new surface.
                collision.Rotation = endAngle;
                collision.AngularVelocity = 0f;
                RotationZ = collision.Rotation;
                updateVectors();
            }
        }

        /// <summary>
        /// Moves straight along gravity during the first fall and along the walking direction
        /// afterwards, both at Speed.
        /// </summary>
        private void MovementActivity ()
        {
            if (initialFall)
                collision.LinearVelocity = gravity * Speed;
            else
                collision.LinearVelocity = direction*Speed;
            // Probes ahead for DirectionChange markers; a flip changes direction on the next
            // updateVectors call.
            Physics.World.RayCast(checkTurnWall, collision.Position, collision.Position+(this.direction*Height));
        }

        /// <summary>
        /// Each DirectionChange fixture the ray reports toggles WalkLeft once.
        /// </summary>
        private float checkTurnWall (Fixture fixture, Vector2 point, Vector2 normal, float fraction)
        {
            if (fixture.UserData is DirectionChange)
            {
                WalkLeft = !WalkLeft;
            }
            return fraction;
        }

        private void spitShot ()
        {
            // Aims from the body centre toward the hero's X and Y and normalizes, so shot speed
            // depends only on shootSpeed.
            Projectile shot = ProjectileFactory.CreateNew();
            Vector2 shootDirection = new Vector2(CurrentLevel.HeroInstance.X,CurrentLevel.HeroInstance.Y);
            shootDirection -= collision.Position;
            shootDirection.Normalize();
            shot.initProjectile(Projectile.VariableState.SpiderSpit,this,shootDirection,collision.Position,shootSpeed,3f);
        }

        /// <summary>
        /// Hidden spiders do nothing. A disabled spider plays its current chain until the last
        /// frame and then freezes there, which holds the death pose.
        /// </summary>
        private void CustomActivity ()
        {
            if (Hidden)
                return;

            if (Disabled)
            {
                // The index is bounds-checked before the frame is read, so an index past the
                // chain's end is never used.
                if (Sprite.CurrentFrameIndex < Sprite.CurrentChain.Count &&
                    Sprite.CurrentChain[Sprite.CurrentFrameIndex] == Sprite.CurrentChain.LastFrame)
                    Sprite.AnimationSpeed = 0f;
                return;
            }
            else
                Sprite.AnimationSpeed = 1f;

            if (SpittingSpider)
            {
                // The sight ray runs once per attackPause seconds; with attackPause 2 there is a
                // check at most about every 2 seconds. A shot is fired only when the hero was seen
                // and the spider's position is inside the camera view.
                if (attacking <= 0f)
                {
                    heroInSight = false;
                    Physics.World.RayCast(checkHeroAttack, collision.Position, new Vector2(CurrentLevel.HeroInstance.X, CurrentLevel.HeroInstance.Y));
                    attacking = attackPause;
                    if (heroInSight && FlatRedBall.SpriteManager.Camera.IsPointInView(Position.X,Position.Y,Position.Z))
                    {
                        spitShot();
                    }
                }
                attacking -= TimeManager.SecondDifference;
            }
            Sprite.FlipHorizontal = !WalkLeft;
            // Velocity is cleared and the axes rebuilt before the rotation and movement steps, so
            // both use this frame's orientation.
            collision.LinearVelocity = empty;
            updateVectors();
            RotationActivity();
            MovementActivity();
        }

        private void CustomDestroy ()
        {
            // Without this the level's time event would keep calling a destroyed spider.
            CurrentLevel.OnTimeChanged -= Spider_TimeChanged;                
        }

        /// <summary>
        /// Empty hook called at the end of LoadStaticContent.
        /// </summary>
        private static void CustomLoadStaticContent (string contentManagerName)
        {
        }

		#region State Methods


        /// <summary>
        /// Nothing is blended: below 1 the first state's effect is applied, at 1 or above the
        /// second's, so 0.5 shows firstState. mCurrentState is set directly and the CurrentState
        /// setter does not run.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            switch(firstState)
            {
                case VariableState.Dead:
                    if (interpolationValue < 1)
                        CurrentChain = "Death";
                    break;
                case VariableState.Stand:
                    if (interpolationValue < 1)
                        CurrentChain = "Stand";
                    break;
                case VariableState.Walk:
                    if (interpolationValue < 1)
                        CurrentChain = "Walk";
                    break;
                case VariableState.Normal:
                    if (interpolationValue < 1)
                        AnimationChains = SpiderAnim;
                    break;
                case VariableState.Spitting:
                    if (interpolationValue < 1)
                        AnimationChains = PastSpider;
                    break;
            }

            switch(secondState)
            {
                case VariableState.Dead:
                    if (interpolationValue >= 1)
                        CurrentChain = "Death";
                    break;
                case VariableState.Stand:
                    if (interpolationValue >= 1)
                        CurrentChain = "Stand";
                    break;
                case VariableState.Walk:
                    if (interpolationValue >= 1)
                        CurrentChain = "Walk";
                    break;
                case VariableState.Normal:
                    if (interpolationValue >= 1)
                        AnimationChains = SpiderAnim;
                    break;
                case VariableState.Spitting:
                    if (interpolationValue >= 1)
                        AnimationChains = PastSpider;
                    break;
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

        		/// <summary>
        		/// Guards mRegisteredUnloads during unload registration.
        		/// </summary>
        		private static object mLockObject = new object();
        /// <summary>
        /// Content managers that already have SpiderStaticUnload registered, in registration order.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content managers for which this class has loaded its files.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;

		/// <summary>
		/// Reads the static fields for the given state and sets ContentManagerName; it loads no
		/// files itself.
		/// </summary>
		public static void PreloadStateContent(VariableState state, string contentManagerName)
		{
			ContentManagerName = contentManagerName;

			switch(state)
			{
			    case VariableState.Dead:
			        break;
			}

			switch(state)
			{
			    case VariableState.Stand:
			        break;
			}

			switch(state)
			{
			    case VariableState.Walk:
			        break;
			}

			switch(state)
			{
			    case VariableState.Normal:
			        var throwaway0 = SpiderAnim;
			        break;
			}

			switch(state)
			{
			    case VariableState.Spitting:
			        var throwaway1 = PastSpider;
			        break;
			}
			
		}

		#endregion

		#region Public Static Methods 

        public new static void LoadStaticContent(string contentManagerName)
        {
            // Null or empty names throw before any state changes.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;


            // Base enemy content is loaded first, on every call.
            Enemy.LoadStaticContent( contentManagerName);
			bool registerUnload = false;
            // Files are loaded only the first time a manager is seen; later calls with the same
            // name skip straight to CustomLoadStaticContent.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);

				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SpiderStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
                // An unload is needed if either animation file was not already in this manager.
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/character/enemies/spider/spideranim.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                SpiderAnim = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/character/enemies/spider/spideranim.achx", ContentManagerName);
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/character/enemies/spider/pastspider.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                PastSpider = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/character/enemies/spider/pastspider.achx", ContentManagerName);
                SFX_Spider_Hit = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/character/enemies/spider/sfx_spider_hit", ContentManagerName);
            }


            // Second registration path, guarded by mRegisteredUnloads so a manager is never
            // registered twice; the global manager is never registered.
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) )
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SpiderStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}

			CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        
            if (mRegisteredUnloads.Count != 0)
            {
                // The oldest registered manager is removed from both lists by name, since the
                // global manager appears only in LoadedContentManagers.
                LoadedContentManagers.Remove(mRegisteredUnloads[0]);
				mRegisteredUnloads.RemoveAt(0);
            }

            // The shared references are cleared only when no loaded manager remains, so one
            // still-listed manager keeps them alive for every spider.
            if(LoadedContentManagers.Count == 0)
            {
            		if (SpiderAnim != null)
        			{
					    SpiderAnim = null;
        			}
		            if (PastSpider != null)
        			{
					    PastSpider = null;
        			}
		            if (SFX_Spider_Hit != null)
        			{
					    SFX_Spider_Hit = null;
        			}

            }
        }

        // This is public so some code can check to see if loading
        // is in progress, if loading happens on a separate thread
        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

		#endregion

		#region State Interpolation
        /// <summary>
        /// Nothing is interpolated: an instruction scheduled secondsToTake from now calls
        /// StopStateInterpolation, so the state jumps at that time, and the instruction is returned
        /// to the caller.
        /// </summary>
        public Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
    
                case VariableState.Dead:
                    break;
                case VariableState.Stand:
                    break;
                case VariableState.Walk:
                    break;
                case VariableState.Normal:
                    break;
                case VariableState.Spitting:
                    break;
            }
            var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Applies the state through the CurrentState setter, which sets the chain or chain list.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
    
                case VariableState.Dead:
                    break;
                case VariableState.Stand:
                    break;
                case VariableState.Walk:
                    break;
                case VariableState.Normal:
                    break;
                case VariableState.Spitting:
                    break;
            }
            this.CurrentState = stateToStop;
        }


		#endregion
		#region Methods

        /// <summary>
        /// Same lookup as GetFile; names must match exactly, and unknown names return null.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static new object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "SpiderAnim":
                    return SpiderAnim;
                case  "PastSpider":
                    return PastSpider;
                case  "SFX_Spider_Hit":
                    return SFX_Spider_Hit;
            }
            return null;
        }
		public static object GetFile (string memberName)
		{
			switch( memberName )
			{
				case  "SpiderAnim":
					return SpiderAnim;
				case  "PastSpider":
					return PastSpider;
				case  "SFX_Spider_Hit":
					return SFX_Spider_Hit;
			}
			return null;
		}
		/// <summary>
		/// Instance version of the same name lookup, returning null for unknown names.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "SpiderAnim":
					return SpiderAnim;
				case  "PastSpider":
					return PastSpider;
				case  "SFX_Spider_Hit":
					return SFX_Spider_Hit;
			}
			return null;
		}
        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            // The sprite also keeps running its instructions while the game is paused.
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Sprite);
        }

		/// <summary>
		/// The sprite is removed from the previously recorded layer, if any, added to the new one,
		/// and the new layer is recorded for the next move.
		/// </summary>
		public void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(Sprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		#endregion
	}
}
