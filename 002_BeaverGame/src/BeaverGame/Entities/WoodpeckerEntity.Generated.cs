/*
 * Drives the player's woodpecker, which climbs the wall border area or flies within a larger area.
 * LoadStaticContent loads an animation chain list and a scene once per content manager. Initialize
 * clones the scene and gives its first sprite those chains, and AddToManagers ends by creating the
 * collision circle. Each Activity call reads mouse and keyboard to peck, move within
 * GlobalData.Options bounds, and take off or land through a frame countdown. It then sets the
 * sprite's chain name from DetermineAnimation. Kill and Respawn switch the dying state and take
 * the collision circle out of ShapeManager or put it back.
 */
#region Using Statements
using System;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using BeaverGame.Performance;
using BeaverGame.Converters;
using BeaverGame.AiCategorySpace;
using BeaverGame.Factories;
using BeaverGame.ParentEntities;
using BeaverGame.DataTypes;
using BeaverGame.Converters;
using FlatRedBall.Input;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;
// Generated Usings
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;
using Microsoft.Xna.Framework;
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;
// End Generated Usings
#endregion
#pragma warning disable 612
namespace BeaverGame.Entities
{
	public class WoodpeckerEntity : FlatRedBall.PositionedObject
	{
		// This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        #region Enums

        /// <summary>
        /// The member names are used as animation chain names through ToString. The first six must
        /// stay in this order, because DetermineAnimation casts a computed integer from 0 to 5 onto
        /// them.
        /// </summary>
        enum WoodPeckerAnimation
        {
            Climb,
            Move_Climb,
            Peck_Climb,
            Climb_Wet,
            Move_Climb_Wet,
            Peck_Climb_Wet,
            Fly_Right,
            Hit,
            Wet_Hit,
            Fly_Still,
            Land_Transition,
            Fly_Transition,
            Victory_Flight,
        }

        public const float COLLISION_MASS = 2f;
        /// <summary>
        /// Radius given to CollisionSolid in CustomInitialize.
        /// </summary>
        public const float COLLISION_RADIUS = 32f;
        /// <summary>
        /// In seconds, since mPeckDelayRemaining is reduced by TimeManager.SecondDifference each
        /// frame.
        /// </summary>
        const float PECK_DELAY = .2f;
        public const int PECK_DAMAGE = 500;

        #endregion

        #region Fields

        // Generated Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainList;
        /// <summary>
        /// Scene shared by all instances; each instance works on its own clone,
        /// VisualRepresentation.
        /// </summary>
        private static FlatRedBall.Scene VisualRepresentationFile;
        private FlatRedBall.Scene VisualRepresentation;
		
        #endregion

        #region Properties

        // Generated Properties
		public bool IsWet
		{
            get
            {
                return this.mIsWet;
            }
            set
            {
                this.mIsWet = value;
            }
		}
		public bool Flying
		{
            get
            {
                return this.mFlying;
            }
            set
            {
                this.mFlying = value;
            }
		}
		public bool Pecking
		{
            get
            {
                return this.mPecking;
            }
            set
            {
                this.mPecking = value;
            }
		}
		public bool Flipped
		{
            get
            {
                return this.mFlipped;
            }
            set
            {
                this.mFlipped = value;
            }
		}
		/// <summary>
		/// Counted in Activity calls, not seconds: CustomActivity sets it to 30 and subtracts 1 per
		/// call.
		/// </summary>
		public float TakeoffTime
		{
            get
            {
                return this.mTakeoffTime;
            }
            set
            {
                this.mTakeoffTime = value;
            }
		}
		public bool Dying
		{
            get
            {
                return mDying;
            }
            set
            {
                this.mDying = value;
            }
		}
		/// <summary>
		/// The setter is private; the circle is created in CustomInitialize, so it stays null until
		/// AddToManagers has run.
		/// </summary>
		public FlatRedBall.Math.Geometry.Circle CollisionSolid
		{
            get
            {
                return this.mCollisionSolid;
            }
            private set
            {
                this.mCollisionSolid = value;
            }
		}

        #endregion

        #region Events

        // Generated Events
		
        #endregion

        #region Methods

