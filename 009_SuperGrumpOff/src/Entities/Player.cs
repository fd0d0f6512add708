/*
 * Runs a gamepad-driven platformer player that aims with the right stick, throws bombs from a
 * limited stock and moves through a timed die, respawn and invulnerability cycle. Slot 0 can also
 * use Space and B on the keyboard. Each frame, Activity runs the base movement, then the child
 * indicator and the optional bomb display, then CustomActivity, which dispatches on CurrentState
 * and clears the one-frame forced-input flags. Property setters raise Before/After events, and
 * PostInitialize wires the After handlers that keep the display, the animation set, the gamepad
 * and the state timers in step. Shared animation chains are loaded per content manager by
 * LoadStaticContent and released by UnloadStaticContent.
 */
using System;
using System.Collections.Generic;
using SuperGrumpOff.Screens;
using FlatRedBall;
using FlatRedBall.Additional;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Performance;
using SuperGrumpOff.Entities;
using SuperGrumpOff.Factories;
using SuperGrumpOff.DataTypes;
namespace SuperGrumpOff.Entities
{
	/// <summary>
	/// A platformer character driven by a gamepad, with keyboard fallbacks for slot 0 (Space to jump, B to
	/// throw). It cycles Active to Dead to Invulnerable and back to Active.
	/// </summary>
	public class Player : PlatformerCharacterBase, FlatRedBall.Graphics.IDestroyable, BeaverGame.Performance.IPoolable
	{
        #region Fields
        
        /// <summary>
        /// Seconds left until the next alpha toggle while invulnerable. BlinkActivity counts it
        /// down by the frame's SecondDifference and resets it to BlinkIntervalSeconds whenever it
        /// reaches zero or below. It starts at 0, so the first invulnerable frame after
        /// construction toggles at once.
        /// </summary>
        float mNextBlinkTime; 
        
		/// <summary>
		/// One-frame overrides set by ForceBombThrow and ForceJump. They are OR-ed into the input
		/// checks and cleared at the end of CustomActivity, so a request only lives until the end
		/// of the current Activity call.
		/// </summary>
		bool _forceBombThrow = false;
		bool _forceJump = false;
        static VariableState mLoadingState = VariableState.Uninitialized;
        /// <summary>
        /// Animation sets for the four characters, shared by all instances. LoadStaticContent loads
        /// them once per content manager, and OnAfterPlayerIndexSet picks one by PlayerIndex 0 to
        /// 3. UnloadStaticContent sets them to null once no loaded managers remain.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char1Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char2Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char3Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char0Chains;
        /// <summary>
        /// Child entity attached in PostInitialize. Its RelativeRotationZ, in radians, is both what
        /// AimingActivity writes and the angle BombThrowingActivity throws along.
        /// </summary>
        private ThrowingDirectionIndicator ThrowingDirectionIndicatorInstance;
        private FlatRedBall.Sprite PlayerSprite;
        /// <summary>
        /// Optional HUD supplied from outside through BombDisplayInstance. Every call on it checks
        /// for null first, and the After handlers push BombInventory and Deaths into it.
        /// </summary>
        private BombDisplay mBombDisplayInstance;
		/// <summary>
		/// Latched to true once LoadStaticContent runs with the global content manager and never
		/// reset here. After that, a load with any other manager throws.
		/// </summary>
		private static bool HasBeenLoadedWithGlobalContentManager = false;
        
        #region Enums
        
        /// <summary>
        /// Stored as an int in mCurrentState. Only Active, Dead and Invulnerable take part in the
        /// play cycle, and CurrentState reports Unknown for any int outside this enum.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Active = 2,
            Dead = 3,
            Invulnerable = 4,
        }
        
        #endregion
        
        /// <summary>
        /// Raw backing int for CurrentState. InterpolateBetween writes it directly, which skips the
        /// Before/After events and therefore the death count and the timers.
        /// </summary>
        protected int mCurrentState = 0;
        /// <summary>
        /// Launch speed in world units per second, split into X and Y by the aim angle.
        /// AddToManagersBottomUp resets it to 300.
        /// </summary>
        public float BombThrowingSpeed = 300; 
        // We use a lock object because the ContentManager is not thread-safe, so we need to momentarily lock it until we know we are loading on a background thread.
        private static object mLockObject = new object();
		/// <summary>
		/// Content manager names that already have the PlayerStaticUnload callback, so each manager
		/// gets the callback once. The global manager is never added.
		/// </summary>
		private static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Bombs left. DidThrowBomb only throws while this is above zero and subtracts one per
		/// throw, so throwing never takes it below zero.
		/// </summary>
		int mBombInventory = 10; 
		int mPlayerIndex = 0; 
		int mDeaths = 0; 
        /// <summary>
        /// Names of managers whose chains have been loaded. LoadStaticContent skips the four chain
        /// loads for names already listed, and UnloadStaticContent removes entries and clears the
        /// chains once the list is empty.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        
        #region Events
        
