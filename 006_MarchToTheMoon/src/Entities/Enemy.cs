/*
 * Defines an enemy fighter that shares animation and scene content loaded once per class, gets its
 * stats, movement rule and abilities from one row of GlobalContent.EnemyData, and moves itself
 * every frame. LoadStaticContent must run before an instance can clone its sprite, and it does so
 * from InitializeEntity. Create then copies the chosen row into the instance. Each frame, Activity
 * runs CustomActivity, which handles the damage flash, the stop and dash states and the per-rule
 * movement. A caller that sees ReadyToMove return true calls StartMove to begin a new dash for the
 * Hunt, DashAbout, InsaneDash and TinyUFO rules. TakeDamage, CanUseAbility and GetUsableAbility
 * connect the enemy to combat.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using FlatRedBall.Performance.Measurement;
namespace MarchToTheMoon.Entities
{
	public class Enemy : FighterBase, IDestroyable
	{
		// This is made static so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			// Reads and writes FighterBase's static name, so the enemy and its base class always
			// share one content manager name.
			get
			{
				return FighterBase.ContentManagerName;
			}
			set
			{
				FighterBase.ContentManagerName = value;
			}
		}

		#region Static Fields

		/// <summary>
		/// The loaded scene that holds the "UntexturedSprite" template, which each instance clones
		/// as its Art.
		/// </summary>
		private static FlatRedBall.Scene SceneFile;
		private static AnimationChainList Rat;
		private static AnimationChainList FastRat;
		private static AnimationChainList SpitRat;
		private static AnimationChainList Bat;
		private static AnimationChainList Gator;
		private static AnimationChainList ROUS;
		private static AnimationChainList SnakeWizard;
		private static AnimationChainList PlasmaRat;
		/// <summary>
		/// Each chain list below is copied from GlobalContent, and Create looks one up by the name
		/// given in EnemyData.AnimationName.
		/// </summary>
		public static AnimationChainList RatMaker;
		private static AnimationChainList Goblin;
		private static AnimationChainList HulkGoblin;
		private static AnimationChainList FireGob;
		private static AnimationChainList SwordGob;
		private static AnimationChainList NegaGoblin;
		/// <summary>
		/// This instance's own sprite, cloned from SceneFile and attached to the entity in
		/// PostInitialize.
		/// </summary>
		private FlatRedBall.Sprite mArt;
		
		#endregion

		#region Fields

		/// <summary>
		/// Set from EnemyData in Create, along with attack, XP, EndSFX, skill and the movement
		/// values below.
		/// </summary>
		public bool isBoss;
		public int attack;
		public string EndSFX;
		int skill;
		/// <summary>
		/// The time of the last non-status hit, used by CustomActivity to time the red and black
		/// flash.
		/// </summary>
		double colorFlashStarted;
		public int XP;
		/// <summary>
		/// The pause-adjusted time at which StartMove last began a move, compared against
		/// timeBetweenMoves in ReadyToMove.
		/// </summary>
		double movementTimer;
		double timeBetweenMoves;
		/// <summary>
		/// Set to true only by the UFO and PlasmaRat branches of CustomActivity once the enemy has
		/// dropped below Y 170, and no code in this class sets it back to false, so ReadyToMove
		/// stays false for those enemies after that.
		/// </summary>
		bool moving;
		public int enemyID;
		
                public FlatRedBall.Sprite Art
		{
			get { return mArt;}
		}
		
		#endregion
		

		#region Properties

		public int Index {get;set;}
		
		public bool Used {get;set;}
		#endregion

		#region Events

		// None defined in Glue
		
		#endregion

		public Enemy(string contentManagerName) :
			this(contentManagerName, true)
		{
			
		}
        /// <summary>
        /// Selects the branch in CustomActivity and StartMove, and a value that neither switch
        /// names falls to the default steady drift.
        /// </summary>
        string movementRules = "";
        float movementSpeed = 1;

		public Enemy(string contentManagerName, bool addToManagers) :
			base(contentManagerName, addToManagers)
		{
			// After the base constructor has run, the shared name is set to the global content
			// manager, which LoadStaticContent also does.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;

		}
		
		protected override void InitializeEntity(bool addToManagers)
		{
			// The static content has to be loaded before the clone, since SceneFile is only
			// assigned inside LoadStaticContent.
			LoadStaticContent(ContentManagerName);
            mArt = SceneFile.Sprites.FindByName("UntexturedSprite").Clone();
            
			// The base initialization comes after mArt exists, so base steps that call overridden
			// methods such as PostInitialize can already reach the sprite.
			base.InitializeEntity(addToManagers);
						
			
		    
			
			

		}

		public override void AddToManagers (Layer layerToAddTo)
		{
            // The layer is stored before the base call so that anything the base adds can go on
            // the same layer.
            LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers(layerToAddTo);
            
            
			// CustomInitialize runs last, after the base has added the entity to the managers, so
			// its color and collision settings are the final ones.
			CustomInitialize();
		}


        public override void Activity()
        {
			
			base.Activity();

			CustomActivity();
        }

		public override void Destroy()
		{
			// The base is destroyed first, and then the Art sprite, which this class owns, is
			// detached and removed from the SpriteManager itself.
			base.Destroy();

            if (Art != null)
            {
                Art.Detach();
                SpriteManager.RemoveSprite(Art);
            }
            
			CustomDestroy();

			
		}

		public override void PostInitialize()
		{
			base.PostInitialize();
            // Attaching only when the sprite has no parent stops a second call from attaching it
            // again, and CopyAbsoluteToRelative first turns the sprite's current world position
            // into its offset from the entity.
            if (mArt != null && mArt.Parent == null)
            	{
            		mArt.CopyAbsoluteToRelative();
            		mArt.AttachTo(this, false);
            	}

            
		}
		public override void AddToManagersBottomUp (Layer layerToAddTo)
		{
			
			base.AddToManagersBottomUp(layerToAddTo);
			#region Slide All children layer to the top layerToAddTo but preserve their levels
			// The entity's position and rotation are saved and zeroed while mArt moves to the
			// layer, and then put back, so the entity ends where it started.
			float oldRotationX = RotationX;
			float oldRotationY = RotationY;
			float oldRotationZ = RotationZ;
			
			float oldX = X;
			float oldY = Y;
			float oldZ = Z;
			
			
			X = 0;
			Y = 0;
			Z = 0;
			RotationX = 0;
			RotationY = 0;
			RotationZ = 0;
			
			SpriteManager.AddToLayer(mArt, layerToAddTo);
			
			X = oldX;
			Y = oldY;
			Z = oldZ;
			
			
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
			#endregion
		}

		public override void ConvertToManuallyUpdated()
		{
            base.ConvertToManuallyUpdated();
			// Dependencies are brought up to date first so that the entity and its attached Art
			// hold their final positions before both stop being updated automatically.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(Art);
            
		}

		static object mLockObject = new object();
		static bool mHasRegisteredUnload = false;
		static bool IsStaticContentLoaded = false;
		public static void LoadStaticContent(string contentManagerName)
		{
			// Both the argument and the shared name are replaced with the global content manager,
			// so every call loads into that manager whatever name it is passed.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// IsStaticContentLoaded is set before the loading starts, so a second call while
			// loading is under way skips the loading.
			if (IsStaticContentLoaded == false)
			{
				IsStaticContentLoaded = true;
				lock (mLockObject)
				{
					if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("EnemyStaticUnload", UnloadStaticContent);
						mHasRegisteredUnload = true;
					}
				}
				 
                
				#region Load Entities and Files that this Entity depends on and reference them in fields

                // The scene comes from a file and the chain lists are shared references to what
                // GlobalContent already holds.
                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/enemy/scenefile.scnx", ContentManagerName);
				Rat = GlobalContent.Rat;
				FastRat = GlobalContent.FastRat;
				SpitRat = GlobalContent.SpitRat;
				Bat = GlobalContent.Bat;
				Gator = GlobalContent.Gator;
				ROUS = GlobalContent.ROUS;
				SnakeWizard = GlobalContent.SnakeWizard;
				PlasmaRat = GlobalContent.PlasmaRat;
				RatMaker = GlobalContent.RatMaker;
				Goblin = GlobalContent.Goblin;
				HulkGoblin = GlobalContent.HulkGoblin;
				FireGob = GlobalContent.FireGob;
				SwordGob = GlobalContent.SwordGob;
				NegaGoblin = GlobalContent.NegaGoblin;
				#endregion

				CustomLoadStaticContent(contentManagerName);
			}
		}

		public static void UnloadStaticContent()
		{
			// Clearing both flags lets the next LoadStaticContent call load everything again and
			// register the unload method again.
			IsStaticContentLoaded = false;
			mHasRegisteredUnload = false;
            if (SceneFile != null)
            {
                // The argument is true only when the manager name differs from the literal
                // "Global".
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
                SceneFile = null;
            }
            
            if (Rat != null)
            {
                Rat = null;
            }
            if (FastRat != null)
            {
                FastRat = null;
            }
            if (SpitRat != null)
            {
                SpitRat = null;
            }
            if (Bat != null)
            {
                Bat = null;
            }
            if (Gator != null)
            {
                Gator = null;
            }
            if (ROUS != null)
            {
                ROUS = null;
            }
            if (SnakeWizard != null)
            {
                SnakeWizard = null;
            }
            if (PlasmaRat != null)
            {
                PlasmaRat = null;
            }
            if (RatMaker != null)
            {
                RatMaker = null;
            }
            if (Goblin != null)
            {
                Goblin = null;
            }
            if (HulkGoblin != null)
            {
                HulkGoblin = null;
            }
            if (FireGob != null)
            {
                FireGob = null;
            }
            if (SwordGob != null)
            {
                SwordGob = null;
            }
            if (NegaGoblin != null)
            {
                NegaGoblin = null;
            }
		}

		/// <summary>
		/// Maps a field name to its static content. Any name not listed returns null, and so does
		/// "SceneFile" before loading or after an unload.
		/// </summary>
		public static object GetStaticMember(string memberName)
		{
     		switch(memberName)
			{
				
				case "SceneFile":
					return SceneFile;
				case "Rat":
					return Rat;
				case "FastRat":
					return FastRat;
				case "SpitRat":
					return SpitRat;
				case "Bat":
					return Bat;
				case "Gator":
					return Gator;
				case "ROUS":
					return ROUS;
				case "SnakeWizard":
					return SnakeWizard;
				case "PlasmaRat":
					return PlasmaRat;
				case "RatMaker":
					return RatMaker;
				case "Goblin":
					return Goblin;
				case "HulkGoblin":
					return HulkGoblin;
				case "FireGob":
					return FireGob;
				case "SwordGob":
					return SwordGob;
				case "NegaGoblin":
					return NegaGoblin;
			}
			return null;
		}
		/// <summary>
		/// Returns the same values as GetStaticMember, by the same names.
		/// </summary>
		private object GetMember(string memberName)
		{
     		switch(memberName)
			{
				
				case "SceneFile":
					return SceneFile;
				case "Rat":
					return Rat;
				case "FastRat":
					return FastRat;
				case "SpitRat":
					return SpitRat;
				case "Bat":
					return Bat;
				case "Gator":
					return Gator;
				case "ROUS":
					return ROUS;
				case "SnakeWizard":
					return SnakeWizard;
				case "PlasmaRat":
					return PlasmaRat;
				case "RatMaker":
					return RatMaker;
				case "Goblin":
					return Goblin;
				case "HulkGoblin":
					return HulkGoblin;
				case "FireGob":
					return FireGob;
				case "SwordGob":
					return SwordGob;
				case "NegaGoblin":
					return NegaGoblin;
			}
			return null;
		}
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing ();
			// Art is a separate sprite, so it has to be exempted from pausing on its own, in
			// addition to the entity.
			InstructionManager.IgnorePausingFor(Art);
		}


        private void CustomInitialize()
        {
            // This runs from AddToManagers, which comes before Create, so Create's later
            // Collision.Visible = false takes the place of the visibility set here.
            myType = FighterType.Enemy;
            Collision.Visible = GlobalContent.Collision[0].Enemy;
            // Modulate with red at 1 and green and blue at 0 gives the standing red tint, which
            // the flash in CustomActivity restores.
            Art.Red = 1;
            Art.Blue = 0;
            Art.Green = 0;
        }

        private void CustomActivity()
		{
			
			
            // TakeDamage sets ColorTextureAlpha and records the time. The later threshold is
            // tested first because past 0.2 seconds the 0.1 test would also pass. For example, a
            // hit at time 10.0 keeps the current color until 10.1, shows black from 10.1 to 10.2,
            // and returns to the red Modulate tint after 10.2.
            if (Art.ColorOperation == ColorOperation.ColorTextureAlpha && (TimeManager.CurrentTime - colorFlashStarted) > .2f)
            {
                Art.ColorOperation = ColorOperation.Modulate;
                Art.Red = 1;
                Art.Blue = 0;
                Art.Green = 0;
            }
            else if (Art.ColorOperation == ColorOperation.ColorTextureAlpha && (TimeManager.CurrentTime - colorFlashStarted) > .1f)
            {
                Art.Red = 0;
                Art.Blue = 0;
                Art.Green = 0;
            }

            // A stopped enemy calls Stop and skips everything below, dashing and the movement
            // rules included.
            if (IsStopped())
            {
                Stop();
                return;
            }
			// While dashing, the enemy moves only vertically, at three times its normal scaled
			// speed, and the movement rule is skipped.
			if (IsDashing() || IsSuperDashing())
            {
                XVelocity = 0; 
                YVelocity = movementSpeed * GlobalData.movementSpeed * (1 + SpeedMultiplier()) * 3;
				return;
            }
            switch (movementRules)
            {
                #region "4 colors of speeding scooter"
                case "Hunt":
                case "DashAbout":
                case "TinyUFO":
                case "InsaneDash":
                {
                    // These rules bounce off the side limits at ±390 and the top limit at 290, and
                    // they reverse a velocity only while it points outward so the enemy is not
                    // flipped again on the next frame. There is no bottom limit in this branch.
                    if ((X < -390 && XVelocity < 0) || (X > 390 && XVelocity > 0))
                    {
                        XVelocity = -XVelocity;
                    }
                    if (Y > 290 && YVelocity > 0)
                    {
                        YVelocity = -YVelocity;
                    }
					break;
                }
                #endregion

                #region "Get up to speed and disintegrate"
                case "Rocket":
                {
                    XVelocity = 0;
                    XAcceleration = 0;
                    // The vertical acceleration is set again every frame and the horizontal motion
                    // is cancelled, so the enemy speeds up along Y alone.
                    YAcceleration = movementSpeed * GlobalData.movementSpeed * (1 + SpeedMultiplier());
                    break;
                }
                #endregion

                #region "bounce up and down"
                case "RatMaker":
                {
                    // A zero vertical velocity is first replaced with the scaled speed. The two
                    // tests flip the direction only when the product GlobalData.movementSpeed *
                    // movementSpeed * (1 + SpeedMultiplier()) is negative. For example, with a
                    // product of -50, moving down below 150 sets +50 and moving up above 250 sets
                    // -50.
                    if (YVelocity == 0)
                    {
                        YVelocity = GlobalData.movementSpeed * movementSpeed * (1 + SpeedMultiplier());
                    }
                    if (Y < 150 && YVelocity < 0)
                    {
                        YVelocity = -GlobalData.movementSpeed * movementSpeed * (1 + SpeedMultiplier());
                    }
                    else if (Y > 250 && YVelocity > 0)
                    {
                        YVelocity = GlobalData.movementSpeed * movementSpeed * (1 + SpeedMultiplier());
                    }
					else
					{
						break;
					}
                    break;
                }
                #endregion

                #region "move back and forth, track aim in y direction.  Dash berzerkly"
                case "UFO":
                {
                    // The enemy first moves vertically until it is below Y 170, and from then on
                    // it uses the sweeping branch.
                    if (!moving)
                    {
                        if (YVelocity == 0)
                        {
                            YVelocity = GlobalData.movementSpeed * movementSpeed * (1 + SpeedMultiplier());
                        }
                        if (Y < 170)
                        {
                            moving = true;
                        }
                    }
                    else
                    {
                        if (XVelocity == 0)
                        {
                            // The first sweep goes right. The vertical part is the gap to a random
                            // Y from rand.Next(0, 210), divided by that gap's size plus the
                            // distance to Y 300. For example, at Y 100 with a random 50, temp is
                            // -50 / (200 + 50) = -0.2, and YVelocity is movementSpeed * -0.4 * (1
                            // + SpeedMultiplier()).
                            XVelocity = 300 * (1 + SpeedMultiplier());
                            float temp = GlobalData.rand.Next(0,210) - Y;
                            float temp2 = 300 - Y;
                            temp /= (System.Math.Abs(temp2) + System.Math.Abs(temp));
                            YVelocity = movementSpeed * temp * 2 * (1 + SpeedMultiplier());
                        }
                        else if (X >= 300)
                        {
                            // At the right edge the enemy turns left and heads toward a new random
                            // Y, with the gap clamped to ±100, so a gap of 150 gives a vertical
                            // speed of 100 * (1 + SpeedMultiplier()).
                            XVelocity = -300 * (1 + SpeedMultiplier());
                            float temp = GlobalData.rand.Next(0,210) - Y;
                            float temp2 = Y;
                            if (temp > 100)
                            {
                                temp = 100;
                            }
                            else if (temp < -100)
                            {
                                temp = -100;
                            }
                            YVelocity = temp * (1 + SpeedMultiplier());
                        }
                        else if (X <= -300)
                        {
                            // At the left edge the enemy turns right, with the same clamped
                            // vertical aim as at the right edge.
                            float temp = GlobalData.rand.Next(0,210) - Y;
                            float temp2 = Y;
                            if (temp > 100)
                            {
                                temp = 100;
                            }
                            else if (temp < -100)
                            {
                                temp = -100;
                            }
                            YVelocity = temp * (1 + SpeedMultiplier());
                            XVelocity = 300 * (1 + SpeedMultiplier());
                        }
						else
						{
							break;
						}
                    }
                    break;
                }
                #endregion

                #region "plasma rats are spazzes"
                case "PlasmaRat":
                {
                    if (!moving)
                    {
                        // Until it is below Y 170, the vertical velocity is reset every frame to
                        // 1.75 times the global speed, whatever movementSpeed is.
                        YVelocity = GlobalData.movementSpeed * 1.75f * (1 + SpeedMultiplier());
                        if (YVelocity == 0)
                        {
                            YVelocity = GlobalData.movementSpeed * 1.75f * (1 + SpeedMultiplier());
                        }
                        if (Y < 170)
                        {
                            moving = true;
                        }
                    }
                    else
                    {
                        // Once sweeping, vertical motion stops whenever the enemy leaves the band
                        // from 130 to 210 while moving outward, which keeps it inside that band.
                        if (Y <= 130 && YVelocity < 0)
                        {
                            YVelocity = 0;
                        }
                        else if (Y >= 210 && YVelocity > 0)
                        {
                            YVelocity = 0;
                        }
                        if (XVelocity == 0)
                        {
                            // The aim divides the gap to a random Y from rand.Next(130, 210) by
                            // that gap's size plus the distance to the far edge. For example, at X
                            // 0 and Y 170 with a random 190, temp is 20 / (300 + 20) = 0.0625, so
                            // YVelocity is movementSpeed * 12.5 * (1 + SpeedMultiplier()).
                            XVelocity = 200 * movementSpeed * (1 + SpeedMultiplier());
                            float temp = (GlobalData.rand.Next(130, 210) - Y);
                            float temp2 = (300 - X);
                            temp /= (System.Math.Abs(temp2) + System.Math.Abs(temp));
                            YVelocity = movementSpeed * temp * 200 * (1 + SpeedMultiplier());
                        }
                        else if (X >= 300)
                        {
                            // At the right edge the horizontal direction reverses, and the aim is
                            // measured against the left edge at -300.
                            XVelocity = -200 * movementSpeed * (1 + SpeedMultiplier());
                            float temp = (GlobalData.rand.Next(130, 210) - Y);
                            float temp2 = (-300 - X);
                            temp /= (System.Math.Abs(temp2) + System.Math.Abs(temp));
                            YVelocity = movementSpeed * temp * 200 * (1 + SpeedMultiplier());
                        }
                        else if (X <= -300)
                        {
                            // At the left edge the aim is measured against the right edge, and
                            // then the horizontal direction is set to the right.
                            float temp = (GlobalData.rand.Next(130, 210) - Y);
                            float temp2 = (300 - X);
                            temp /= (System.Math.Abs(temp2) + System.Math.Abs(temp));
                            YVelocity = movementSpeed * temp * 200 * (1 + SpeedMultiplier());
                            XVelocity = 200 * movementSpeed * (1 + SpeedMultiplier());
                        }
						else
						{
							break;
						}
                    }
                    break;
                }
                #endregion

                #region "default"
                default:
                {
                    // Enemies with any other rule drift at a steady scaled vertical speed, which
                    // is set again every frame.
                    YVelocity = GlobalData.movementSpeed * movementSpeed * (1 + SpeedMultiplier());
					break;
                }
                #endregion
            }


        }

        private void CustomDestroy()
		{
			
		}

        private static void CustomLoadStaticContent(string contentManagerName)
		{
			
		}
        public int Attack()
        {
            // A super dash uses SuperDashDamage in place of the attack stat. Otherwise the
            // multiplier and the boost are both applied to the base attack and added, and the cast
            // to int drops the fraction. For example, attack 10, multiplier 1.5 and boost 0.2 give
            // 15 + 2 = 17.
            if (IsSuperDashing())
            {
                return (int)(SuperDashDamage() * PhysicalMultiplier());
            }
            return (int)(attack * PhysicalMultiplier() + attack * GetAttackBoost());
        }

        public override int GetAbilityScore(int abilityID)
        {
            // The enemy's one skill value is returned for every ability it owns, and 0 is returned
            // for any ability it lacks.
            foreach (Ability A in myAbilities)
            {
                if (A.abilityID == abilityID)
                {
                    return skill;
                }
            }
            return 0;
        }

        private void AddAbility(int abilityID)
        {
            // An ID of 0 marks an empty ability slot in EnemyData, so no entry is added for it.
            if (abilityID == 0)
            { return; }
            Ability A = new Ability();
            A.abilityID = abilityID;
            A.cooldownMax = GlobalContent.Abilities[A.abilityID].RechargeTime;
            A.cooldownCurr = 0;
            A.MPCost = GlobalContent.Abilities[A.abilityID].MPCost;
            // The numbers grow with skill, so skill must be set before this is called. For
            // example, BaseNo1 5, SkillNo1 2 and skill 3 give number1 = 11.
            A.number1 = GlobalContent.Abilities[A.abilityID].BaseNo1 + (GlobalContent.Abilities[A.abilityID].SkillNo1 * skill);
            A.number2 = GlobalContent.Abilities[A.abilityID].BaseNo2 + (GlobalContent.Abilities[A.abilityID].SkillNo2 * skill);
            A.element = GlobalContent.Abilities[A.abilityID].Element;
            myAbilities.Add(A);
        }

        public void Create(int enemyIndex)
        {
            enemyID = enemyIndex;
            Art.Visible = true;
            Art.Animate = true;
            Art.ColorOperation = ColorOperation.Modulate;
            // The chain list is found by the name stored in EnemyData. A name that GetStaticMember
            // does not know gives null, and indexing chainList[0] then throws.
            AnimationChainList chainList = (AnimationChainList)GetStaticMember(GlobalContent.EnemyData[enemyIndex].AnimationName);
            Art.SetAnimationChain(chainList[0], 0);
            isBoss = GlobalContent.EnemyData[enemyIndex].Boss;
            IsAnimal = GlobalContent.EnemyData[enemyIndex].IsAnimal;
            attack = (int)GlobalContent.EnemyData[enemyIndex].Attack;
            HP = GlobalContent.EnemyData[enemyIndex].HP;
            XP = GlobalContent.EnemyData[enemyIndex].Experience;
            // HPMax is taken from the HP just loaded, so a new enemy starts at full health.
            HPMax = HP;
            movementRules = GlobalContent.EnemyData[enemyIndex].MovementRules;
            movementSpeed = GlobalContent.EnemyData[enemyIndex].MovementSpeed;
            this.Name = GlobalContent.EnemyData[enemyIndex].Name;
            // skill is assigned here, before the AddAbility calls below, because AddAbility and
            // the GetAbility loop both read it.
            skill = GlobalContent.EnemyData[enemyIndex].Skill;
            // The first vertical velocity has no speed multiplier, unlike the velocities that
            // CustomActivity sets.
            YVelocity = GlobalData.movementSpeed * movementSpeed;
            timeBetweenMoves = GlobalContent.EnemyData[enemyIndex].TimeBeforeMove;
            EndSFX = GlobalContent.EnemyData[enemyIndex].EndSFX;
            if (GlobalContent.EnemyData[enemyIndex].StartSFX != null)
            {
                GlobalData.audio.AddSFX(GlobalContent.EnemyData[enemyIndex].StartSFX);
            }
            Collision.ScaleX = GlobalContent.EnemyData[enemyIndex].CollisionX;
            Collision.ScaleY = GlobalContent.EnemyData[enemyIndex].CollisionY;
            Collision.X = GlobalContent.EnemyData[enemyIndex].CollisionXOffset;
            Collision.Y = GlobalContent.EnemyData[enemyIndex].CollisionYOffset;
            // The spawn height sits above 300 by the collision's Y offset, plus its ScaleY, plus
            // 5. For example, an offset of 10 and a ScaleY of 20 give Y = 335.
            Y = 300 + Collision.Y + Collision.ScaleY + 5;
            SetStatusLocation();
            Collision.Visible = false;
            AddAbility(GlobalContent.EnemyData[enemyIndex].Ability1);
            AddAbility(GlobalContent.EnemyData[enemyIndex].Ability2);
            AddAbility(GlobalContent.EnemyData[enemyIndex].Ability3);
            AddAbility(GlobalContent.EnemyData[enemyIndex].Ability4);
            AddAbility(GlobalContent.EnemyData[enemyIndex].Ability5);
			//Initialize abilities now that we have a skill value
			for (int i=0; i < myAbilities.Count; i++)
			{
				// Each entry that AddAbility built is replaced in place by the result of
				// GetAbility for the same ID and the current skill.
				myAbilities[i] = GetAbility(myAbilities[i].abilityID,skill);
			}
        }

        public Ability GetSuddenAbility(int abilityID)
        { return GetAbility(abilityID, skill); }

        public override int TakeDamage(int damageIn, bool statusDamage, int damagerID)
        {
            // While dashing, the enemy takes no damage and 0 is returned. A non-status hit also
            // starts the color flash and records the damager's ID against the pause-adjusted time.
            if (!IsDashing())
            {
                int tempOut = base.TakeDamage(damageIn, statusDamage, damagerID);
                if (!statusDamage)
                {
                    colorFlashStarted = TimeManager.CurrentTime;
                    Art.ColorOperation = ColorOperation.ColorTextureAlpha;
                    dodgedBlasts.Add(damagerID, MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime);
                }
                return tempOut;
            }
            return 0;
        }

        public bool CanUseAbility()
        {
            // A blind enemy can use nothing. Otherwise the result is true as soon as any ability's
            // cooldown has reached its maximum.
            if (IsBlind())
            { return false; }
            foreach(Ability A in myAbilities)
            {
                if (A.cooldownCurr >= A.cooldownMax)
                { return true; }
            }
            return false;
        }
        public Ability GetUsableAbility()
        {
            // Returns the first ready ability in list order, resets its cooldown and stamps its
            // last use in milliseconds. It does not check blindness itself, so callers check
            // CanUseAbility first.
            for (int i = 0; i < myAbilities.Count; i++)
            {
                if (myAbilities[i].cooldownCurr >= myAbilities[i].cooldownMax)
                {
                    myAbilities[i].cooldownCurr = 0;
                    myAbilities[i].timeOfLastUse = FlatRedBall.TimeManager.CurrentTime * 1000;
                    return myAbilities[i];
                }
            }
            return null;
        }
        public bool ReadyToMove()
        {
            // The move delay uses pause-adjusted screen time, so time spent paused does not count
            // toward timeBetweenMoves.
            return (!IsStopped() && movementRules != null &&
                (MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - movementTimer) > timeBetweenMoves && !moving);
        }

        public void StartMove(float playerX, float playerY)
        {
            // Only the four rules below start a move here, and StartMove does nothing for any
            // other rule.
            switch (movementRules)
            {
                case "Hunt":
                    {
                        float distanceX = playerX - X;
                        float distanceY = playerY - Y;
                        // Dividing each gap by the sum of both gap sizes makes the absolute values
                        // of the two ratios add up to 1. For example, gaps of 30 and -10 give
                        // ratios of 0.75 and -0.25.
                        float ratioX = distanceX / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        float ratioY = distanceY / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        XVelocity = movementSpeed * -GlobalData.movementSpeed * ratioX * 2 * (1 + SpeedMultiplier());
                        YVelocity = movementSpeed * -GlobalData.movementSpeed * ratioY * 2 * (1 + SpeedMultiplier());
                        // The acceleration opposes the velocity at one sixth of it per second, so
                        // with no other change the velocity reaches zero six seconds after the
                        // move starts.
                        XAcceleration = -XVelocity / 6;
                        YAcceleration = -YVelocity / 6;
                        movementTimer = MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        break;
                    }
                case "DashAbout":
                    {
                        // The target is a random point from rand.Next(-382, 383) on X and
                        // rand.Next(-170, 276) on Y, and the acceleration of one third halts the
                        // dash after three seconds.
                        float posX = GlobalData.rand.Next(-382, 383);
                        float posY = GlobalData.rand.Next(-170, 276);
                        float distanceX = posX - X;
                        float distanceY = posY - Y;
                        float ratioX = distanceX / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        float ratioY = distanceY / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        XVelocity = movementSpeed * -GlobalData.movementSpeed * ratioX * 2 * (1 + SpeedMultiplier());
                        YVelocity = movementSpeed * -GlobalData.movementSpeed * ratioY * 2 * (1 + SpeedMultiplier());
                        XAcceleration = -XVelocity / 3;
                        YAcceleration = -YVelocity / 3;
                        movementTimer = MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        break;
                    }
                case "InsaneDash":
                    {
                        // The dash is like DashAbout but sets no acceleration, so the velocity
                        // holds until the wall bounces in CustomActivity change it.
                        float posX = GlobalData.rand.Next(-382, 383);
                        float posY = GlobalData.rand.Next(-170, 276);
                        float distanceX = posX - X;
                        float distanceY = posY - Y;
                        float ratioX = distanceX / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        float ratioY = distanceY / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        XVelocity = movementSpeed * -GlobalData.movementSpeed * ratioX * 2 * (1 + SpeedMultiplier());
                        YVelocity = movementSpeed * -GlobalData.movementSpeed * ratioY * 2 * (1 + SpeedMultiplier());
                        movementTimer = MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        break;
                    }
                case "TinyUFO":
                    {
                        float posX = GlobalData.rand.Next(-382, 383);
                        float posY = GlobalData.rand.Next(-170, 276);
                        float distanceX = posX - X;
                        float distanceY = posY - Y;
                        float ratioX = distanceX / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        float ratioY = distanceY / (System.Math.Abs(distanceX) + System.Math.Abs(distanceY));
                        // The dash is like InsaneDash but without the factor of 2, so it moves at
                        // half that speed.
                        XVelocity = movementSpeed * -GlobalData.movementSpeed * ratioX * (1 + SpeedMultiplier());
                        YVelocity = movementSpeed * -GlobalData.movementSpeed * ratioY * (1 + SpeedMultiplier());
                        movementTimer = MarchToTheMoon.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
						break;
                    }
            }
        }
	}
}