        private void CustomInitialize()
        {
            // The bird starts flying. Z = 5 holds only until the first Activity call sets it to 2
            // or 0.
            this.Pecking = false;
            this.IsWet = false;
            this.Flying = true;
            this.Z = 5f;

            // Attaching with changeRelative false keeps the circle's relative offset at zero, so
            // it stays centred on the bird.
            this.CollisionSolid = new Circle();
            ShapeManager.AddCircle(CollisionSolid);

            CollisionSolid.Radius = COLLISION_RADIUS;
            CollisionSolid.Color = Color.Red;
            // The circle is drawn only when GlobalData.Debug is set; it collides either way.
            CollisionSolid.Visible = GlobalData.Debug;
            CollisionSolid.AttachTo(this, false);
        }

        private void CustomActivity()
        {
            // Once the game is over or the bird is dying, input is ignored, but the animation
            // lines at the end still run.
            if (!GlobalData.GameOver && !this.Dying)
            {
                // Step per frame is 100 units per second when climbing and 250 when flying. At a
                // SecondDifference of 0.0167 that is about 1.67 or 4.17 units.
                float multiplier = 100f * TimeManager.SecondDifference;

                if (this.Flying)
                {
                    this.Z = 2f;
                    multiplier = 250f * TimeManager.SecondDifference;
                }
                else
                {
                    this.Z = 0f;
                }

                //----------Handle Pecking
                if (mPeckDelayRemaining <= 0 &&
                    (InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                    InputManager.Keyboard.KeyDown(Keys.Space)) &&
                    !this.Flying &&
                    this.TakeoffTime <= 0)
                {
                    // A peck starts only when the delay has run out, the button is held, the bird
                    // is climbing and no takeoff is counting. Pecking stays true for one frame: on
                    // the next frame the delay is 0.2, so the else branch clears it.
                    this.Pecking = true;
                    mPeckDelayRemaining = PECK_DELAY;
                }
                else
                {
                    // Once the delay goes below zero it is reset to 0 before subtracting, so while
                    // idle it stays near minus one frame's time. Holding the button therefore
                    // pecks again about every 0.2 seconds.
                    if (!this.Pecking && mPeckDelayRemaining < 0)
                        mPeckDelayRemaining = 0;
                    this.Pecking = false;
                    mPeckDelayRemaining -= TimeManager.SecondDifference;
                }

                // Movement and takeoff are blocked while pecking, for the 0.2 second delay after
                // each peck, and during a takeoff countdown.
                if (!Pecking && mPeckDelayRemaining <= 0 &&
                    this.TakeoffTime <= 0)
                {

                    //----------Handle MovingDown
                    if ((InputManager.Keyboard.KeyDown(Keys.S) || InputManager.Keyboard.KeyDown(Keys.Down))
                        && !(InputManager.Keyboard.KeyDown(Keys.W) || InputManager.Keyboard.KeyDown(Keys.Up))
                        && !(InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                            InputManager.Keyboard.KeyDown(Keys.Space)))
                    {
                        if (this.Flying)
                        {
                            // The 37.5 margin is checked before the step, so the bird can pass it
                            // by up to one step. For example, with a bottom of 0, Y = 38 and a
                            // step of 4.17, Y ends at 33.83.
                            if (this.Y > GlobalData.Options.FlyBound.Bottom + 37.5f)
                                this.Y -= multiplier;
                        }
                        else
                        {
                            if (this.Y > GlobalData.Options.BorderBound.Bottom + 37.5f)
                            {
                                this.Y -= multiplier;
                            }
                        }

                    }
                    //----------Handle MovingUp
                    else if ((InputManager.Keyboard.KeyDown(Keys.W) || InputManager.Keyboard.KeyDown(Keys.Up))
                        && !(InputManager.Keyboard.KeyDown(Keys.S) || InputManager.Keyboard.KeyDown(Keys.Down))
                        && !(InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                            InputManager.Keyboard.KeyDown(Keys.Space)))
                    {
                        if (this.Flying)
                        {
                            if (this.Y < GlobalData.Options.FlyBound.Top - 37.5f)
                                this.Y += multiplier;
                        }
                        else
                        {
                            if (this.Y < GlobalData.Options.BorderBound.Top - 37.5f)
                            {
                                this.Y += multiplier;
                            }
                        }

                    }
                    //----------Handle Left
                    if ((InputManager.Keyboard.KeyDown(Keys.A) || InputManager.Keyboard.KeyDown(Keys.Left))
                        && !(InputManager.Keyboard.KeyDown(Keys.D) || InputManager.Keyboard.KeyDown(Keys.Right))
                        && !(InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                            InputManager.Keyboard.KeyDown(Keys.Space)))
                    {
                        // Flipped has opposite meanings in the two modes: moving left sets it true
                        // while flying and false while climbing, and moving right does the
                        // reverse.
                        if (this.Flying)
                        {
                            if (this.X > GlobalData.Options.FlyBound.Left + 37.5f)
                                this.X -= multiplier;
                            this.Flipped = true;
                        }
                        else
                        {
                            if (this.X > GlobalData.Options.BorderBound.Left + 37.5f)
                            {
                                this.X -= multiplier;
                                
                            }
                            this.Flipped = false;
                        }

                    }
                    //----------Handle Right
                    else if ((InputManager.Keyboard.KeyDown(Keys.D) || InputManager.Keyboard.KeyDown(Keys.Right))
                        && !(InputManager.Keyboard.KeyDown(Keys.A) || InputManager.Keyboard.KeyDown(Keys.Left))
                        && !(InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                            InputManager.Keyboard.KeyDown(Keys.Space)))
                    {
                        if (this.Flying)
                        {
                            if (this.X < GlobalData.Options.FlyBound.Right - 37.5f)
                                this.X += multiplier;
                            this.Flipped = false;
                        }
                        else
                        {
                            if (this.X < GlobalData.Options.BorderBound.Right - 37.5f)
                            {
                                this.X += multiplier;
                            }
                            this.Flipped = true;
                        }

                    }
                    //----------Handle Taking off
                    if ((InputManager.Keyboard.KeyPushed(Keys.LeftShift) ||
                        InputManager.Keyboard.KeyPushed(Keys.RightShift) ||
                        InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.RightButton)) &&
                        !this.IsWet &&
                        this.X >= GlobalData.Options.BorderBound.Left &&
                        this.X <= GlobalData.Options.BorderBound.Right &&
                        this.Y >= GlobalData.Options.BorderBound.Bottom &&
                        this.Y <= GlobalData.Options.BorderBound.Top)
                    {
                        // Shift or a right-click push starts a 30-frame countdown, only when the
                        // bird is dry and inside BorderBound, edges included.
                        this.TakeoffTime = 30;
                    }
                }
                // When the countdown reaches 0, Flying toggles and Flipped is inverted. Because
                // the two modes read Flipped oppositely, the bird keeps facing the same way.
                if (this.TakeoffTime > 0)
                {
                    this.TakeoffTime--;
                    if (this.TakeoffTime == 0)
                    {
                        if (this.Flying)
                        {
                            this.Flying = false;
                            this.Flipped = !this.Flipped;
                        }
                        else
                        {
                            this.Flying = true;
                            this.Flipped = !this.Flipped;
                        }

                    }

                }
            }

