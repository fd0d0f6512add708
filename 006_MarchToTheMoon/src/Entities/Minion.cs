/*
 * Drives a summoned fighter: one shared set of art and animation lists is loaded for all minions,
 * and each instance gets its own sprite cloned from a scene template. Create picks art, collision
 * size, lifetime and starting abilities from an ability ID. CustomActivity runs each frame to
 * start a fade once the lifetime has passed and to steer the minion across the field. Boost
 * methods then scale its cooldowns, speed, lifetime and attack multiplier. Callers must call
 * Create after construction and before the first Activity, because both the lifetime and the
 * movement branch come from values Create sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Interpolation;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Statistics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Color = Microsoft.Xna.Framework.Color;


using MarchToTheMoon.Entities;
using MarchToTheMoon.Screens;
using FlatRedBall.Graphics;
namespace MarchToTheMoon.Entities
{
	/// <summary>
	/// Each instance owns one Art sprite and its own lifetime clock. The animation lists, the scene
	/// template and the ShadowCloneMoves list are static and shared by every minion.
	/// </summary>
	public class Minion : FighterBase, FlatRedBall.Graphics.IDestroyable
	{
        //This is our Fighter

		#region Static Fields

			#region For Initial Style
		private static FlatRedBall.Scene SceneFile;
		private static FlatRedBall.Graphics.Animation.AnimationChainList A_ShadowClone;
		private static FlatRedBall.Graphics.Animation.AnimationChainList A_Vampire;
		private static FlatRedBall.Graphics.Animation.AnimationChainList A_Mummy;
		private static FlatRedBall.Graphics.Animation.AnimationChainList A_Skeleton;
		private static FlatRedBall.Graphics.Animation.AnimationChainList A_Angel;
		private static Texture2D Turret;
			#endregion

		/// <summary>
		/// Guards the one-time registration of UnloadStaticContent with a content manager; the lazy
		/// animation getters and LoadStaticContent all use it.
		/// </summary>
		private static object mLockObject = new object();
		/// <summary>
		/// Set once the unload callback is registered so it is not added twice; UnloadStaticContent
		/// clears it again.
		/// </summary>
		private static bool mHasRegisteredUnload = false;
		/// <summary>
		/// Lets LoadStaticContent run its loads only once until UnloadStaticContent resets it.
		/// </summary>
		private static bool IsStaticContentLoaded = false;
		#endregion



			/// <summary>
			/// Reads and writes go straight to FighterBase's static name, so setting it here also
			/// changes the value FighterBase reads.
			/// </summary>
			public static string ContentManagerName
			{
				get
				{
					return FighterBase.ContentManagerName;
				}
				set
				{
                    FighterBase.ContentManagerName = value;
				}
			}






			#region This region appears in the static constructor of Entities

			#endregion

		#region Fields

		/// <summary>
		/// Per-instance clone of the scene's "MyArt" sprite; its AlphaRate and Alpha also act as
		/// the minion's dead and gone flags.
		/// </summary>
		FlatRedBall.Sprite Art;

		#region This region appears in the constructor

		#endregion








        #region Ints
        //This region is for arrays of these type
        #region int array
        #endregion tba
        #region int certain



        #endregion Index
        #region int private

              public int Index { get; set; }

        #endregion


        #endregion tba

        #region Floats
        //This region is for arrays of these type
        #region Float array



        #endregion tba
        #region Float certain

        #endregion tba
        #region Float private


        #endregion tba
        #endregion tba
        #region Boolean
        //This region is for arrays of these type
        #region Boolean array


        #endregion tba
        #region Boolean certain


        #endregion tba
        #region Boolean private

              public bool Used { get; set; }

        #endregion tba


        #endregion tba
        #region Other
        //This region is for arrays of these type
        #region Other array
        #endregion tba

        #region Other certain
        #endregion tba

        #region Other private

        #endregion tba

        #endregion tba





        #endregion



        #region Static Animations

        
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_AttackBot
        {
            // Loads the list on first access and caches it until UnloadStaticContent nulls the
            // field. The next access then loads it again.
            get
            {
                if (mA_AttackBot == null)
                {
                    mA_AttackBot = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_attackbot.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        // The constructor and LoadStaticContent both set ContentManagerName to the
                        // global manager, so with those values this registration branch is
                        // skipped.
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_AttackBot;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_AttackBot;
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_FireWisp
        {
            get
            {
                if (mA_FireWisp == null)
                {
                    mA_FireWisp = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_firewisp.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_FireWisp;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_FireWisp;
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_Golem
        {
            get
            {
                if (mA_Golem == null)
                {
                    mA_Golem = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_golem.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_Golem;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_Golem;
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_Dragon
        {
            get
            {
                if (mA_Dragon == null)
                {
                    mA_Dragon = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_dragon.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_Dragon;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_Dragon;
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_Spirit
        {
            get
            {
                if (mA_Spirit == null)
                {
                    mA_Spirit = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_spirit.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_Spirit;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_Spirit;
        public static FlatRedBall.Graphics.Animation.AnimationChainList A_Wolf
        {
            get
            {
                if (mA_Wolf == null)
                {
                    mA_Wolf = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_wolf.achx", ContentManagerName);
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }
                return mA_Wolf;
            }
        }
        private static FlatRedBall.Graphics.Animation.AnimationChainList mA_Wolf;
        #endregion

		#region Constructor
        /// <summary>
        /// Per-instance copy of the global speed with the sign flipped; SetBoost and
        /// SetSummonBoosts scale it in place, so the sign is kept, e.g. -2 with a 0.5 boost becomes
        /// -3.
        /// </summary>
        float movementSpeed = -GlobalData.movementSpeed;

        /// <summary>
        /// Horizontal bound in world units; the roaming logic in CustomActivity aims at plus or
        /// minus this value and turns when it is crossed.
        /// </summary>
        float maxX = 375;
		public Minion(string contentManagerName):
			this(contentManagerName, true)
		{

		}

		/// <summary>
		/// After the base constructor runs, the name is set back to the global content manager, so
		/// the argument passed in does not decide where static content lives.
		/// </summary>
		public Minion(string contentManagerName, bool addToManagers) : base(contentManagerName, addToManagers)
		{
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		}




		#region Every Object Starts Here


        /// <summary>
        /// Static content must be loaded before the clone, since SceneFile is null until
        /// LoadStaticContent runs. Cloning gives each minion its own sprite, so changing one
        /// minion's animation or alpha leaves the others alone.
        /// </summary>
        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            Art = SceneFile.Sprites.FindByName("MyArt").Clone();
            base.InitializeEntity(addToManagers);
        }
		#region AddToManagers

		/// <summary>
		/// CustomInitialize runs after the base adds the entity. The build time it records is the
		/// point from which the lifetime is counted.
		/// </summary>
		public override void AddToManagers (Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers (layerToAddTo);
            CustomInitialize();
		}

		#endregion

		#region Activity

		/// <summary>
		/// Manually performs all default activity for this object. This is normally called from the ScreenClass's activity, but can be called manually
		/// if finer control is needed.
		/// </summary>
		public override void Activity ()
		{
			base.Activity ();
			CustomActivity();
		}

		#endregion

		#region Destroy


		public override void Destroy ()
		{
			// The base is destroyed first. The cloned sprite is then detached and removed
			// separately, since it was added to the sprite manager on its own in
			// AddToManagersBottomUp.
			base.Destroy ();

            if (Art != null)
            {
                Art.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(Art);
            }


            CustomDestroy();
		}

		#endregion

		#region PostInitialize

		public override void PostInitialize ()
		{
            base.PostInitialize();
            // Attaches only a sprite with no parent, so a repeated call does not re-attach it.
            // CopyAbsoluteToRelative turns the sprite's current world position into its offset
            // from the minion.
            if (Art != null && Art.Parent == null)
            {
                Art.CopyAbsoluteToRelative();
                Art.AttachTo(this, false);
            }
		}

		#endregion

		#region AddToManagersBottomUp

		public override void AddToManagersBottomUp (Layer layerToAddTo)
		{
			// We want the Sprites to always be a step in front of this entity, so
			// we first add ourselves to the Layer, then add the Sprites to the same Layer.
			// If we didn't do this, the Entity may be drawn on top of the Sprites, which would be OK
			// in some contexts but probably not what you are trying to achieve
			base.AddToManagersBottomUp(layerToAddTo);

            //This little muym-bo is making sure that the child textures don't
            //Have to be in absolute coordinates to be put in the correct spot, which saves
            //MUCH headache
            float oldRotX = RotationX;
            float oldRotY = RotationY;
            float oldRotZ = RotationZ;
            float oldX = X;
            float oldY = Y;
            float oldZ = Z;
            X = 0f;
            Y = 0f;
            Z = 0f;
            RotationX = 0f;
            RotationY = 0f;
            RotationZ = 0f;

            // Adding the sprite while the entity sits at the origin with no rotation makes the
            // sprite's current position line up with its offset. Position and rotation must be put
            // back only after this call.
            SpriteManager.AddToLayer(Art, layerToAddTo);


            X = oldX;
            Y = oldY;
            Z = oldZ;
            RotationX = oldRotX;
            RotationY = oldRotY;
            RotationZ = oldRotZ;
		}


		#endregion

		#region ConvertToManuallyUpdated


		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			// Dependencies are brought up to date first, so the attached sprite's world position
			// matches the parent before both stop being updated automatically.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(Art);
		}

		#endregion

		#region LoadStaticContent


		/// <summary>
		/// Loads the scene template, five animation lists and the turret texture into the global
		/// content manager. The lazily loaded lists are left to their own getters.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
            // Just to be safe we're going to hard code this contentManagerName to the Global content manager.
            // This is just because the way it was coded originally it was very crash prone, and if the user
            // passes in an invalid contentManagerName this could cause a crash.
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

			// The flag is set before loading, so a second call returns at once even if a load
			// below fails.
			if (IsStaticContentLoaded == false)
			{
			    IsStaticContentLoaded = true;

			    lock (mLockObject)
			    {
			        // ContentManagerName was just set to the global manager, so this condition is
			        // false here and no unload callback is registered.
			        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			        {
			            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MinionStaticUnload", UnloadStaticContent);
			            mHasRegisteredUnload = true;
			        }
			    }
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/minion/scenefile.scnx", ContentManagerName);
                A_ShadowClone = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_shadowclone.achx", ContentManagerName);
                A_Vampire = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_vampire.achx", ContentManagerName);
                A_Mummy = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_mummy.achx", ContentManagerName);
                A_Skeleton = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_skeleton.achx", ContentManagerName);
                A_Angel = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/minion/artwork/a_angel.achx", ContentManagerName);

                Turret = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/minion/artwork/turret.png", ContentManagerName);

                // The hook receives the overwritten global name, not the caller's argument.
                CustomLoadStaticContent(contentManagerName);
			}
		}
		#endregion

		#region UnloadStaticContent

		/// <summary>
		/// Clears both flags so the next LoadStaticContent or lazy getter loads everything again
		/// and can register the callback again. Instances that already hold cloned sprites keep
		/// them.
		/// </summary>
		public static void UnloadStaticContent()
		{
			IsStaticContentLoaded = false;
		    mHasRegisteredUnload = false;
			if (SceneFile != null)
			{
				// The scene is removed from the managers, and the flag passed is true only when
				// the manager name is not "Global".
				SceneFile.RemoveFromManagers(ContentManagerName != "Global");
				SceneFile = null;
			}
			if (A_ShadowClone != null)
			{
				A_ShadowClone = null;
			}
			if (A_Vampire != null)
			{
				A_Vampire = null;
			}
			if (A_Mummy != null)
			{
				A_Mummy = null;
			}
			if (A_Skeleton != null)
			{
				A_Skeleton = null;
			}
			if (A_Angel != null)
			{
				A_Angel = null;
			}
			if (Turret != null)
			{
				Turret = null;
			}
			if (mA_AttackBot != null)
			{
				mA_AttackBot = null;
			}
			if (mA_FireWisp != null)
			{
				mA_FireWisp = null;
			}
			if (mA_Golem != null)
			{
				mA_Golem = null;
			}
			if (mA_Dragon != null)
			{
				mA_Dragon = null;
			}
			if (mA_Spirit != null)
			{
				mA_Spirit = null;
			}
			if (mA_Wolf != null)
			{
				mA_Wolf = null;
			}
		}
		#endregion

		#region GetMember/GetListContaining

		/// <summary>
		/// Maps a member name to the shared asset. Unknown names return null. Asking for one of the
		/// six lazy lists loads it if needed, while the other names return whatever
		/// LoadStaticContent left, possibly null.
		/// </summary>
		public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "A_ShadowClone":
					return A_ShadowClone;
				case  "A_Vampire":
					return A_Vampire;
				case  "A_Mummy":
					return A_Mummy;
				case  "A_Skeleton":
					return A_Skeleton;
				case  "A_Angel":
					return A_Angel;
				case  "Turret":
					return Turret;
				case  "A_AttackBot":
					return A_AttackBot;
				case  "A_FireWisp":
					return A_FireWisp;
				case  "A_Golem":
					return A_Golem;
				case  "A_Dragon":
					return A_Dragon;
				case  "A_Spirit":
					return A_Spirit;
				case  "A_Wolf":
					return A_Wolf;
			}
			return null;
		}
		private object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "A_ShadowClone":
					return A_ShadowClone;
				case  "A_Vampire":
					return A_Vampire;
				case  "A_Mummy":
					return A_Mummy;
				case  "A_Skeleton":
					return A_Skeleton;
				case  "A_Angel":
					return A_Angel;
				case  "Turret":
					return Turret;
				case  "A_AttackBot":
					return A_AttackBot;
				case  "A_FireWisp":
					return A_FireWisp;
				case  "A_Golem":
					return A_Golem;
				case  "A_Dragon":
					return A_Dragon;
				case  "A_Spirit":
					return A_Spirit;
				case  "A_Wolf":
					return A_Wolf;
			}
			return null;
		}
		#endregion

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Art);
        }
		#endregion
		#endregion

        /// <summary>
        /// AlphaRate is non-zero only after CustomActivity starts the fade, so Dead turns true as
        /// soon as the lifetime runs out. Later lifetime extensions do not turn it back, since
        /// nothing here resets AlphaRate.
        /// </summary>
        public bool Dead
        {
            get { return Art.AlphaRate != 0; }
        }

        /// <summary>
        /// True once the fade has brought alpha to zero; at a rate of -0.5 per second a sprite
        /// starting at alpha 1 takes two seconds.
        /// </summary>
        public bool Gone
        {
            get { return Art.Alpha == 0; }
        }


        public int MinionID
        {
            get { return mMinionID; }
        }

        /// <summary>
        /// Counted in pause-adjusted screen time; e.g. a lifetime of 6 built at time 10 gives 3 at
        /// time 13, and the result goes negative once the lifetime has passed.
        /// </summary>
        public double TimeLeft
        {
            get { return mLiveTime - (ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mBuildTime); }
        }
        #region w/e
        private void CustomInitialize()
		{
            myType = FighterType.Minion;
            // Uses the first entry of the shared collision setting; SetCollisionRectangle later
            // hides the shape again when Create runs.
            Collision.Visible = GlobalContent.Collision[0].Minion;
            // Starts the lifetime clock at the moment the minion is added to the managers, not
            // when Create is called.
            mBuildTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
		}
        #endregion




        /// <summary>
        /// Runs every frame. It first checks the lifetime, then steers by minion ID: ID 82 only
        /// drifts vertically, ID 47 roams a box at triple speed, and every other ID crosses back
        /// and forth between plus and minus maxX.
        /// </summary>
        private void CustomActivity()
        {
            // With a lifetime of 0, as set for ID 26 and left by unmatched IDs, this is true on
            // the first frame, so the fade starts immediately.
            if (ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mBuildTime >= mLiveTime)
            {
                Art.AlphaRate = -0.5f;
            }

            if ((mMinionID != 47 && mMinionID != 82))
            {
                    // A zero XVelocity means the minion has not been aimed yet, so it heads for
                    // the far horizontal bound from its side of the center line.
                    if(XVelocity == 0)
                    {
                        float xNum = maxX - X;
                        if(X > 0)
                        {
                            xNum = -maxX - X;
                        }
                        // Random.Next excludes its upper bound, so the target Y lies between -170
                        // and -1.
                        float yNum = GlobalData.rand.Next(-170, 0) - Y;
                        // Dividing by the sum of absolute distances makes the absolute values of
                        // xPer and yPer add up to 1. E.g. from X 100, Y -50 to target (-375,
                        // -120): xNum -475, yNum -70, so xPer is about -0.87 and yPer about -0.13.
                        float xPer = xNum / (Math.Abs(xNum) + Math.Abs(yNum));
                        float yPer = yNum / (Math.Abs(xNum) + Math.Abs(yNum));
                        YVelocity = movementSpeed * yPer;
                        XVelocity = movementSpeed * xPer;
                    }
                    else if(X >= maxX)
                    {
                        // Once past the right bound, the minion is re-aimed at the left bound with
                        // a new random height; the left-bound branch below mirrors this.
                        float xNum = -maxX - X;
                        float yNum = GlobalData.rand.Next(-170, 0) - Y;
                        float xPer = xNum / (Math.Abs(xNum) + Math.Abs(yNum));
                        float yPer = yNum / (Math.Abs(xNum) + Math.Abs(yNum));
              
                        YVelocity = movementSpeed * yPer;
                        XVelocity = movementSpeed * xPer;
                    }
                    else if(X <= -maxX)
                    {
                        float xNum = maxX - X;
                        float yNum = GlobalData.rand.Next(-170, 0) - Y;
                        float xPer = xNum / (Math.Abs(xNum) + Math.Abs(yNum));
                        float yPer = yNum / (Math.Abs(xNum) + Math.Abs(yNum));

                        YVelocity = movementSpeed * yPer;
                        XVelocity = movementSpeed * xPer;
                    }
            }
            else if(mMinionID == 82)
            {
                // Sets only Y velocity, every frame, to the unflipped global speed; X velocity is
                // left as it was.
                YVelocity = GlobalData.movementSpeed;
            }
            else if(mMinionID == 47)
            {
                // Re-aims when the minion has stopped or has left the box from -375 to 375 in X
                // and -200 to 250 in Y, so it keeps wandering inside that area.
                if (XVelocity == 0 || X >= maxX || X <= -maxX || Y >= 250 || Y <= -200)
                {

                    // Targets X from -300 to 299 and Y from -170 to -71, both inside the box that
                    // triggers re-aiming.
                    float xNum = GlobalData.rand.Next(-300, 300) - X;
                    float yNum = GlobalData.rand.Next(-170, -70) - Y;
                    float xPer = xNum / (Math.Abs(xNum) + Math.Abs(yNum));
                    float yPer = yNum / (Math.Abs(xNum) + Math.Abs(yNum));
                    // Triple the base speed, split by the same normalized direction as the other
                    // branches.
                    YVelocity = movementSpeed  *yPer* 3;
                    XVelocity = movementSpeed * xPer * 3;
                }
            }

        }

        private void CustomDestroy()
        {
            #region tba



            #endregion
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
            
        }




        /// <summary>
        /// Shared list of ability IDs that a minion created with ID 26 may receive through
        /// AddAbility. It is filled once, by the first Create of any minion.
        /// </summary>
        static List<int> ShadowCloneMoves = new List<int>();
        private void CreateShadowAbilities()
        {
            // Filling only when empty keeps repeated Create calls from adding duplicate entries.
            if(ShadowCloneMoves.Count == 0)
            {
                ShadowCloneMoves.Add(0);
                ShadowCloneMoves.Add(1);
                ShadowCloneMoves.Add(6);
                ShadowCloneMoves.Add(8);
                ShadowCloneMoves.Add(9);
                ShadowCloneMoves.Add(13);
                ShadowCloneMoves.Add(14);
                ShadowCloneMoves.Add(15);
                ShadowCloneMoves.Add(16);
                ShadowCloneMoves.Add(17);
                ShadowCloneMoves.Add(18);
                ShadowCloneMoves.Add(20);
                ShadowCloneMoves.Add(24);
                ShadowCloneMoves.Add(25);
                ShadowCloneMoves.Add(27);
                ShadowCloneMoves.Add(32);
                ShadowCloneMoves.Add(35);
                ShadowCloneMoves.Add(36);
                ShadowCloneMoves.Add(38);
                ShadowCloneMoves.Add(40);
                ShadowCloneMoves.Add(44);
                ShadowCloneMoves.Add(54);
                ShadowCloneMoves.Add(56);
                ShadowCloneMoves.Add(61);
                ShadowCloneMoves.Add(63); //felgrind
                ShadowCloneMoves.Add(64); //spirit reaver
                ShadowCloneMoves.Add(69); //stone golem
                ShadowCloneMoves.Add(70); //succuba
                ShadowCloneMoves.Add(71); //curse
                ShadowCloneMoves.Add(72); //faelgrind skeleton
                ShadowCloneMoves.Add(75); //mummify
                ShadowCloneMoves.Add(77); //mutate zombie
                ShadowCloneMoves.Add(79); //life drain
                ShadowCloneMoves.Add(81); //automaton
                ShadowCloneMoves.Add(82); //chicory turret
                ShadowCloneMoves.Add(88); //attack drone
                ShadowCloneMoves.Add(89); //tactical drone
                ShadowCloneMoves.Add(90); //shadow priest
                ShadowCloneMoves.Add(91); //summon angel
                ShadowCloneMoves.Add(99); //sinister force
                ShadowCloneMoves.Add(100);
                ShadowCloneMoves.Add(101); //chaos spirit
                ShadowCloneMoves.Add(104);
                ShadowCloneMoves.Add(106);
                ShadowCloneMoves.Add(107);
            }
        }
        /// <summary>
        /// Order matters here. The ID and skill are stored before the switch because AddAbility
        /// filters on the ID and builds abilities with the skill, and SetArt must run before
        /// SetCollisionRectangle because the collision size is read from the art's texture.
        /// </summary>
        public void Create(int abilityID, int abilityScore, float FireBoostIn, float HolyBoostIn, float PhysicalBoostIn, float EarthBoostIn)
        {
            CreateShadowAbilities();
            mMinionID = abilityID;
            FireBoost = FireBoostIn;
            HolyBoost = HolyBoostIn;
            EarthBoost = EarthBoostIn;
            PhysicalBoost = PhysicalBoostIn;
            skill = abilityScore;

            // Each case picks art, a collision scale and a lifetime in seconds, and most add one
            // ability, plus a second when the ability score is 15 or more.
            switch (abilityID)
            {
                #region ShadowClone
                case (26): //Shadow Clone
                    {
                        SetArt("A_ShadowClone");
                        SetCollisionSquare(0.8f);
                        // A lifetime of 0 makes the fade begin on the first frame unless time is
                        // added through LengthenLife or AddTime before then.
                        mLiveTime = 0;
                        break;
                    }
                #endregion
                #region Fire Wisp
                case (45): //Fire Wisp
                    {
                        SetArt("A_FireWisp");
                        AddAbility(9, .8);
                        SetCollisionSquare(0.8f);
                        mLiveTime = 6;
                        break;
                    }
                #endregion
                #region Wolf
                case (47): //Summon Wolf
                    {
                        SetArt("A_Wolf");
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 9;
                        // Only this case sets the minion's own attack multiplier, e.g. a score of
                        // 3 gives 31. For other IDs it stays 0, and the multiplying boosts keep it
                        // 0.
                        AttackMultiplier = 10 + 7 * abilityScore;
                        break;
                    }

                #endregion
                #region Stone Golem
                case (51): //Summon Stone Golem
                    {
                        SetArt("A_Golem");
                        AddAbility(63, .8);
                        if (abilityScore >= 15)
                        {
                            AddAbility(69, .75);
                        }
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 6;
                        break;
                    }
                #endregion
                #region Angel
                case (52): //Summon Angel
                    {
                        SetArt("A_Angel");
                        AddAbility(90, .8);
                        if (abilityScore >= 15)
                        {
                            AddAbility(93, .5);
                        }
                        SetCollisionRectangle(0.8f, 0.7f);
                        mLiveTime = 8;
                        break;
                    }
                #endregion
                #region Dragon
                case (53): //Summon Dragon
                    {
                        SetArt("A_Dragon");
                        AddAbility(14, .6);
                        if (abilityScore >= 15)
                        {
                            AddAbility(13, .5);
                        }
                        SetCollisionRectangle(0.9f, 0.7f);
                        mLiveTime = 8;
                        break;
                    }
                #endregion
                #region Skeleton
                case (72)://faelgrind skeleton
                    {
                        SetArt("A_Skeleton");
                        AddAbility(114, .85);
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 5;
                        break;
                    }
                #endregion
                #region Mummy
                case (75): //Mummify                   
                    {
                        SetArt("A_Mummy");
                        AddAbility(73, 1);
                        if (abilityScore >= 15)
                        {
                            AddAbility(115, .8);
                        }
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 6;
                        break;
                    }
                #endregion
                #region Vampire
                case (79): //Vampire
                    {
                        SetArt("A_Vampire");
                        AddAbility(115, .9);
                        if (abilityScore >= 15)
                        {
                            AddAbility(116, .9);
                        }
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 7;
                        break;
                    }
                #endregion
                #region Turret
                case (82): //Chicory Turret
                    {
                        SetArt("Turret");
                        AddAbility(81, 1);
                        if (abilityScore >= 15)
                        {
                            AddAbility(89, 1);
                        }
                        SetCollisionRectangle(0.3f, 0.7f);
                        // A long lifetime in seconds, so in practice the fade does not start.
                        mLiveTime = 1000;//never ending
                        break;
                    }
                #endregion
                #region AttackBot
                case (87): //Attack Drone
                    {
                        SetArt("A_AttackBot");
                        AddAbility(81, .9);
                        if (abilityScore >= 15)
                        {
                            AddAbility(88, .9);
                        }
                        SetCollisionRectangle(0.7f, 0.7f);
                        mLiveTime = 4;
                        break;
                    }
                #endregion
                #region Spirit
                case(101) :
                    {
                        SetArt("A_Spirit");
                        AddAbility(99, .9);
                        if (abilityScore >= 15)
                        {
                            AddAbility(107, .8);
                        }
                        SetCollisionRectangle(0.3f, 0.7f);
                        mLiveTime = 7;
                        break;
                    }
                #endregion
                // Unmatched IDs get no art change, no abilities and keep the default lifetime of
                // 0, so they start fading at once.
                default:
                    {
                        break;
                    }
            }
        }
        //this determines the % of the bonus the minions are given
        //if they end up becoming something like the enemies w/ boss base, this
        //shouldn have to change much
        public int AttackDamage()
        {
            // Truncates toward zero, e.g. a multiplier of 31 with a PhysicalBoost of 1.5 gives
            // 46.5, returned as 46.
            return (int) (AttackMultiplier * PhysicalBoost);
        }
        /// <summary>
        /// Replaces each ability's attack multiplier with the boost rather than adding to it, and
        /// shortens cooldowns, e.g. 100 with a boost of 0.25 becomes 80. Movement speed and
        /// lifetime grow by the same fraction, so a 6 second life becomes 7.5.
        /// </summary>
        public void SetBoost(float boostIn) //this will be for skill-up
        {
            foreach (Ability a in myAbilities)
            {
                a.AttackMultiplier = boostIn;
                a.cooldownMax = (int)(a.cooldownMax / (1 + boostIn));
            }
            AttackMultiplier *= 1 + boostIn;
            movementSpeed += movementSpeed * boostIn;
            mLiveTime += mLiveTime * boostIn;
        }

        /// <summary>
        /// Every ability a minion holds reports the same score, the skill given to Create. IDs it
        /// does not hold give 0.
        /// </summary>
        public override int GetAbilityScore(int abilityID)
        {
            foreach (Ability a in myAbilities)
            {
                if (a.abilityID == abilityID)
                {
                    return skill;
                }
            }

            return 0;
        }

        /// <summary>
        /// Unlike SetBoost, the battle value is added to each ability's multiplier. Speed shortens
        /// cooldowns and raises movement speed, survival stretches the lifetime (8 with 0.25
        /// becomes 10), and the minion's own multiplier is scaled by 1 plus battle.
        /// </summary>
        public void SetSummonBoosts(float battle, float speed, float survival) 
        {
            foreach (Ability a in myAbilities)
            {
                a.AttackMultiplier += battle;
                a.cooldownMax = (int)(a.cooldownMax / (1 + speed));
            }
            movementSpeed += movementSpeed * speed; //speed of movement
            mLiveTime += mLiveTime * survival;
            AttackMultiplier *=  1 + battle;
        }

        /// <summary>
        /// Proportional extension, e.g. 6 seconds with 0.5 becomes 9, as opposed to the fixed
        /// seconds added by LengthenLife and AddTime.
        /// </summary>
        public void SetMechanicsBoost(float timeBoost)
        {
            mLiveTime += mLiveTime * timeBoost;
        }

        public void LengthenLife(float timeExtra)
        {
            mLiveTime += timeExtra;
        }

        /// <summary>
        /// Zero lifetime makes the next CustomActivity start the fade, since elapsed time is never
        /// negative.
        /// </summary>
        public void Banish()
        {
            mLiveTime = 0;
        }

        /// <summary>
        /// A blind or fading minion cannot act. Otherwise it is enough that any one ability has a
        /// current cooldown that has reached its maximum.
        /// </summary>
        public bool CanUseAbility()
        {
            if (IsBlind() || Dead) {return false;}
            foreach (Ability a in myAbilities)
            {
                if (a.cooldownCurr >= a.cooldownMax)
                {
                    return true;
                }
            }

            return false;
        }

        public void AddTime(double timeBoost)
        {
            mLiveTime += timeBoost;
        }

        /// <summary>
        /// Minion-level damage multiplier read by AttackDamage and scaled by the boost methods.
        /// </summary>
        private float AttackMultiplier;
        int mMinionID;
        int skill;
        /// <summary>
        /// Pause-adjusted screen time recorded in CustomInitialize; the lifetime is counted from
        /// it.
        /// </summary>
        double mBuildTime;
        /// <summary>
        /// Lifetime in seconds measured from mBuildTime; raising it before the fade starts delays
        /// the fade.
        /// </summary>
        double mLiveTime;
        #region Attacks
        #region AddAbility
        /// <summary>
        /// The multiplier divides the cooldown, so values below 1 lengthen it, e.g. 100 with 0.8
        /// becomes 125, and 1 leaves it unchanged. Because skill and mMinionID are read here,
        /// Create must set them before adding abilities.
        /// </summary>
        public void AddAbility(int abilityID, double cooldownMult)
        {
            // For ID 26, any ability not in ShadowCloneMoves is silently dropped.
            if (mMinionID == 26 && !ShadowCloneMoves.Contains(abilityID))
            {
                return;
            }
            Ability a = GetAbility(abilityID, skill);
            a.cooldownMax = (int) (a.cooldownMax / cooldownMult);
            myAbilities.Add(a);
        }
        #endregion AddAbility

        /// <summary>
        /// Returns the first ready ability in the order added and resets its cooldown. It does not
        /// check blindness or Dead, which CanUseAbility covers. Returns null when none is ready.
        /// </summary>
        public Ability GetUsableAbility()
        {
            for (int i = 0; i < myAbilities.Count; i++)
            {
                if (myAbilities[i].cooldownCurr >= myAbilities[i].cooldownMax)
                {
                    myAbilities[i].cooldownCurr = 0;
                    // TimeManager time is in seconds, so the use time is stored in milliseconds.
                    myAbilities[i].timeOfLastUse = TimeManager.CurrentTime * 1000;
                    return myAbilities[i];
                }
            }

            return null;
        }

        #endregion Attacks
        /// <summary>
        /// Names starting with "A_" are treated as animation lists and play their first chain. Any
        /// other name is loaded as a still texture, so the name must match a GetStaticMember case
        /// of the right type.
        /// </summary>
        private void SetArt(string artName)
        {
            Art.ColorOperation = FlatRedBall.Graphics.ColorOperation.Modulate;
            Art.Visible = true;
            if (artName.StartsWith("A_"))
            {
                Art.Animate = true;

                AnimationChainList a = (AnimationChainList)GetStaticMember(artName);
                Art.SetAnimationChain(a[0]);
            }
            else
            {
                Art.Texture = (Microsoft.Xna.Framework.Graphics.Texture2D)GetStaticMember(artName);
            }

            // Sets how big the sprite is drawn relative to the texture's pixel size;
            // SetCollisionRectangle uses the same value, so the collision box stays proportional
            // to the art.
            Art.PixelSize = .5f;
        }

        private void SetCollisionSquare(float scaleIn)
        {
            SetCollisionRectangle(scaleIn, scaleIn);
        }

        /// <summary>
        /// Scales the box from the current texture size, e.g. a 64 pixel wide texture at pixel size
        /// 0.5 and scale 0.8 gives ScaleX 25.6. Art.Texture must already be set by SetArt.
        /// </summary>
        private void SetCollisionRectangle(float scaleXIn, float scaleYIn)
        {
            Collision.ScaleX = Art.PixelSize * Art.Texture.Width * scaleXIn;
            Collision.ScaleY = Art.PixelSize * Art.Texture.Height * scaleYIn;
            // Hides the collision shape regardless of the visibility CustomInitialize gave it.
            Collision.Visible = false;
        }

	}
}
