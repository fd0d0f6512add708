/*
 * A dam wall tile that builds up damage over time, maps damage thresholds to a WallStatus, and
 * plays the matching animation chain. When a spray transition completes, it kills nearby beavers
 * and possibly the player. The animation chains and scene are loaded once per content manager into
 * static fields and shared by all instances, and each instance clones the scene for its own
 * sprite. Construction runs Initialize, which loads static content and clones the visual, then
 * AddToManagers attaches the visual and creates the collision circles. Activity advances timers by
 * TimeManager.SecondDifference, so it is driven once per frame, and Destroy unregisters the wall
 * and its collision circle.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Input;

namespace BeaverGame.Entities
{
	public class WallSection : PositionedObject
	{

        #region Fields

        public const int WALL_WIDTH = 75;
        public const int WALL_HEIGHT = 75;
        /// <summary>
        /// Radius of CollisionSolid, the circle tested against the player's collision circle when a
        /// spray transition completes.
        /// </summary>
        public const float LEAK_KILL_RADIUS = 30;
        /// <summary>
        /// Radii of the two wet-region circles; they are attached to the wall and exposed through
        /// properties but not registered with ShapeManager.
        /// </summary>
        public const float LESSER_SPRAY_WET_RADIUS = 35;
        public const float GREATER_SPRAY_WET_RADIUS = 90;
        public const float COLLISION_MASS = float.PositiveInfinity;
        /// <summary>
        /// Seconds between repeats of the warning sound while the wall sits in a transition state.
        /// </summary>
        const float SOUND_DELAY = 1;

        /// <summary>
        /// Guards against registering the unload callback more than once per content manager;
        /// UnloadStaticContent clears it so the next load registers again.
        /// </summary>
        static bool mHasRegisteredUnload = false;
        static object mLockObject = new object();

        /// <summary>
        /// Member order matters: CustomActivity compares states with &lt; and &gt; and steps them
        /// with += 1 and -= 1, and Undamaged is 0, so State &gt; 0 means any damage at all.
        /// </summary>
        public enum WallStatus
        {
            Undamaged,
            Cracked,
            Cracked_Spray_Transition,
            Lesser_Spray,
            Lesser_Greater_Spray_Transition,
            Greater_Spray
        }
		
		/// <summary>
		/// Shared by every instance; each sprite points at this same list.
		/// </summary>
		static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainList;

		static FlatRedBall.Scene VisualRepresentationFile;
		
		/// <summary>
		/// Per-instance clone of VisualRepresentationFile, so each wall can run its own animation
		/// chain.
		/// </summary>
		private FlatRedBall.Scene VisualRepresentation;
		
		private static string mContentManagerName;
		
		private int mDamPressure;
		public int DamPressure
		{
			get { return mDamPressure; }
			set { mDamPressure = value; }
		}

        public WallStatus State
        {
            get { return mState; }
            set { mState = value; }
        }

        float mTransitionTime;

        float TransitionTime
        {
            get { return mTransitionTime; }
            set { mTransitionTime = value; }
        }

        private Circle mLesserSprayWetRegion;

        public Circle LesserSprayWetRegion
        {
            get { return mLesserSprayWetRegion; }
            private set { mLesserSprayWetRegion = value; }
        }
        private Circle mGreaterSprayWetRegion;

        public Circle GreaterSprayWetRegion
        {
            get { return mGreaterSprayWetRegion; }
            private set { mGreaterSprayWetRegion = value; }
        }

        private Circle mCollisionSolid;

        public Circle CollisionSolid
        {
            get { return mCollisionSolid; }
            private set { mCollisionSolid = value; }
        }

        /// <summary>
        /// Values above 10000 are stored as 10000, so setting 12000 stores 10000; values below zero
        /// are not clamped.
        /// </summary>
        public int Damage
        {
            get
            {
                return mDamage;
            }
            set
            {
                if (value > 10000)
                    mDamage = 10000;
                else
                    mDamage = value;
            }
        }

        #endregion

        public static string ContentManagerName
        {
            get
            {
                return mContentManagerName;
            }
            set
            {
                mContentManagerName = value;
            }
        }

		#region Initialize Methods

		public WallSection(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		private FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

        private int mDamage = 0;
        WallStatus mState;

        /// <summary>
        /// Countdown in seconds until the next warning sound may play; zero or below means play
        /// now.
        /// </summary>
        float mSoundDelayRemaining = 0;

		public WallSection(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			this.Initialize(addToManagers);
		}
		
		protected virtual void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			
			//////////////////////////////////////Default Visibles///////////////////////////////////////////
			VisualRepresentation = VisualRepresentationFile.Clone();
			// Assumes the loaded scene holds at least one sprite; Sprites[0] is the sprite
			// CustomActivity animates.
			VisualRepresentation.Sprites[0].AnimationChains = AnimationChainList;
			//////////////////////////////////////End Default Visibles///////////////////////////////////////
			
			SetCustomVariables();
			
			this.PostInitialize();
			if (addToManagers)
			{
				// A null layer adds the visual to the default, unlayered drawing.
				AddToManagers(null);
			}
		}
		
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			// The wall's position and rotation are saved and zeroed so that AttachTo, which keeps
			// absolute positions, stores the scene's own coordinates as the visual's relative
			// offsets. Restoring the values afterwards moves the visual along with the wall.
			float storeRotationX = this.RotationX;
			float storeRotationY = this.RotationY;
			float storeRotationZ = this.RotationZ;
			float storeX = this.X;
			float storeY = this.Y;
			float storeZ = this.Z;
			this.X = 0f;
			this.Y = 0f;
			this.Z = 0f;
			this.RotationX = 0f;
			this.RotationY = 0f;
			this.RotationZ = 0f;
			VisualRepresentation.AddToManagers(layerToAddTo);
			VisualRepresentation.AttachTo(this, true);
			this.X = storeX;
			this.Y = storeY;
			this.Z = storeZ;
			this.RotationX = storeRotationX;
			this.RotationY = storeRotationY;
			this.RotationZ = storeRotationZ;
			// Runs after the visual is attached, so the collision circles are created last and
			// attached to the already-positioned wall.
			CustomInitialize();
		}
		
		
		public virtual void Activity()
		{
			
			CustomActivity();
		}
		
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			// Destroy only removes the visual if it was created.
			if (VisualRepresentation != null)
			{
				VisualRepresentation.RemoveFromManagers();
			}
			CustomDestroy();
		}

        public virtual void PostInitialize()
        {
        }
		
		public virtual void ConvertToManuallyUpdated()
		{
			// Both the wall and its visual leave automatic per-frame updating together.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			VisualRepresentation.ConvertToManuallyUpdated();
		}
		protected virtual void SetCustomVariables()
		{
		}
		public static void LoadStaticContent(string contentManagerName)
		{
			ContentManagerName = contentManagerName;
			bool registerUnload = false;
			// The first instance for a content manager loads the file and registers it as
			// non-disposable. Later instances fetch that cached copy instead of loading it again.
			if (FlatRedBall.FlatRedBallServices.IsLoaded(@"content/entities/wallsection/animationchainlist.achx", ContentManagerName) == false)
			{
				registerUnload = true;
				AnimationChainList = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/wallsection/animationchainlist.achx", ContentManagerName);
				FlatRedBall.FlatRedBallServices.AddNonDisposable(@"content/entities/wallsection/animationchainlist.achx", AnimationChainList, ContentManagerName);
			}
			else
			{
				AnimationChainList = (FlatRedBall.Graphics.Animation.AnimationChainList)FlatRedBall.FlatRedBallServices.GetNonDisposable(@"content/entities/wallsection/animationchainlist.achx", ContentManagerName);
			}
			if (FlatRedBall.FlatRedBallServices.IsLoaded(@"content/entities/wallsection/visualrepresentationfile.scnx", ContentManagerName) == false)
			{
				registerUnload = true;
				VisualRepresentationFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/wallsection/visualrepresentationfile.scnx", ContentManagerName);
				FlatRedBall.FlatRedBallServices.AddNonDisposable(@"content/entities/wallsection/visualrepresentationfile.scnx", VisualRepresentationFile, ContentManagerName);
			}
			else
			{
				VisualRepresentationFile = (FlatRedBall.Scene)FlatRedBall.FlatRedBallServices.GetNonDisposable(@"content/entities/wallsection/visualrepresentationfile.scnx", ContentManagerName);
			}
			// The unload callback is registered only if this call actually loaded something new.
			if (registerUnload)
			{
				lock (mLockObject)
				{
					if (!mHasRegisteredUnload)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("WallSectionStaticUnload", UnloadStaticContent);
						mHasRegisteredUnload = true;
					}
				}
			}
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent()
		{
			// Clearing the flag lets a later LoadStaticContent register the unload callback again.
			mHasRegisteredUnload = false;
			if ((AnimationChainList  != null) )
			{
			}
			if ((VisualRepresentationFile  != null) )
			{
			}
		}

        private void CustomInitialize()
        {

            CollisionSolid = new Circle();


            ShapeManager.AddCircle(CollisionSolid);



            CollisionSolid.Radius = LEAK_KILL_RADIUS;
            CollisionSolid.Color = Microsoft.Xna.Framework.Color.Orange;
            // The kill circle is drawn only when GlobalData.Debug is set.
            CollisionSolid.Visible = GlobalData.Debug;
            bool relativeToCamera = false;
            this.CollisionSolid.AttachTo(this, relativeToCamera);


            // The wet regions follow the wall through attachment but are not added to
            // ShapeManager, unlike CollisionSolid.
            LesserSprayWetRegion = new Circle();
            LesserSprayWetRegion.Radius = LESSER_SPRAY_WET_RADIUS;
            relativeToCamera = false;
            this.LesserSprayWetRegion.AttachTo(this, relativeToCamera);

            GreaterSprayWetRegion = new Circle();
            GreaterSprayWetRegion.Radius = GREATER_SPRAY_WET_RADIUS;
            relativeToCamera = false;
            this.GreaterSprayWetRegion.AttachTo(this, relativeToCamera);
        }

        private void CustomActivity()
        {
            if (!GlobalData.GameOver)
            {
                // Damage grows by 1 per Activity call in every damaged state except the two
                // transition states, so damage holds still while a transition timer runs.
                if (State > 0 && State != WallSection.WallStatus.Cracked_Spray_Transition && State != WallSection.WallStatus.Lesser_Greater_Spray_Transition)
                {
                    // leak on all the time:
                    Damage += 1;
                }

                if (Damage > 10000)
                    Damage = 10000;

                // update the state based on the current damage
                if (Damage > 5000)
                {
                    if (State < WallStatus.Greater_Spray)
                    {
                        if (mSoundDelayRemaining <= 0)
                        {
                            AudioManager.PlaySound("Water leak bursting");

                            // From exactly 0 this sets the countdown to 1, so the sound repeats
                            // about once per second while the wall stays in the transition.
                            mSoundDelayRemaining = SOUND_DELAY - mSoundDelayRemaining;
                        }
                        else
                            mSoundDelayRemaining -= TimeManager.SecondDifference;

                        State = WallStatus.Lesser_Greater_Spray_Transition;
                    }
                    else
                    {
                        // Once Greater_Spray is reached, it is kept for as long as damage stays
                        // above 5000.
                        State = WallStatus.Greater_Spray;
                    }
                }
                else if (Damage > 2000)
                {
                    if (State < WallStatus.Lesser_Spray)
                    {
                        if (mSoundDelayRemaining <= 0)
                        {
                            AudioManager.PlaySound("Wall crackling");

                            mSoundDelayRemaining = SOUND_DELAY - mSoundDelayRemaining;
                        }
                        else
                            mSoundDelayRemaining -= TimeManager.SecondDifference;

                        State = WallStatus.Cracked_Spray_Transition;
                    }
                    else
                    {
                        // A state at or past Lesser_Spray settles on Lesser_Spray, which keeps a
                        // completed transition from restarting on the next frame.
                        State = WallStatus.Lesser_Spray;
                    }
                }
                else if (Damage > 100)
                {
                    State = WallStatus.Cracked;
                    // Resetting the countdown lets the next transition sound play immediately.
                    mSoundDelayRemaining = 0;
                }
                else
                {
                    State = WallStatus.Undamaged;
                    mSoundDelayRemaining = 0;
                }




                // transitions:
                if (State == WallStatus.Cracked_Spray_Transition)
                {
                    TransitionTime += TimeManager.SecondDifference;

                    if (Damage < 100)
                    {
                        State += -1;
                        TransitionTime = 0;
                    }
                }
                if (State == WallStatus.Lesser_Greater_Spray_Transition)
                {
                    TransitionTime += TimeManager.SecondDifference;

                    if (Damage < 2000)
                    {
                        State += -1;
                        TransitionTime = 0;
                    }
                }

                // After 2.5 accumulated seconds in a transition, the state steps to the following
                // spray state. For example, Cracked_Spray_Transition (2) becomes Lesser_Spray (3).
                // On later frames the threshold block keeps it there, since Lesser_Spray is no
                // longer below Lesser_Spray.
                if (TransitionTime > 2.5)
                {
                    TransitionTime = 0;

                    State += 1;
                    float radius = 29;
                    // The final false argument is passed to KillBeavers along with the wall's XY
                    // position and a 29-unit radius.
                    GlobalData.Beavers.Manager.KillBeavers(new Microsoft.Xna.Framework.Vector2(this.Position.X,this.Position.Y), radius, false);

                    if (State == WallStatus.Lesser_Spray)
                    {
                        // The lesser spray spares a flying player, while the greater spray below
                        // kills on contact regardless.
                        if (!GlobalData.Player.Wally.Flying)
                        {
                            if (CollisionSolid.CollideAgainst(GlobalData.Player.Wally.CollisionSolid))
                            {
                                GlobalData.Player.Wally.Kill();
                            }
                        }
                    }
                    else if (State == WallStatus.Greater_Spray)
                    {
                        if (CollisionSolid.CollideAgainst(GlobalData.Player.Wally.CollisionSolid))
                        {
                            GlobalData.Player.Wally.Kill();
                        }
                    }
                }
            }


            // The animation chain is chosen by the enum member's name, so the .achx file must
            // contain chains named exactly like each WallStatus member. This update still runs
            // after game over.
            VisualRepresentation.Sprites[0].CurrentChainName = State.ToString();
        }

        private void CustomDestroy()
        {
            // Only CollisionSolid was added to ShapeManager, so it is the only circle removed
            // here.
            ShapeManager.Remove(CollisionSolid);
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

		#endregion
	}
}