        // intellisense may not show this as an event, but it is!
        public event Action<Player> Respawn;
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeGroundMovementSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterGroundMovementSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeAirMovementSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterAirMovementSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeAfterDoubleJumpSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterAfterDoubleJumpSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeBombInventorySet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterBombInventorySet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforePlayerIndexSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterPlayerIndexSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeDeathsSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterDeathsSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler BeforeCurrentStateSet; //Generated because of FOS or MoveToState
        
        
        // intellisense may not show this as an event, but it is!
        public event EventHandler AfterCurrentStateSet; //Generated because of FOS or MoveToState
        
        #endregion
        
        // End of Variables
        #endregion
        
        
        Xbox360GamePad.Button AttackButton = Xbox360GamePad.Button.RightTrigger; 
        /// <summary>
        /// The right trigger above and the right shoulder both throw, and the left trigger and left
        /// shoulder below both jump. All four are read from GamePad, which OnAfterPlayerIndexSet
        /// binds from PlayerIndex.
        /// </summary>
        Xbox360GamePad.Button OtherAttackButton = Xbox360GamePad.Button.RightShoulder; 
        Xbox360GamePad.Button JumpButton = Xbox360GamePad.Button.LeftTrigger; 
        Xbox360GamePad.Button OtherJumpButton = Xbox360GamePad.Button.LeftShoulder; 
        /// <summary>
        /// Full alpha. Blinking toggles between this and BlinkOpacity, and entering Active restores
        /// it.
        /// </summary>
        const float DefaultOpacity = 1f; 
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get
            {
                // Backed by AIController's static name, so setting it here also changes it there,
                // and the reverse.
                return AIController.ContentManagerName;
            }
            set
            {
                AIController.ContentManagerName = value;
            }
        }
        /// <summary>
        /// Setting raises BeforeCurrentStateSet, stores the int, then raises AfterCurrentStateSet.
        /// The switch changes nothing, so all state work happens in OnAfterCurrentStateSet. Setting
        /// the same state again still raises both events: for example, a second set to Dead counts
        /// another death and schedules another respawn.
        /// </summary>
        public VariableState CurrentState
        {
            get
            {
                // Guards values written straight into mCurrentState; for example, an int of 7
                // reads back as Unknown.
                if (Enum.IsDefined(typeof(VariableState), mCurrentState) == false)
                {
                    return VariableState.Unknown;
                }
                else
                {
                    return (VariableState)mCurrentState;
                }
            }
            set
            {
                if (BeforeCurrentStateSet != null)
                    BeforeCurrentStateSet(this, null);
                this.mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Uninitialized:
                    // No change to value at this index
                    break;
                    case VariableState.Unknown:
                    // No change to value at this index
                    break;
                    case VariableState.Active:
                    // No change to value at this index
                    break;
                    case VariableState.Dead:
                    // No change to value at this index
                    break;
                    case VariableState.Invulnerable:
                    // No change to value at this index
                    break;
                }
                if (AfterCurrentStateSet != null)
                    AfterCurrentStateSet(this, null);
            }
        }
        public BombDisplay BombDisplayInstance
        {
            get { return mBombDisplayInstance; }
            set { mBombDisplayInstance = value; }
        }
        /// <summary>
        /// These movement overrides only wrap the base value with Before/After events.
        /// AddToManagersBottomUp fills them from PlatformerCharacterBase.MovementValues.
        /// </summary>
        public override MovementValues GroundMovement
        {
            get
            {
                return base.GroundMovement;
            }
            set
            {
                if (BeforeGroundMovementSet != null)
                    BeforeGroundMovementSet(this, null);
                base.GroundMovement = value;
                if (AfterGroundMovementSet != null)
                    AfterGroundMovementSet(this, null);
            }
        }
        public override MovementValues AirMovement
        {
            get
            {
                return base.AirMovement;
            }
            set
            {
                if (BeforeAirMovementSet != null)
                    BeforeAirMovementSet(this, null);
                base.AirMovement = value;
                if (AfterAirMovementSet != null)
                    AfterAirMovementSet(this, null);
            }
        }
        public override MovementValues AfterDoubleJump
        {
            get
            {
                return base.AfterDoubleJump;
            }
            set
            {
                if (BeforeAfterDoubleJumpSet != null)
                    BeforeAfterDoubleJumpSet(this, null);
                base.AfterDoubleJump = value;
                if (AfterAfterDoubleJumpSet != null)
                    AfterAfterDoubleJumpSet(this, null);
            }
        }
        /// <summary>
        /// The setter has no range check. Its After event drives OnAfterBombInventorySet, which
        /// copies the new count into the bomb display.
        /// </summary>
        public int BombInventory
        {
            get
            {
                return mBombInventory;
            }
            set
            {
                if (BeforeBombInventorySet != null)
                    BeforeBombInventorySet(this, null);
                mBombInventory = value;
                if (AfterBombInventorySet != null)
                    AfterBombInventorySet(this, null);
            }
        }
        /// <summary>
        /// Once PostInitialize has wired the handler, setting this swaps both the animation set and
        /// the gamepad. Values outside 0 to 3 keep the current chains but are still used to index
        /// Xbox360GamePads.
        /// </summary>
        public int PlayerIndex
        {
            get
            {
                return mPlayerIndex;
            }
            set
            {
                if (BeforePlayerIndexSet != null)
                    BeforePlayerIndexSet(this, null);
                mPlayerIndex = value;
                if (AfterPlayerIndexSet != null)
                    AfterPlayerIndexSet(this, null);
            }
        }
        /// <summary>
        /// Incremented by OnAfterCurrentStateSet on each entry into Dead. Its After event copies
        /// the value into the display's DeathCount.
        /// </summary>
        public int Deaths
        {
            get
            {
                return mDeaths;
            }
            set
            {
                if (BeforeDeathsSet != null)
                    BeforeDeathsSet(this, null);
                mDeaths = value;
                if (AfterDeathsSet != null)
                    AfterDeathsSet(this, null);
            }
        }
        /// <summary>
        /// Static, so all players share it. It is the number of seconds from entering Dead to the
        /// Respawn event and the switch to Invulnerable.
        /// </summary>
        public static float RespawnTime = 1.5f;
        /// <summary>
        /// True only in the Invulnerable state. AddToManagersBottomUp enters that state on spawn,
        /// and each respawn enters it after RespawnTime.
        /// </summary>
        public bool IsInvulnerable
        {
            get
            {
                return CurrentState == VariableState.Invulnerable;
            }
            set
            {
                PlayerSprite.Alpha = DefaultOpacity;
            }
        }
        public bool IsDead
        {
            get
            {
                return CurrentState == VariableState.Dead;
            }
        }
        /// <summary>
        /// Not a pure read: when it returns true it also requests the throw sound and decrements
        /// BombInventory, which fires the inventory events. It needs a pushed (not held) attack
        /// button, the forced flag, or B for slot 0, plus at least one bomb and InputEnabled. For
        /// example, with 1 bomb the first push returns true and leaves 0, and later pushes return
        /// false. BombThrowingActivity reads it once per frame.
        /// </summary>
        bool DidThrowBomb
        {
            get
            {
                if ((GamePad.ButtonPushed(AttackButton) || GamePad.ButtonPushed(OtherAttackButton) || _forceBombThrow || (PlayerIndex == 0 && InputManager.Keyboard.KeyPushed(Keys.B))) && BombInventory > 0 && InputEnabled)         {             SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Throw);             BombInventory -= 1;             return true;         }         return false;
            }
        }
        /// <summary>
        /// Pushed is true only on the frame the button goes down, while JumpDown below reports
        /// holding. The forced flag counts as both, so ForceJump looks like a one-frame press and
        /// hold.
        /// </summary>
        protected override bool JumpPushed
        {
            get
            {
                return (GamePad.ButtonPushed(JumpButton) || GamePad.ButtonPushed(OtherJumpButton) || _forceJump || (PlayerIndex == 0 && InputManager.Keyboard.KeyPushed(Keys.Space)));
            }
        }
        protected override bool JumpDown
        {
            get
            {
                return (GamePad.ButtonDown(JumpButton) || GamePad.ButtonDown(OtherJumpButton) || _forceJump || (PlayerIndex == 0 && InputManager.Keyboard.KeyDown(Keys.Space)));
            }
        }
        /// <summary>
        /// Facing is kept between frames so a player with no horizontal input keeps the last
        /// direction. Chain names are an action plus a direction, for example WalkLeft.
        /// </summary>
        string mLastMoveDirection = "Right";

        /// <summary>
        /// Chooses facing from the sign of HorizontalRatio, then the action. The action is Throw
        /// while the attack trigger is held; otherwise, when airborne, Jump or Fall by vertical
        /// velocity; otherwise Walk. For example, airborne with Y velocity -50 while moving left
        /// gives FallLeft. Airborne with exactly zero Y velocity stays on Walk.
        /// </summary>
        public void AnimationActivity()
        {
            string moveDirection = mLastMoveDirection;
            if(this.HorizontalRatio > 0.0f && this.InputEnabled)
            {
                moveDirection = "Right";
            }
            else if(this.HorizontalRatio < 0 && this.InputEnabled)
            {
                moveDirection = "Left";
            }

            string animationName = "Walk";
            if(GamePad.ButtonDown(AttackButton) && this.InputEnabled)
            {
                animationName = "Throw";
            }
            else if(!this.IsOnGround)
            {
                if(this.Velocity.Y > 0.0f)
                {
                    animationName = "Jump";
                }
                else if(this.Velocity.Y < 0.0f)
                {
                    animationName = "Fall";
                }
            }

            mLastMoveDirection = moveDirection;
            this.PlayerSprite.CurrentChainName = animationName + moveDirection;

            // With no horizontal input, or with input disabled, the chain is paused rather than
            // swapped, so a standing player holds the current frame of the chosen chain.
            if(HorizontalRatio == 0 || !this.InputEnabled)
            {
                PlayerSprite.Animate = false;
            }
            else
            {
                PlayerSprite.Animate = true;
            }
        }
        private void CustomInitialize()
        {
		
        }
        /// <summary>
        /// Runs after base.Activity and the child activities. The forced flags are cleared only
        /// after StateBasedActivity has read them.
        /// </summary>
        private void CustomActivity()
        {
			StateBasedActivity();
			_forceBombThrow = false;
			_forceJump = false;
        }
		/// <summary>
		/// Invulnerable adds blinking to the Active work of aiming, throwing and animating. Dead
		/// only shows the Die chain, so a dead player cannot aim or throw, and Uninitialized and
		/// Unknown do nothing. BlinkActivity toggles alpha every BlinkIntervalSeconds; at 0.075 s
		/// that is about 13 toggles per second. AimingActivity only updates the angle past 0.3
		/// stick deflection, so a released stick keeps the last aim. A throw spawns a lit bomb at
		/// the player's position with velocity BombThrowingSpeed times the cosine and sine of the
		/// angle; at pi/2 and 300 that is (0, 300).
		/// </summary>
		private void StateBasedActivity()     {         switch(CurrentState)         {             case VariableState.Invulnerable:                 BlinkActivity();                 AimingActivity();                 BombThrowingActivity();                 AnimationActivity();                 break;             case VariableState.Active:                 AimingActivity();                 BombThrowingActivity();                 AnimationActivity();                 break;             case VariableState.Dead:                  this.PlayerSprite.CurrentChainName = "Die";                 break;         }     }         void BlinkActivity()     {         if(CurrentState == VariableState.Invulnerable)         {             mNextBlinkTime -= TimeManager.SecondDifference;             if(mNextBlinkTime <= 0)             {                 PlayerSprite.Alpha = PlayerSprite.Alpha < DefaultOpacity ? DefaultOpacity : BlinkOpacity;                 mNextBlinkTime = BlinkIntervalSeconds;             }         }      }      void AimingActivity()     {          if(GamePad.RightStick.Position.Length() > 0.3f)         {             ThrowingDirectionIndicatorInstance.RelativeRotationZ = (float)GamePad.RightStick.Angle;         }     }      void BombThrowingActivity()     {         if(DidThrowBomb)         {             Bomb bomb = BombFactory.CreateNew();             bomb.XVelocity = BombThrowingSpeed * (float)Math.Cos(ThrowingDirectionIndicatorInstance.RelativeRotationZ);             bomb.YVelocity = BombThrowingSpeed * (float)Math.Sin(ThrowingDirectionIndicatorInstance.RelativeRotationZ);             bomb.Position = Position;             bomb.CurrentFuseState = Bomb.Fuse.Lit;         }     }
        private void CustomDestroy()
        {
		
        }
        /// <summary>
        /// After the base update positions the children, the sprite's X and Y are cast to int,
        /// which truncates toward zero (for example, -3.7 becomes -3), so the sprite sits on
        /// whole-number coordinates.
        /// </summary>
        public override void UpdateDependencies(double currentTime)
        {
            base.UpdateDependencies(currentTime);
            
            this.PlayerSprite.X = (int)this.PlayerSprite.X;
            this.PlayerSprite.Y = (int)this.PlayerSprite.Y;
        }
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        /// <summary>
        /// Kills this player if they haven't already been killed.
        /// </summary>
        /// <param name="forceDeath">If true, the function will kill the player even if they had just been killed.</param>
        /// <remarks>
        /// The Invulnerable state will not be checked for this command.  This means that an invulnerable player
        /// can die, but only from this call.
        /// </remarks>
        internal void Die(bool forceDeath = false)
        {
            // Only an Active player dies unless forceDeath is set. Setting Dead fires
            // OnAfterCurrentStateSet, which counts the death and schedules a respawn, so forcing
            // death on a player who is already Dead counts a second death and queues a second
            // respawn.
            if (CurrentState == VariableState.Active || forceDeath)
            {
                // A positive Y velocity gives the death a hop, set before the state change.
                YVelocity = 300;
                CurrentState = VariableState.Dead;
                SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Death);
            }
        }
        /// <summary>
        /// Presses throw for the current frame only; DidThrowBomb still requires a bomb and
        /// InputEnabled.
        /// </summary>
        public void ForceBombThrow()
        {
            _forceBombThrow = true;
        }
        /// <summary>
        /// Acts as both a push and a hold of jump until CustomActivity clears it.
        /// </summary>
        public void ForceJump()
        {
            _forceJump = true;
        }
		/// <summary>
		/// Keeps the HUD count equal to BombInventory after every set, and does nothing while no
		/// display is attached.
		/// </summary>
		private void OnAfterBombInventorySet(object sender, EventArgs e)     {         if(BombDisplayInstance != null)         {             BombDisplayInstance.BombCount = BombInventory;         }     }
		/// <summary>
		/// Copies Deaths into the display's DeathCount after every set, if a display is attached.
		/// </summary>
		private void OnAfterDeathsSet(object sender, EventArgs e)     {         if(BombDisplayInstance != null)         {             BombDisplayInstance.DeathCount = Deaths;         }     }
		/// <summary>
		/// Maps index 0 to 3 to the matching character chains and binds GamePad to that slot's pad,
		/// so both input and appearance follow the index.
		/// </summary>
		private void OnAfterPlayerIndexSet(object sender, EventArgs e)     {         switch(PlayerIndex)         {             case 0:                 PlayerSprite.AnimationChains = Char0Chains;                 break;             case 1:                 PlayerSprite.AnimationChains = Char1Chains;                 break;             case 2:                 PlayerSprite.AnimationChains = Char2Chains;                 break;             case 3:                 PlayerSprite.AnimationChains = Char3Chains;                 break;         }          GamePad = InputManager.Xbox360GamePads[PlayerIndex];     }
		/// <summary>
		/// Drives the timed cycle with delayed calls on this entity. Entering Dead counts a death,
		/// then after RespawnTime raises Respawn and switches to Invulnerable. Entering
		/// Invulnerable switches to Active after InvulnerableTime. Entering Active restores full
		/// opacity, so a blink cannot leave the sprite faded. With the defaults, a death at time t
		/// respawns at t+1.5 and becomes Active at t+5.5.
		/// </summary>
		private void OnAfterCurrentStateSet(object sender, EventArgs e)
        {
            switch(CurrentState)
            {
                case VariableState.Dead:
                    Deaths++;
                    this.Call( () => {
                        if(Respawn != null)
                        {
                            Respawn(this);
                        }
                        // Respawn handlers run before this switch, so they see the player still in
                        // the Dead state.
                        CurrentState = Player.VariableState.Invulnerable;
                    }
                    ).After(RespawnTime);
                    break;
                case VariableState.Invulnerable:
                    this.Call( () =>
                    {
                        CurrentState = Player.VariableState.Active;
                    }
                    ).After(InvulnerableTime);
                    break;
                case VariableState.Active:
                    PlayerSprite.Alpha = DefaultOpacity;
                    break;
            }
        }
        /// <summary>
        /// Seconds of invulnerability after each spawn or respawn. It is read when Invulnerable is
        /// entered, so a change only affects the next entry.
        /// </summary>
        public float InvulnerableTime = 4; 
        /// <summary>
        /// Blink half-period: how long each alpha level is held.
        /// </summary>
        public float BlinkIntervalSeconds = 0.075f; 
        public float BlinkOpacity = 0.4f; 
        /// <summary>
        /// Uses the current screen's content manager and adds the entity to the managers.
        /// </summary>
        public Player () 
        	: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        // This constructor takes the content manager because we often create a single instance of an object just to get some basic variables
        // in which case we want to load into the global content manager, rather than the current screen, which would reload it later.
        public Player (string contentManagerName) 
        	: this(contentManagerName, true)
        {
        }
        
        /// <summary>
        /// Sets the static ContentManagerName after the base constructor has run. Because it is
        /// static, this changes the name for every Player.
        /// </summary>
        public Player (string contentManagerName, bool addToManagers) 
            : base(contentManagerName, addToManagers)
        {
			ContentManagerName = contentManagerName;

		}
		/// <summary>
		/// Loads shared content, then creates the indicator without adding it to managers, along
		/// with a bare sprite. Both are attached and configured in PostInitialize and added in
		/// AddToManagersBottomUp. The children exist before base.InitializeEntity runs.
		/// </summary>
		protected override void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            this.ThrowingDirectionIndicatorInstance = new ThrowingDirectionIndicator(ContentManagerName, false);
            ThrowingDirectionIndicatorInstance.Name = "ThrowingDirectionIndicatorInstance";
            
            PlayerSprite = new FlatRedBall.Sprite();
            

			base.InitializeEntity(addToManagers);
            
		}
		/// <summary>
		/// Records the layer first because MoveToLayer later removes the sprite from
		/// LayerProvidedByContainer. CustomInitialize runs last, after the base add.
		/// </summary>
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);


            CustomInitialize();
        }
        /// <summary>
        /// Order per frame: base movement, then the indicator, then the optional display, then
        /// CustomActivity's state logic.
        /// </summary>
        public override void Activity ()
        {
			base.Activity();
            ThrowingDirectionIndicatorInstance.Activity();
            
            if (BombDisplayInstance != null)
            {
                BombDisplayInstance.Activity();
            }
			



            CustomActivity();
        }
		/// <summary>
		/// Returns the instance to the PlayerFactory pool when it is marked Used. It then destroys
		/// and detaches the indicator and the display, and removes the sprite one way from
		/// SpriteManager.
		/// </summary>
		public override void Destroy ()
		{			
			base.Destroy();
            if (this.Used)
            {
                PlayerFactory.MakeUnused(this, false);
            }
            
            if (ThrowingDirectionIndicatorInstance != null)
            {
                ThrowingDirectionIndicatorInstance.Destroy();
                ThrowingDirectionIndicatorInstance.Detach();
            }
            
            if (PlayerSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(PlayerSprite);
            }
            
            if (BombDisplayInstance != null)
            {
                BombDisplayInstance.Destroy();
                BombDisplayInstance.Detach();
            }


            CustomDestroy();
		}

        /// <summary>
        /// Subscribes the four After handlers before base.PostInitialize, then attaches collision,
        /// indicator and sprite and sizes collision to 16 by 28. ShapeManager's add-on-visibility
        /// setting is suppressed for the duration and restored to its old value at the end.
        /// Property sets made before this call do not update the display, the chains or the timers,
        /// because the handlers are not yet wired.
        /// </summary>
        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterBombInventorySet += OnAfterBombInventorySet;
            this.AfterDeathsSet += OnAfterDeathsSet;
            this.AfterPlayerIndexSet += OnAfterPlayerIndexSet;
            this.AfterCurrentStateSet += OnAfterCurrentStateSet;
            

            base.PostInitialize();
            // CopyAbsoluteToRelative runs before attaching so the child keeps its current offset
            // from the player. Both steps are skipped when the child already has a parent.
            if (mCollision.Parent == null)
            {
                mCollision.CopyAbsoluteToRelative();
                mCollision.AttachTo(this, false);
            }
            this.Collision.Height = 28f;
            this.Collision.Visible = false;
            this.Collision.Width = 16f;

            if (this.ThrowingDirectionIndicatorInstance.Parent == null)
            {
                this.ThrowingDirectionIndicatorInstance.CopyAbsoluteToRelative();
                this.ThrowingDirectionIndicatorInstance.AttachTo(this, false);
            }

            if (PlayerSprite.Parent == null)
            {
                PlayerSprite.CopyAbsoluteToRelative();
                PlayerSprite.AttachTo(this, false);
            }
            // Char1Chains is only the initial set; AddToManagersBottomUp later sets PlayerIndex to
            // 0, which swaps in Char0Chains.
            PlayerSprite.AnimationChains = Char1Chains;
            PlayerSprite.TextureScale = 1f;
            PlayerSprite.CurrentChainName = "Rest";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
            
        }
		/// <summary>
		/// Zeroes position and rotation while the children and sprite are added, then restores
		/// them. It then resets every tunable to its default and enters Invulnerable. Because the
		/// setters fire their events, this also syncs the display, selects Char0Chains and pad 0,
		/// and starts the InvulnerableTime timer.
		/// </summary>
		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
            
            float oldRotationX = RotationX;
            float oldRotationY = RotationY;
            float oldRotationZ = RotationZ;

            float oldX = X;
            float oldY = Y;
            float oldZ = Z;
            
            X = 0.0f;
            Y = 0.0f;
            Z = 0.0f;

            RotationX = 0.0f;
            RotationY = 0.0f;
            RotationZ = 0.0f;

            this.mCollision.Height = 28f;
            this.mCollision.Visible = false;
            this.mCollision.Width = 16f;

            ThrowingDirectionIndicatorInstance.AddToManagers(layerToAddTo);
            SpriteManager.AddToLayer(this.PlayerSprite, layerToAddTo);
            PlayerSprite.AnimationChains = Char1Chains;
            PlayerSprite.TextureScale = 1f;
            PlayerSprite.CurrentChainName = "Rest";

            // Preserve intended X, Y, Z, and Rotation values
            X = oldX;
            Y = oldY;
            Z = oldZ;

            this.RotationX = oldRotationX;
            this.RotationY = oldRotationY;
            this.RotationZ = oldRotationZ;
            // The keys pick named profiles from the base's static table. AirMovement takes the
            // pre-double-jump profile, and AfterDoubleJump takes the one named AccelerationInAir.
            GroundMovement = PlatformerCharacterBase.MovementValues[ @"AccelerationOnGround" ];
            AirMovement = PlatformerCharacterBase.MovementValues[ @"AccelerationBeforeDoubleJump" ];
            AfterDoubleJump = PlatformerCharacterBase.MovementValues[ @"AccelerationInAir" ];
            BombThrowingSpeed = 300F;
            // Resets the per-life counters so a pooled instance starts with 10 bombs and no
            // deaths.
            BombInventory = 10;
            PlayerIndex = 0;
            Deaths = 0;
            InvulnerableTime = 4F;
            BlinkIntervalSeconds = 0.075F;
            BlinkOpacity = 0.4F;
            // Set last. Entering Invulnerable schedules the switch to Active after
            // InvulnerableTime seconds, 4 by default.
            CurrentState = Player.VariableState.Invulnerable;
        }
		/// <summary>
		/// Forces one final dependency update so positions are current, then removes this entity,
		/// its sprite and its children from automatic updating.
		/// </summary>
		public override void ConvertToManuallyUpdated ()
		{
			base.ConvertToManuallyUpdated();
            
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            ThrowingDirectionIndicatorInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.PlayerSprite);
            if (BombDisplayInstance != null)
            {
                BombDisplayInstance.ConvertToManuallyUpdated();
            }
		}
		/// <summary>
		/// Throws on a null or empty name, and through the global latch when a non-global load
		/// follows a global one. The four chain files load only the first time a manager name is
		/// seen. registerUnload is set when any of them was not yet in that manager. The unload
		/// callback is added at most once per non-global manager, under the lock. Child entity
		/// content is loaded on every call.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
			    throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // The static name is updated before the checks below, which read ContentManagerName,
            // so they see this manager.
            ContentManagerName = contentManagerName;
			PlatformerCharacterBase.LoadStaticContent(contentManagerName);
            
			
            
			if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
				LoadedContentManagers.Add(contentManagerName);

				lock (mLockObject) 
				{
					// Registers the unload callback when a non-global manager is first seen,
					// before its chains are loaded.
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PlayerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
                // IsLoaded is checked before each Load so registerUnload records whether any of
                // the four files was not already in this manager.
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char1Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName);
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char2Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName);
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char3Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName);
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char0Chains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName);
			}
            ThrowingDirectionIndicator.LoadStaticContent(contentManagerName);
            BombDisplay.LoadStaticContent(contentManagerName);

            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PlayerStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);
		}
        /// <summary>
        /// Called as the unload callback for non-global managers. Each call removes the first entry
        /// from both name lists and clears the four chains only when no loaded managers remain. For
        /// example, after loading into managers A and B, one call leaves one entry and keeps the
        /// chains; a second call clears them.
        /// </summary>
        public static void UnloadStaticContent () 
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {

                if (Char1Chains != null)
                {
                    Char1Chains = null;
                }
                if (Char2Chains != null)
                {
                    Char2Chains = null;
                }
                if (Char3Chains != null)
                {
                    Char3Chains = null;
                }
                if (Char0Chains != null)
                {
                    Char0Chains = null;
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
        /// <summary>
        /// No variables differ between states, so nothing is tweened. It queues an instruction that
        /// sets CurrentState to the target after secondsToTake, with its full events, and returns
        /// that instruction.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  VariableState.Active: //  This is the default state
                break;
                case  VariableState.Dead:
                break;
                case  VariableState.Invulnerable:
                break;
            }

            var instruction = new DelegateInstruction<Player.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        /// <summary>
        /// Sets CurrentState through the property, so the After handler's counters and timers run.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case  VariableState.Active: //  This is the default state
                break;
                case  VariableState.Dead:
                break;
                case  VariableState.Invulnerable:
                break;
            }

            CurrentState = stateToStop;
        }
        /// <summary>
        /// Rejects NaN, then snaps instead of blending: a value below 1 picks firstState, and 1 or
        /// more picks secondState. For example, 0.99 gives firstState. It writes mCurrentState
        /// directly, so no state events fire and no respawn or invulnerability timer starts.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            if (float.IsNaN(interpolationValue))
            {
                throw new Exception("interpolationValue cannot be NaN");
            }

            switch(firstState)
            {
                case  VariableState.Active: //  This is the default state
                break;
                case  VariableState.Dead:
                break;
                case  VariableState.Invulnerable:
                break;
            }

            switch(secondState)
            {
                case  VariableState.Active: //  This is the default state
                break;
                case  VariableState.Dead:
                break;
                case  VariableState.Invulnerable:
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
        /// <summary>
        /// Only updates the shared ContentManagerName; no state has content to preload.
        /// </summary>
        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;

            switch(state)
            {
                case  VariableState.Active: //  This is the default state
                    break;
                case  VariableState.Dead:
                    break;
                case  VariableState.Invulnerable:
                    break;
            }
        }
        /// <summary>
        /// Looks up the four chain lists by field name, and any other name returns null. GetFile
        /// and GetMember below return the same values.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            // Generated by GenerateGetStaticMember
            switch(memberName)
            {
                case  @"Char1Chains":
                    return Char1Chains;
                case  @"Char2Chains":
                    return Char2Chains;
                case  @"Char3Chains":
                    return Char3Chains;
                case  @"Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        public static object GetFile (string memberName)
        {
            // Generated by GenerateGetStaticMember
            switch(memberName)
            {
                case  @"Char1Chains":
                    return Char1Chains;
                case  @"Char2Chains":
                    return Char2Chains;
                case  @"Char3Chains":
                    return Char3Chains;
                case  @"Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        object GetMember (string memberName)
        {
            // Generated by GenerateGetMember
            switch(memberName)
            {
                case  @"Char1Chains":
                    return Char1Chains;
                case  @"Char2Chains":
                    return Char2Chains;
                case  @"Char3Chains":
                    return Char3Chains;
                case  @"Char0Chains":
                    return Char0Chains;
            }
            return null;
        }
        /// <summary>
        /// Applies the same pausing exemption the base gives the entity to collision, indicator,
        /// sprite and, if present, the display.
        /// </summary>
        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(this.Collision);
            this.ThrowingDirectionIndicatorInstance.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(this.PlayerSprite);

            if (BombDisplayInstance != null)
            {
                BombDisplayInstance.SetToIgnorePausing();
            }
        }
        /// <summary>
        /// Removes the sprite from the previously recorded layer, if any, before adding it to the
        /// new one. It then records the new layer so the next move removes the sprite from the
        /// right place.
        /// </summary>
        public override void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            ThrowingDirectionIndicatorInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(PlayerSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(PlayerSprite, layerToMoveTo);
            if (BombDisplayInstance != null)
            {
                BombDisplayInstance.MoveToLayer(layerToMoveTo);
            }
            LayerProvidedByContainer = layerToMoveTo;
        }

	}
}