            // Runs every frame, even when dying or after game over, so the hit and victory
            // animations still show.
            this.VisualRepresentation.Sprites[0].CurrentChainName = this.DetermineAnimation().ToString();
            this.VisualRepresentation.Sprites[0].FlipHorizontal = this.Flipped;
        }

        private void CustomDestroy()
        {
            ShapeManager.Remove(CollisionSolid);
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// The Dying check makes repeat calls do nothing. The bird is pushed up at 5 and pulled
        /// down at -300 per second squared. Removing the circle stops further collisions until
        /// Respawn.
        /// </summary>
        public void Kill()
        {
            if (!this.Dying)
            {
                AudioManager.PlaySound("Dying");
                this.Dying = true;
                this.Pecking = false;
                this.Flying = false;
                this.YVelocity = 5;
                this.YAcceleration = -300;
                this.CollisionSolid.Detach();
                ShapeManager.Remove(CollisionSolid);
            }
        }

        /// <summary>
        /// Only acts on a dying bird. It moves it to the horizontal middle, 120 below ScreenHeight,
        /// flying and dry, and puts the circle back in ShapeManager attached to the bird.
        /// </summary>
        public void Respawn()
        {
            if (this.Dying)
            {
                this.Dying = false;
                this.YAcceleration = 0;
                this.YVelocity = 0;
                this.X = GlobalData.Options.ScreenWidth / 2;
                this.Y = GlobalData.Options.ScreenHeight - 120;
                this.Flying = true;
                this.TakeoffTime = 0;
                ShapeManager.AddCircle(CollisionSolid);
                this.CollisionSolid.AttachTo(this, false);
                this.IsWet = false;
            }
        }

        /// <summary>
        /// Checks in priority order: game over, dying, takeoff, flying, then the climbing states.
        /// It plays the peck sound as a side effect, once per peck, since Pecking is true for a
        /// single frame.
        /// </summary>
        private WoodPeckerAnimation DetermineAnimation()
        {
            if (GlobalData.GameOver)
                return WoodPeckerAnimation.Victory_Flight;

            if (this.Dying)
            {
                if (this.IsWet)
                    return WoodPeckerAnimation.Wet_Hit;
                else
                    return WoodPeckerAnimation.Hit;
            }
            // Flying is still true while a landing counts down, so it shows Land_Transition; a
            // bird on the wall taking off shows Fly_Transition.
            if (this.TakeoffTime > 0)
            {
                if (this.Flying)
                    return WoodPeckerAnimation.Land_Transition;
                else
                    return WoodPeckerAnimation.Fly_Transition;
            }
            if (this.Flying)
            {
                if (InputManager.Keyboard.KeyDown(Keys.A) ||
                    InputManager.Keyboard.KeyDown(Keys.D) ||
                    InputManager.Keyboard.KeyDown(Keys.Left) ||
                    InputManager.Keyboard.KeyDown(Keys.Right))
                    return WoodPeckerAnimation.Fly_Right;
                else
                    return WoodPeckerAnimation.Fly_Still;
            }

            // animation is 0 when idle, 1 when moving, 2 when pecking or still in the peck delay,
            // plus 3 when wet. For example, wet and moving gives 4, which is Move_Climb_Wet.
            int animation = 0;

            if (this.Pecking)
            {
                AudioManager.PlaySound("Peck");
                animation = 2;
            }
            else if (mPeckDelayRemaining > 0)
            {
                // Starting from 0, this gives 2, so the peck animation holds for the whole delay
                // after the peck frame.
                animation += 2;
            }
            else if (InputManager.Keyboard.KeyDown(Keys.S) ||
                InputManager.Keyboard.KeyDown(Keys.W) ||
                InputManager.Keyboard.KeyDown(Keys.A) ||
                InputManager.Keyboard.KeyDown(Keys.D) ||
                InputManager.Keyboard.KeyDown(Keys.Down) ||
                InputManager.Keyboard.KeyDown(Keys.Up) ||
                InputManager.Keyboard.KeyDown(Keys.Left) ||
                InputManager.Keyboard.KeyDown(Keys.Right) ||
                InputManager.Mouse.ButtonDown(Mouse.MouseButtons.LeftButton) ||
                        InputManager.Keyboard.KeyDown(Keys.Space))
            {
                animation++;
            }

            if (this.IsWet)
            {
                animation += 3;
            }


            // animation is always between 0 and 5 here, which maps onto the six climbing members
            // of the enum.
            return (WoodPeckerAnimation)animation;

        }
        #endregion
        #region Private Variables
        /// <summary>
        /// Backs the Dying property, which Kill and Respawn check before acting.
        /// </summary>
        volatile bool mDying = false;
        /// <summary>
        /// Seconds left before the next peck or movement; it is set to PECK_DELAY and reduced by
        /// frame time.
        /// </summary>
        float mPeckDelayRemaining = 0;

        bool mIsWet;
        bool mFlying;
        bool mPecking;
        bool mFlipped;
        float mTakeoffTime;

        FlatRedBall.Math.Geometry.Circle mCollisionSolid;

        #endregion
        #region Methods

        public WoodpeckerEntity(string contentManagerName) :
			this(contentManagerName, true)
        {
        }

        #region FlatRedBall Required Fields
        FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        #endregion

        /// <summary>
        /// Sets the static ContentManagerName shared by all instances, then runs Initialize.
        /// </summary>
        public WoodpeckerEntity(string contentManagerName, bool addToManagers)
        {
            // Don't delete or modify anything in this method.
            // Instead make changes in the "Initialize" method below, or customize the CodeWriter
            // that generates this file.
            ContentManagerName = contentManagerName;
            Initialize(addToManagers);
        }

        /// <summary>
        /// Static content must load before cloning, because the clone and chain assignment read
        /// static fields.
        /// </summary>
        protected virtual void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            VisualRepresentation = VisualRepresentationFile.Clone();
            // CustomActivity changes the chain name and flip on Sprites[0], so the scene file must
            // have at least one sprite.
            VisualRepresentation.Sprites[0].AnimationChains = AnimationChainList;
            SetCustomVariables();
            // The order of initializations is potentially important so this must be called
            // after SetCustomVariables is called.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

		/// <summary>
		/// Zeroing the transform while attaching with changeRelative true makes the scene's
		/// relative offset equal its authored position. CustomInitialize at the end then creates
		/// the collision circle.
		/// </summary>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
            float storeRotationX = this.RotationX;
            float storeRotationY = this.RotationY;
            float storeRotationZ = this.RotationZ;
            float storeX = this.X;
            float storeY = this.Y;
            float storeZ = this.Z;
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.RotationX = 0;
            this.RotationY = 0;
            this.RotationZ = 0;
            VisualRepresentation.AddToManagers(layerToAddTo);
            VisualRepresentation.AttachTo(this, true);
            this.X = storeX;
            this.Y = storeY;
            this.Z = storeZ;
            this.RotationX = storeRotationX;
            this.RotationY = storeRotationY;
            this.RotationZ = storeRotationZ;
			CustomInitialize();
		}
		
