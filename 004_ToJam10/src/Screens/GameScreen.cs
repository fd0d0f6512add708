/*
 * Runs the game's play screen as a five-state machine on a FlatRedBall Screen. Initialize loads
 * the shared static assets, creates the player, enemy spawner, entity lists, background sprites
 * and texts, and gives them default values. It then registers everything with the managers and
 * runs CustomInitialize last, so its custom values win over those defaults. Each frame, Activity
 * updates the entities while unpaused, then CustomActivity runs the state logic, projectile hits
 * and the camera chase. Past the intro, the state moves only through the three public callbacks, a
 * restart reloads this same screen by name, and Destroy tears it all down and clears the static
 * assets.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.PositionedModel;
using FlatRedBall.Localization;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Sounds;
using Cursor = FlatRedBall.Gui.Cursor;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Statistics;
using FlatRedBall.Audio;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using ToJam10.Entities;
using ToJam10.Factories;

namespace ToJam10.Screens
{
	public partial class GameScreen : Screen
	{	
		#region Enums
		
        /// <summary>
        /// The screen goes through these states in declared order: waiting for Space, intro, game,
        /// gameover, then score. CustomActivity has no case for intro, so during the intro only the
        /// camera chase and HUD update run.
        /// </summary>
        enum states
        {
            waiting,
            intro,
            game,
            gameover,
            score
        }	
	#endregion
		
		#region Fields/Properties

		
    
		/// <summary>
		/// Returns one of the three static assets for an exact, case-sensitive name match, and null
		/// for any other name or when the asset has not been loaded.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "Backgorund_02":
					return Backgorund_02;
				case  "tojamfont":
					return tojamfont;
				case  "MotionBlur":
					return MotionBlur;
			}
			return null;
		}

		/// <summary>
		/// Same lookup as GetStaticMember: each of the three asset names maps to its static field,
		/// and an unknown name gives null.
		/// </summary>
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "Backgorund_02":
					return Backgorund_02;
				case  "tojamfont":
					return tojamfont;
				case  "MotionBlur":
					return MotionBlur;
			}
			return null;
		}

		/// <summary>
		/// Instance form of the same name-to-asset lookup, returning null for unknown names.
		/// </summary>
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "Backgorund_02":
					return Backgorund_02;
				case  "tojamfont":
					return tojamfont;
				case  "MotionBlur":
					return MotionBlur;
			}
			return null;
		}



		/// <summary>
		/// Shared assets filled by LoadStaticContent and set back to null in Destroy, so each new
		/// GameScreen reloads them before PostInitialize assigns them to sprites and texts.
		/// </summary>
		protected static Texture2D Backgorund_02;
        protected static BitmapFont tojamfont;
        protected static Texture2D MotionBlur;
        /// <summary>
        /// World Y the player stands on; CustomInitialize also passes it to the spawner so enemies
        /// share the same ground line.
        /// </summary>
        private float mGroundHeight;
        private states mCurrentState;
        /// <summary>
        /// Camera chase speed in world units per second, also used to decide when the camera is
        /// close enough to snap onto the player.
        /// </summary>
        private float mCameraSpeed;
        /// <summary>
        /// Pause-adjusted screen time captured when the score state is entered.
        /// </summary>
        private double mGameOverTime;
        private Player mmPlayer;
        /// <summary>
        /// Read publicly, but only this class can replace the player instance.
        /// </summary>
        public Player mPlayer
        {
            get { return mmPlayer; }
            private set { mmPlayer = value; }
        }
        private PositionedObjectList<Enemy> mmEnemyList;
        public PositionedObjectList<Enemy> mEnemyList
        {
            get { return mmEnemyList; }
            private set { mmEnemyList = value; }
        }
        private EnemySpawner mEnemySpawner;
        private PositionedObjectList<Projectile> mProjectileList;
        private Sprite mBackgroundSprite;
        private Sprite mBackgroundSpriteRight;
        private Sprite mBackgroundSpriteLeft;
        private Text mScoreText;
        private Text mStartText;
        private Sprite mBlurSprite;
        private Text mRetryText;
		#endregion
		
		#region Event Methods
	
        /// <summary>
        /// Runs at the end of AddToManagers, after AssignCustomVariables has reset the player to Y
        /// = 0, so the ground height set here is what the player actually starts at.
        /// </summary>
        void CustomInitialize()
        {
            //Sets up default ground height
            mGroundHeight = -130;
            mEnemySpawner.mGroundHeight = mGroundHeight;
            mPlayer.Y = mGroundHeight;

            mCurrentState = states.waiting;

            mCameraSpeed = 1200;

            // The three texts are attached to the camera so they stay fixed on screen while the
            // camera scrolls with the player.
            mScoreText.HorizontalAlignment = HorizontalAlignment.Center;
            mScoreText.Y = 200;
            mScoreText.AttachTo(SpriteManager.Camera, true);
            mScoreText.Visible = false;

            mRetryText.HorizontalAlignment = HorizontalAlignment.Center;
            mRetryText.Visible = false;
            // Retry text sits well below the score text and stays hidden until the score state.
            mRetryText.Y = -400f;
            mRetryText.AttachTo(SpriteManager.Camera, true);

            mStartText.HorizontalAlignment = HorizontalAlignment.Center;
            mStartText.Y = 200;
            mStartText.AttachTo(SpriteManager.Camera, true);

            mGameOverTime = 0;

            // The three background tiles use the same texture, with the middle one at X = 0 and
            // the others one tile width to each side, giving a strip three tiles wide.
            mBackgroundSpriteRight.X = mBackgroundSpriteRight.Width;
            mBackgroundSpriteLeft.X = -mBackgroundSpriteLeft.Width;

            mBlurSprite.Visible = false;
            // The blur sprite starts at the player and is only shown while the camera lags behind.
            mBlurSprite.Position = mPlayer.Position;
        } 

		/// <summary>
		/// Called from Activity each frame unless the screen has finished its activity; it runs
		/// even when paused, so state input and the camera still respond.
		/// </summary>
		void CustomActivity(bool firstTimeCalled)
		{
            if(InputManager.Keyboard.KeyDown(Keys.Escape))
            {
                FlatRedBallServices.Game.Exit();
            }

            switch (mCurrentState)
            {
                case states.waiting:
                    // Space only starts the intro from the waiting state; later presses fall into
                    // other cases.
                    if(InputManager.Keyboard.KeyDown(Keys.Space))
                    {
                        ChangeState(states.intro);
                    }
                    break;

                case states.game:
                    //Update Enemies
                    for (int i = mEnemyList.Count - 1; i > -1; i--)
                    {
                        Enemy enemy = mEnemyList[i];
                        enemy.AttackUpdate(mPlayer);
                    }

                    // Each projectile is checked against every living enemy facing a different way
                    // from it, walking both lists from the end.
                    for(int i = mProjectileList.Count - 1; i > -1; i--)
                    {
                        Projectile projectile = mProjectileList[i];

                        //Kill enemy on intersect
                        bool destroyed = false;
                        for(int j = mEnemyList.Count - 1; j > -1; j--)
                        {
                            Enemy enemy = mEnemyList[j];
                            if(enemy.IsAlive() && enemy.GetDirection() != projectile.GetDirection())
                            {
                                // A hit means the projectile has reached or passed the enemy in
                                // its direction of travel; && binds tighter than ||, so it is
                                // (passed to the right and moving right) or (passed to the left
                                // and moving left). Example: a projectile moving right at X = 50
                                // against an enemy at X = 40 gives 50 >= 40, a hit.
                                destroyed = (projectile.X >= enemy.X && projectile.GetDirection() == 1 ||
                                    projectile.X <= enemy.X && projectile.GetDirection() == -1);
                                if (destroyed)
                                {
                                    // The break stops at the first hit, so one projectile smashes
                                    // at most one enemy in a frame.
                                    projectile.Smash();
                                    enemy.onProjectileHit();
                                    break;
                                }
                            }
                        }
                    }
                    break;

                case states.gameover:
                    // Enemies keep attacking after the player's death so the scene keeps moving
                    // behind the game-over state.
                    for (int i = mEnemyList.Count - 1; i > -1; i--)
                    {
                        Enemy enemy = mEnemyList[i];
                        enemy.AttackUpdate(mPlayer);
                    }

                    // During gameover, R reloads this screen from scratch.
                    if(InputManager.Keyboard.KeyPushed(Keys.R))
                    {
                        MoveToScreen(typeof(GameScreen).FullName);
                    }
                    break;

                case states.score:
                    // In the score state enemies still update, and Space reloads the screen for
                    // another round.
                    for (int i = mEnemyList.Count - 1; i > -1; i--)
                    {
                        Enemy enemy = mEnemyList[i];
                        enemy.AttackUpdate(mPlayer);
                    }
                    FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mGameOverTime);

                    if (InputManager.Keyboard.KeyPushed(Keys.Space))
                    {
                        MoveToScreen(typeof(GameScreen).FullName);
                    }
                    break;
            }

            // Signed distance from the camera to the player; positive when the player is to the
            // right.
            float cameraXDiff = mPlayer.X - SpriteManager.Camera.X;
            // If the camera could close the gap within this frame, it snaps onto the player
            // instead of overshooting. Example: at 60 frames per second, 1/60 × 1200 = 20 units,
            // so any gap under 20 snaps.
            if(System.Math.Abs(cameraXDiff) < TimeManager.SecondDifference * mCameraSpeed)
            {
                SpriteManager.Camera.X = mPlayer.X;
                SpriteManager.Camera.Velocity.X = 0;
                mBlurSprite.Visible = false;
            }
            else
            {
                // Otherwise the camera moves at full speed toward the player and the blur sprite
                // covers the gap. Example: camera at 0, player at 100 gives a blur centred at 50
                // with width 200, facing the same way as the player's sprite.
                SpriteManager.Camera.Velocity.X = mCameraSpeed;
                mBlurSprite.Visible = true;
                mBlurSprite.Position.X = SpriteManager.Camera.X + (mPlayer.X - SpriteManager.Camera.X) / 2f;
                mBlurSprite.Position.Y = mPlayer.Position.Y;
                mBlurSprite.Width = cameraXDiff * 2f;
                mBlurSprite.FlipHorizontal = mPlayer.mSprite.FlipHorizontal;

                if (mPlayer.X < SpriteManager.Camera.X)
                {
                    // The velocity was set positive above, so it is flipped when the player is to
                    // the left of the camera.
                    SpriteManager.Camera.Velocity.X *= -1;
                }
            }

            // Runs every frame in every state, after the camera has moved.
            mPlayer.UpdateHUD();
        }

		private void CustomDestroy()
		{
		
		}

        /// <summary>
        /// The state is stored first and then the entry action for the new state runs; states
        /// without an action (waiting) only change the field.
        /// </summary>
        void ChangeState(states nextState)
        {
            mCurrentState = nextState;
            
            switch(mCurrentState)
            {
                case states.intro:
                    mStartText.Visible = false;
                    mPlayer.StartIntro();
                    break;
                case states.game:
                    // Entering game turns the spawner on; entering gameover turns it off, so no
                    // new enemies appear after the player dies.
                    mEnemySpawner.SetActive(true);
                    break;
                case states.gameover:
                    mEnemySpawner.SetActive(false);
                    break;
                case states.score:
                    {
                        mScoreText.Visible = true;
                        // Builds a three-line message around the player's kill count; with 12
                        // kills the middle line reads 12.
                        mScoreText.DisplayText = "You unleashed your fury on" + Environment.NewLine + mPlayer.GetNumKills().ToString() + Environment.NewLine + "faces";
                        mRetryText.Visible = true;

                        // Records when the score screen began, in time that does not advance while
                        // paused.
                        mGameOverTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves to game, where enemies attack and projectiles can hit.
        /// </summary>
        public void IntroDoneCallback()
        {
            ChangeState(states.game);
        }

        /// <summary>
        /// Moves to gameover and stops enemy spawning.
        /// </summary>
        public void PlayerDeadCallback()
        {
            ChangeState(states.gameover);
        }

        /// <summary>
        /// Moves to score and shows the kill count and retry text.
        /// </summary>
        public void PlayerDeathDoneCallback()
        {
            ChangeState(states.score);
        }

        /// <summary>
        /// Returns false at the first enemy not dead, and true when the list is empty or every
        /// enemy reports dead.
        /// </summary>
        public bool GetAreAllEnemiesDead()
        {
            for (int i = mEnemyList.Count - 1; i > -1; i--)
            {
                Enemy enemy = mEnemyList[i];
                if (!enemy.GetIsDead())
                {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Called at the end of LoadStaticContent so enemy content is loaded along with the
		/// screen's own assets.
		/// </summary>
		private static void CustomLoadStaticContent(string contentManagerName)
		{
            Enemy.LoadStaticContent(contentManagerName);
		}	
	#endregion
		
		#region Methods
		public GameScreen()
			: base("GameScreen")
		{
			
		}
		
		/// <summary>
		/// Order matters: static assets load first so PostInitialize can assign textures and the
		/// font, then objects are created, defaults applied, and only then registered with the
		/// managers when addToManagers is true.
		/// </summary>
		public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			mmPlayer = new ToJam10.Entities.Player(ContentManagerName, false);
			mmPlayer.Name = "mmPlayer";
			mmEnemyList = new FlatRedBall.Math.PositionedObjectList<ToJam10.Entities.Enemy>();
			mmEnemyList.Name = "mmEnemyList";
			mEnemySpawner = new ToJam10.Entities.EnemySpawner(ContentManagerName, false);
			mEnemySpawner.Name = "mEnemySpawner";
			mProjectileList = new FlatRedBall.Math.PositionedObjectList<ToJam10.Entities.Projectile>();
			mProjectileList.Name = "mProjectileList";
			mBackgroundSprite = new FlatRedBall.Sprite();
			mBackgroundSprite.Name = "mBackgroundSprite";
			mBackgroundSpriteRight = new FlatRedBall.Sprite();
			mBackgroundSpriteRight.Name = "mBackgroundSpriteRight";
			mBackgroundSpriteLeft = new FlatRedBall.Sprite();
			mBackgroundSpriteLeft.Name = "mBackgroundSpriteLeft";
			mScoreText = new FlatRedBall.Graphics.Text();
			mScoreText.Name = "mScoreText";
			mStartText = new FlatRedBall.Graphics.Text();
			mStartText.Name = "mStartText";
			mBlurSprite = new FlatRedBall.Sprite();
			mBlurSprite.Name = "mBlurSprite";
			mRetryText = new FlatRedBall.Graphics.Text();
			mRetryText.Name = "mRetryText";
			
			
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}
		
		/// <summary>
		/// The factories get the screen's own lists so entities they create land in the lists
		/// Activity updates. Each text gets a pixel-perfect scale only once its font is set.
		/// </summary>
		public override void AddToManagers()
		{
			EnemyFactory.Initialize(mmEnemyList, ContentManagerName);
			ProjectileFactory.Initialize(mProjectileList, ContentManagerName);
			mmPlayer.AddToManagers(mLayer);
			mEnemySpawner.AddToManagers(mLayer);
			SpriteManager.AddSprite(mBackgroundSprite);
			SpriteManager.AddSprite(mBackgroundSpriteRight);
			SpriteManager.AddSprite(mBackgroundSpriteLeft);
			FlatRedBall.Graphics.TextManager.AddText(mScoreText);
			if (mScoreText.Font != null)
			{
				mScoreText.SetPixelPerfectScale(FlatRedBall.SpriteManager.Camera);
			}
			if (mScoreText.Font != null)
			{
				mScoreText.SetPixelPerfectScale(mLayer);
			}
			FlatRedBall.Graphics.TextManager.AddText(mStartText);
			if (mStartText.Font != null)
			{
				mStartText.SetPixelPerfectScale(FlatRedBall.SpriteManager.Camera);
			}
			if (mStartText.Font != null)
			{
				mStartText.SetPixelPerfectScale(mLayer);
			}
			SpriteManager.AddSprite(mBlurSprite);
			FlatRedBall.Graphics.TextManager.AddText(mRetryText);
			if (mRetryText.Font != null)
			{
				mRetryText.SetPixelPerfectScale(FlatRedBall.SpriteManager.Camera);
			}
			if (mRetryText.Font != null)
			{
				mRetryText.SetPixelPerfectScale(mLayer);
			}
			// AddToManagersBottomUp resets the camera and reapplies defaults before
			// CustomInitialize applies the custom values.
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}
		
		/// <summary>
		/// Entity updates are skipped while paused, but base activity and CustomActivity still run.
		/// </summary>
		public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				
				mPlayer.Activity();
				
				for (int i = mEnemyList.Count - 1; i > -1; i--)
				{
					if (i < mEnemyList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						mEnemyList[i].Activity();
					}
				}
				mEnemySpawner.Activity();
				
				for (int i = mProjectileList.Count - 1; i > -1; i--)
				{
					if (i < mProjectileList.Count)
					{
						// We do the extra if-check because activity could destroy any number of entities
						mProjectileList[i].Activity();
					}
				}
			}
			
			// CustomActivity is skipped once the base screen reports its activity as finished.
			base.Activity(firstTimeCalled);
			
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
			


		}
		
		/// <summary>
		/// Factories are shut down first, and the static asset fields are cleared so the next
		/// GameScreen has to load them again.
		/// </summary>
		public override void Destroy()
		{
			EnemyFactory.Destroy();
			ProjectileFactory.Destroy();
			Backgorund_02 = null;
			tojamfont = null;
			MotionBlur = null;
			// The entity lists are switched to one-way while their entities are destroyed and back
			// to two-way at the end, before base.Destroy runs.
			mEnemyList.MakeOneWay();
			mProjectileList.MakeOneWay();
			if (mPlayer != null)
			{
				mPlayer.Destroy();
				mPlayer.Detach();
			}
			
			// Backward loops keep the remaining indices valid if an entity leaves the list while
			// being destroyed.
			for (int i = mEnemyList.Count - 1; i > -1; i--)
			{
				mEnemyList[i].Destroy();
			}
			
			if (mEnemySpawner != null)
			{
				mEnemySpawner.Destroy();
				mEnemySpawner.Detach();
			}
			
			for (int i = mProjectileList.Count - 1; i > -1; i--)
			{
				mProjectileList[i].Destroy();
			}
			
			// Each sprite and text is removed only if it exists.
			if (mBackgroundSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mBackgroundSprite);
			}
			if (mBackgroundSpriteRight != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mBackgroundSpriteRight);
			}
			if (mBackgroundSpriteLeft != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mBackgroundSpriteLeft);
			}
			if (mScoreText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveText(mScoreText);
			}
			if (mStartText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveText(mStartText);
			}
			if (mBlurSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mBlurSprite);
			}
			if (mRetryText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveText(mRetryText);
			}
			mEnemyList.MakeTwoWay();
			mProjectileList.MakeTwoWay();
			base.Destroy();
			CustomDestroy();
			
		}
		
		/// <summary>
		/// Applies the default values for every child before the screen is added to managers. The
		/// shape manager's suppress flag is saved, forced on for the duration, and restored at the
		/// end.
		/// </summary>
		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Each position uses world coordinates when there is no parent and relative
			// coordinates when attached, so the value means the same either way.
			if (mPlayer.Parent == null)
			{
				mPlayer.X = 0f;
			}
			else
			{
				mPlayer.RelativeX = 0f;
			}
			if (mPlayer.Parent == null)
			{
				mPlayer.Y = 0f;
			}
			else
			{
				mPlayer.RelativeY = 0f;
			}
			if (mPlayer.Parent == null)
			{
				mPlayer.Z = 0f;
			}
			else
			{
				mPlayer.RelativeZ = 0f;
			}
			mBackgroundSprite.Texture = Backgorund_02;
			mBackgroundSprite.TextureScale = 1f;
			if (mBackgroundSprite.Parent == null)
			{
				mBackgroundSprite.Y = 0f;
			}
			else
			{
				mBackgroundSprite.RelativeY = 0f;
			}
			// Z = -1 places the background tiles behind the player and enemies at Z = 0.
			if (mBackgroundSprite.Parent == null)
			{
				mBackgroundSprite.Z = -1f;
			}
			else
			{
				mBackgroundSprite.RelativeZ = -1f;
			}
			mBackgroundSpriteRight.Texture = Backgorund_02;
			mBackgroundSpriteRight.TextureScale = 1f;
			if (mBackgroundSpriteRight.Parent == null)
			{
				mBackgroundSpriteRight.Y = 0f;
			}
			else
			{
				mBackgroundSpriteRight.RelativeY = 0f;
			}
			if (mBackgroundSpriteRight.Parent == null)
			{
				mBackgroundSpriteRight.Z = -1f;
			}
			else
			{
				mBackgroundSpriteRight.RelativeZ = -1f;
			}
			mBackgroundSpriteLeft.Texture = Backgorund_02;
			mBackgroundSpriteLeft.TextureScale = 1f;
			if (mBackgroundSpriteLeft.Parent == null)
			{
				mBackgroundSpriteLeft.Y = 0f;
			}
			else
			{
				mBackgroundSpriteLeft.RelativeY = 0f;
			}
			if (mBackgroundSpriteLeft.Parent == null)
			{
				mBackgroundSpriteLeft.Z = -1f;
			}
			else
			{
				mBackgroundSpriteLeft.RelativeZ = -1f;
			}
			// The score text starts as a placeholder; ChangeState replaces it when the score state
			// begins.
			mScoreText.DisplayText = "Test";
			mScoreText.Font = tojamfont;
			mScoreText.NewLineDistance = 72.75f;
			mScoreText.Scale = 48.5f;
			mScoreText.Spacing = 48.5f;
			mStartText.DisplayText = "Press Space To Cause A Scene";
			mStartText.Font = tojamfont;
			mStartText.NewLineDistance = 72.75f;
			mStartText.Scale = 48.5f;
			mStartText.Spacing = 48.5f;
			mBlurSprite.Texture = MotionBlur;
			mBlurSprite.TextureScale = 1f;
			mRetryText.DisplayText = "Press Space To Get Back On Your Feet";
			mRetryText.Font = tojamfont;
			mRetryText.NewLineDistance = 72.75f;
			// The retry text uses half the scale and spacing of the other two texts.
			mRetryText.Scale = 24.25f;
			mRetryText.Spacing = 24.25f;
			// Restores the caller's suppress flag so the change does not leak past initialization.
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		
		/// <summary>
		/// Resets the camera to the project setup, then reapplies defaults without cascading into
		/// the player and spawner.
		/// </summary>
		public virtual void AddToManagersBottomUp()
		{
			CameraSetup.ResetCamera(SpriteManager.Camera);
			AssignCustomVariables(false);
		}
		
		/// <summary>
		/// Unlike Destroy, sprites and texts are removed one-way here and the static assets are
		/// kept, while enemies and projectiles are destroyed outright.
		/// </summary>
		public virtual void RemoveFromManagers()
		{
			mPlayer.RemoveFromManagers();
			for (int i = mEnemyList.Count - 1; i > -1; i--)
			{
				mEnemyList[i].Destroy();
			}
			mEnemySpawner.RemoveFromManagers();
			for (int i = mProjectileList.Count - 1; i > -1; i--)
			{
				mProjectileList[i].Destroy();
			}
			if (mBackgroundSprite != null)
			{
				SpriteManager.RemoveSpriteOneWay(mBackgroundSprite);
			}
			if (mBackgroundSpriteRight != null)
			{
				SpriteManager.RemoveSpriteOneWay(mBackgroundSpriteRight);
			}
			if (mBackgroundSpriteLeft != null)
			{
				SpriteManager.RemoveSpriteOneWay(mBackgroundSpriteLeft);
			}
			if (mScoreText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveTextOneWay(mScoreText);
			}
			if (mStartText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveTextOneWay(mStartText);
			}
			if (mBlurSprite != null)
			{
				SpriteManager.RemoveSpriteOneWay(mBlurSprite);
			}
			if (mRetryText != null)
			{
				FlatRedBall.Graphics.TextManager.RemoveTextOneWay(mRetryText);
			}
		}
		
		/// <summary>
		/// With callOnContainedElements true, the player and spawner also reapply their own
		/// defaults before the screen's values are set; the values set here match PostInitialize.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				mPlayer.AssignCustomVariables(true);
				mEnemySpawner.AssignCustomVariables(true);
			}
			
			if (mmPlayer.Parent == null)
			{
				mmPlayer.X = 0f;
			}
			else
			{
				mmPlayer.RelativeX = 0f;
			}
			if (mmPlayer.Parent == null)
			{
				mmPlayer.Y = 0f;
			}
			else
			{
				mmPlayer.RelativeY = 0f;
			}
			if (mmPlayer.Parent == null)
			{
				mmPlayer.Z = 0f;
			}
			else
			{
				mmPlayer.RelativeZ = 0f;
			}
			mBackgroundSprite.Texture = Backgorund_02;
			mBackgroundSprite.TextureScale = 1f;
			if (mBackgroundSprite.Parent == null)
			{
				mBackgroundSprite.Y = 0f;
			}
			else
			{
				mBackgroundSprite.RelativeY = 0f;
			}
			if (mBackgroundSprite.Parent == null)
			{
				mBackgroundSprite.Z = -1f;
			}
			else
			{
				mBackgroundSprite.RelativeZ = -1f;
			}
			mBackgroundSpriteRight.Texture = Backgorund_02;
			mBackgroundSpriteRight.TextureScale = 1f;
			if (mBackgroundSpriteRight.Parent == null)
			{
				mBackgroundSpriteRight.Y = 0f;
			}
			else
			{
				mBackgroundSpriteRight.RelativeY = 0f;
			}
			if (mBackgroundSpriteRight.Parent == null)
			{
				mBackgroundSpriteRight.Z = -1f;
			}
			else
			{
				mBackgroundSpriteRight.RelativeZ = -1f;
			}
			mBackgroundSpriteLeft.Texture = Backgorund_02;
			mBackgroundSpriteLeft.TextureScale = 1f;
			if (mBackgroundSpriteLeft.Parent == null)
			{
				mBackgroundSpriteLeft.Y = 0f;
			}
			else
			{
				mBackgroundSpriteLeft.RelativeY = 0f;
			}
			if (mBackgroundSpriteLeft.Parent == null)
			{
				mBackgroundSpriteLeft.Z = -1f;
			}
			else
			{
				mBackgroundSpriteLeft.RelativeZ = -1f;
			}
			mScoreText.DisplayText = "Test";
			mScoreText.Font = tojamfont;
			mScoreText.NewLineDistance = 72.75f;
			mScoreText.Scale = 48.5f;
			mScoreText.Spacing = 48.5f;
			mStartText.DisplayText = "Press Space To Cause A Scene";
			mStartText.Font = tojamfont;
			mStartText.NewLineDistance = 72.75f;
			mStartText.Scale = 48.5f;
			mStartText.Spacing = 48.5f;
			mBlurSprite.Texture = MotionBlur;
			mBlurSprite.TextureScale = 1f;
			mRetryText.DisplayText = "Press Space To Get Back On Your Feet";
			mRetryText.Font = tojamfont;
			mRetryText.NewLineDistance = 72.75f;
			mRetryText.Scale = 24.25f;
			mRetryText.Spacing = 24.25f;
		}
		
		/// <summary>
		/// Moves every child to manual updating, walking the lists forward since nothing is
		/// removed.
		/// </summary>
		public virtual void ConvertToManuallyUpdated()
		{
			mPlayer.ConvertToManuallyUpdated();
			for (int i = 0; i < mEnemyList.Count; i++)
			{
				mEnemyList[i].ConvertToManuallyUpdated();
			}
			mEnemySpawner.ConvertToManuallyUpdated();
			for (int i = 0; i < mProjectileList.Count; i++)
			{
				mProjectileList[i].ConvertToManuallyUpdated();
			}
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(mBackgroundSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(mBackgroundSpriteRight);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(mBackgroundSpriteLeft);
			FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mScoreText);
			FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mStartText);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(mBlurSprite);
			FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mRetryText);
		}
		
		/// <summary>
		/// A null or empty content manager name throws ArgumentException before anything loads. The
		/// screen's texture, font and blur texture load first, then the player, spawner and enemy
		/// content.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			FlatRedBallServices.IsLoaded<Texture2D>(@"content/screens/gamescreen/backgorund_02.png", contentManagerName);
			Backgorund_02 = FlatRedBallServices.Load<Texture2D>(@"content/screens/gamescreen/backgorund_02.png", contentManagerName);
			FlatRedBallServices.IsLoaded<BitmapFont>(@"content/screens/gamescreen/tojamfont.fnt", contentManagerName);
			tojamfont = FlatRedBallServices.Load<BitmapFont>(@"content/screens/gamescreen/tojamfont.fnt", contentManagerName);
			FlatRedBallServices.IsLoaded<Texture2D>(@"content/screens/gamescreen/motionblur.png", contentManagerName);
			MotionBlur = FlatRedBallServices.Load<Texture2D>(@"content/screens/gamescreen/motionblur.png", contentManagerName);
			ToJam10.Entities.Player.LoadStaticContent(contentManagerName);
			ToJam10.Entities.EnemySpawner.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}	
		#endregion
		
	}
}