		public virtual void Activity()
		{
			// Generated Activity
			CustomActivity();
		}
		
		/// <summary>
		/// The scene is removed here; CustomDestroy then removes the collision circle from
		/// ShapeManager.
		/// </summary>
		public virtual void Destroy()
		{
            SpriteManager.RemovePositionedObject(this);
            if (VisualRepresentation != null)
            {
                VisualRepresentation.RemoveFromManagers();
            }
			// Generated Destroy
			CustomDestroy();
		}

        public virtual void PostInitialize ()
        {
            // Generated PostInitialize
        }

        /// <summary>
        /// Needs the clone from Initialize to exist.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            // Generated ConvertToManuallyUpdated
            SpriteManager.ConvertToManuallyUpdated(this);
            VisualRepresentation.ConvertToManuallyUpdated();
        }
        protected virtual void SetCustomVariables()
        {
            // Generated SetCustomVariables
        }

        /// <summary>
        /// Makes sure the unload callback is registered only once per load. UnloadStaticContent
        /// clears it, and the lock serializes the check.
        /// </summary>
        private static bool mHasRegisteredUnload = false;
        private static object mLockObject = new object();

        /// <summary>
        /// It loads each file into the named content manager as non-disposable, or fetches the
        /// cached copy if it is already loaded. The unload callback is registered only when
        /// something was loaded fresh.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            bool registerUnload = false;
            #region AnimationChainList
            string animationChainListPath;

            animationChainListPath = "content/entities/woodpeckerentity/animationchainlist.achx";

            if(!FlatRedBall.FlatRedBallServices.IsLoaded(animationChainListPath, ContentManagerName))
            {
                registerUnload = true;
            
                AnimationChainList = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(animationChainListPath, ContentManagerName);
                FlatRedBall.FlatRedBallServices.AddNonDisposable(animationChainListPath, AnimationChainList, ContentManagerName);
            }
            else
            {
                AnimationChainList = (FlatRedBall.Graphics.Animation.AnimationChainList)FlatRedBall.FlatRedBallServices.GetNonDisposable(animationChainListPath, ContentManagerName);
            }
            #endregion

            #region VisualRepresentationFile
            string visualRepresentationFilePath;

            visualRepresentationFilePath = "content/entities/woodpeckerentity/visualrepresentationfile.scnx";

            if(!FlatRedBall.FlatRedBallServices.IsLoaded(visualRepresentationFilePath, ContentManagerName))
            {
                registerUnload = true;
            
                VisualRepresentationFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(visualRepresentationFilePath, ContentManagerName);
                FlatRedBall.FlatRedBallServices.AddNonDisposable(visualRepresentationFilePath, VisualRepresentationFile, ContentManagerName);
            }
            else
            {
                VisualRepresentationFile = (FlatRedBall.Scene)FlatRedBall.FlatRedBallServices.GetNonDisposable(visualRepresentationFilePath, ContentManagerName);
            }
            #endregion

            if (registerUnload)
            {
                lock (mLockObject)
                {
                    if (!mHasRegisteredUnload)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("WoodpeckerEntityStaticUnload", UnloadStaticContent);
                        mHasRegisteredUnload = true;
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);

        }
        /// <summary>
        /// Clears only the registration flag. The static fields keep their references.
        /// </summary>
        public static void UnloadStaticContent()
        {
            mHasRegisteredUnload = false;
            if (AnimationChainList != null)
            {
            }
            if (VisualRepresentationFile != null)
            {
            }
        }
        #endregion
	}
}
#pragma warning restore 612
