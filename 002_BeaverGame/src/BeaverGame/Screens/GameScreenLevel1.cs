/*
 * Runs one level in which a woodpecker pecks at a grid of dam wall sections while beavers roam the
 * screen. Initialize creates the woodpecker and the entity lists, and AddToManagers then calls
 * CustomInitialize, which lays out the wall grid and borders and publishes the woodpecker, walls
 * and beaver manager through GlobalData. Each frame, Activity steps the entities and then calls
 * CustomActivity. CustomActivity rebuilds dam health from the wall states, handles pecking, spray
 * collisions and wetting, and handles shake, victory or death. Once the end results are shown,
 * Space stops the music and returns to the menu screen.
 */
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using BeaverGame.Entities;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Gui;
using FlatRedBall.Screens;

namespace BeaverGame.Screens
{
	public class GameScreenLevel1 : Screen
	{
        private FlatRedBall.Audio.Sound Music;
        private gameGUI gui;
        private BeaverManager Beavers;

        /// <summary>
        /// Seconds that wetness lasts after Wally leaves every spray region, and the value that
        /// full contact with a greater spray keeps refreshing.
        /// </summary>
        private const float WET_DURATION = 1.0f;
        /// <summary>
        /// Countdown until nearby spray makes Wally wet. Positive infinity means no countdown is
        /// running.
        /// </summary>
        private float mTimeToWet = float.PositiveInfinity;
        private float mRemainingWetDuration = 0.0f;

		/// <summary>
		/// Frames of camera shake still to play. ShakeScreen decrements it once per frame.
		/// </summary>
		private int screenShake = 0;
		private bool readyToLeave = false;

        /// <summary>
        /// Declared from weakest to strongest, because CustomActivity keeps the largest value found
        /// across all sections with the &lt; operator.
        /// </summary>
        public enum WetRegionCase
        {
            NONE,
            NEAR_LESSER_SPRAY,
            NEAR_GREATER_SPRAY,
            TOUCHING_GREATER_SPRAY
        }


        public void CustomInitialize()
        {
            Music = FlatRedBall.Audio.AudioManager.GetSound("Music");
            
            // i counts rows and j counts columns. Both positions are rebuilt from the start edge
            // plus index times size, so rounding is not accumulated from step to step.
            int i = 0, j = 0;
			float l = GlobalData.Options.BorderBound.Left;
			float r = GlobalData.Options.BorderBound.Right;
			float b = GlobalData.Options.BorderBound.Bottom;
			float t = GlobalData.Options.BorderBound.Top;

			//walls
			for(float left = l; left < r; left = l + (++j * WallSection.WALL_WIDTH))
			{
                for(float bottom = b; bottom < t; bottom = b + (++i * WallSection.WALL_HEIGHT))
                {
					WallSection wSection = new WallSection(ContentManagerName, true);
					wSection.X = left + 37.5f;
					wSection.Y = bottom + 37.5f;

					//number here is the pressure of the dam which is used by beavers
					wSection.Z = -1;
					// Integer division gives pairs of rows the same value: rows 0 and 1 get 3,
					// rows 2 and 3 get 2, rows 4 and 5 get 1.
					wSection.DamPressure = 3 - i/2;

					Section.Add(wSection);
				}
				// Restarts the row index for the next column, since the inner loop only increments
				// it.
				i = 0;
            }

			//wall borders
			for(float bottom = b; bottom < t+150; bottom += 75)
			{
					WallBorderOverlay wo = new WallBorderOverlay(ContentManagerName, true);
					wo.X = l - 37.5f;
					wo.Y = bottom - 37.5f;
					wo.Z = 1;
					wo.Flip();
					Overlay.Add(wo);

					wo = new WallBorderOverlay(ContentManagerName, true);
					wo.X = r + 37.5f;
					wo.Y = bottom - 37.5f;
					wo.Z = 1;
					Overlay.Add(wo);

					if(bottom >= b && bottom <= t)
					{
						WallBorder wb = new WallBorder(ContentManagerName, true);
						wb.X = l - 37.5f;
						wb.Y = bottom - 37.5f;
						wb.SetEdge();
						Border.Add(wb);

						wb = new WallBorder(ContentManagerName, true);
						wb.X = r + 37.5f;
						wb.Y = bottom - 37.5f;
						wb.SetEdge();
						Border.Add(wb);
					}
			}
			
			// Starts one cell left of the grid and ends one cell right of it, so the top and
			// bottom borders also cover the corners.
			for(float left = l - 75; left < r + 75; left += 75)
			{
					WallBorder wb = new WallBorder(ContentManagerName, true);
					wb.X = left + 37.5f;
					wb.Y = t + 37.5f;
					wb.SetTop();
					Border.Add(wb);

					wb = new WallBorder(ContentManagerName, true);
					wb.X = left + 37.5f;
					wb.Y = b - 37.5f;
					wb.SetBottom();
					Border.Add(wb);
			}

			gui = new gameGUI();
			
			gui.loadContent();

			// Other code reads the woodpecker, the wall list and the beaver manager through
			// GlobalData, so these must be set before the first frame.
			GlobalData.Player.Wally = Wally;
			GlobalData.Map.Walls = Section;

			Beavers = new BeaverManager();
			GlobalData.Beavers.Manager = Beavers;

			// Places Wally horizontally centred, 120 units below the screen height, at Z 5.
			Wally.Position = new Vector3(GlobalData.Options.ScreenWidth / 2, GlobalData.Options.ScreenHeight - 120, 5);

			GlobalData.GameOver = false;
        }

		
        public void CustomActivity(bool firstTimeCalled)
        {
			// Once GameOver is set by victory or final death, none of this per-frame play logic
			// runs. Beaver updates, the frame counter, shake and the exit check still run.
			if(!GlobalData.GameOver)
			{
				if(!Music.IsPlaying) Music.Play();

				WetRegionCase wetCaseType = WetRegionCase.NONE;

				// Recomputed from scratch every frame as 100 minus a penalty for each damaged
				// section: 1 for cracked states, 2 for lesser spray states and 4 for greater
				// spray. Example: ten sections in greater spray give 100 - 40 = 60.
				int damHealth = 100;
				// although it is weird that beavers hang around a cracked dam instead of fixing them, that's the way it is. Even if beavers begin to crack
				// the walls, damHealth is never incremented. By design.
                foreach (WallSection wallSection in Section)
                {
					// Woodpecker attacked wall, collision check to deal damage
					if(Wally.Pecking)
					{
						// The peck point is 25 units in front of Wally on the side he faces. A
						// section is hit when that point lies strictly within 37 units of its
						// centre on both axes.
						Vector3 v = new Vector3(25, 0, 0);
						Vector3 p = Wally.Position;
						if(Wally.Flipped) p += v;
						else p -= v;
						if(p.Y < wallSection.Y + 37 && p.Y > wallSection.Y - 37 && p.X < wallSection.X + 37 && p.X > wallSection.X - 37)
						{
							wallSection.Damage += WoodpeckerEntity.PECK_DAMAGE;
						}
					}

					switch(wallSection.State)
					{
					case WallSection.WallStatus.Cracked:
						damHealth -= 1;
						break;
					case WallSection.WallStatus.Cracked_Spray_Transition:
						damHealth -= 1; 
						break;
					case WallSection.WallStatus.Lesser_Spray:
						damHealth -= 2; 
						break;
					case WallSection.WallStatus.Lesser_Greater_Spray_Transition:
						damHealth -= 2;
						break;
					case WallSection.WallStatus.Greater_Spray:
						damHealth -= 4;
						
						// If collides with a beaver, move the beaver backwards (mass = infinity)
						foreach(BeaverGlue beaver in Beavers.BeaverList)
						{
							// Infinite mass keeps the wall still, so only the beaver is pushed out
							// of the spray.
							wallSection.CollisionSolid.CollideAgainstMove(beaver.CollisionSolid, float.PositiveInfinity, beaver.CollisionMass);
						}
						// On the ground Wally is pushed back like a beaver. A flying Wally that
						// touches a greater spray is killed instead.
						if(!Wally.Flying) wallSection.CollisionSolid.CollideAgainstMove(Wally.CollisionSolid, float.PositiveInfinity, WoodpeckerEntity.COLLISION_MASS);
						else
						{
							if(wallSection.CollisionSolid.CollideAgainst(Wally.CollisionSolid)) Wally.Kill();
						}

						break;
					}

					WetRegionCase curCaseType = WetRegionCase.NONE;
					// Relies on WallStatus order. States at or after Lesser_Spray count as
					// spraying, and any of those other than Greater_Spray use the smaller
					// lesser-spray region.
					if (!Wally.Flying && wallSection.State >= WallSection.WallStatus.Lesser_Spray)
					{
					    if (wallSection.State == WallSection.WallStatus.Greater_Spray)
					    {
                            if (wallSection.GreaterSprayWetRegion.CollideAgainst(Wally.CollisionSolid))
                            {
								// Inside the greater wet region, touching the section's own solid
								// counts as the strongest case. Otherwise Wally is only near it.
								curCaseType = wallSection.CollisionSolid.CollideAgainst(Wally.CollisionSolid) ? 
									WetRegionCase.TOUCHING_GREATER_SPRAY : 
									WetRegionCase.NEAR_GREATER_SPRAY;
                            }
					    }
					    else
					    {
					        if (wallSection.LesserSprayWetRegion.CollideAgainst(Wally.CollisionSolid))
					            curCaseType = WetRegionCase.NEAR_LESSER_SPRAY;
					    }
					}
					if (wetCaseType < curCaseType) wetCaseType = curCaseType;
				}

                // Runs once per frame with the strongest case found over all sections, so
                // overlapping sprays do not advance the timers more than once.
                DoWettingComputation(wetCaseType);

				// Wally needs to test collision against the Beavers, and the Beavers need to test collision against Wally
				// We have special collision logic so that the beavers move away as Wally approaches.
				if(!Wally.Flying)
				{
					foreach(BeaverGlue beaver in Beavers.BeaverList)
					{
						Wally.CollisionSolid.CollideAgainstMove(beaver.CollisionSolid, WoodpeckerEntity.COLLISION_MASS, beaver.CollisionMass);
					}
				}
 
				// Beavers need to collide against each other
				{
				    // Starting the inner index at A + 1 tests each unordered pair once and never a
				    // beaver against itself.
				    for (int beaverAIter = 0; beaverAIter < Beavers.BeaverList.Count; ++beaverAIter)
				    {
				        var beaverA = Beavers.BeaverList[beaverAIter];
				        for (int beaverBIter = beaverAIter + 1; beaverBIter < Beavers.BeaverList.Count; ++beaverBIter)
				        {
				            var beaverB = Beavers.BeaverList[beaverBIter];
				            beaverA.CollisionSolid.CollideAgainstMove(beaverB.CollisionSolid, beaverA.CollisionMass, beaverB.CollisionMass);
				        }
				    }
				}
				
				// A dying Wally is finalized only after he has fallen below Y = -200, so the fall
				// stays visible first.
				if(Wally.Y < -200 && Wally.Dying) FinalizeWoodPeckerDeath();

				if(damHealth < 0) damHealth = 0;

				// gui.DamHealth still holds last frame's value, so each branch fires only on the
				// frame the threshold is crossed. Example: 42 last frame and 38 now sets shake to
				// 80 once. A drop straight past 15 triggers the 120-frame shake and skips the 40
				// branch.
				if(gui.DamHealth > 0 && damHealth <= 0)
				{
					GameVictory();
				}
				else if(gui.DamHealth > 15 && damHealth <= 15)
				{
					screenShake = 120;
				}
				else if(gui.DamHealth > 40 && damHealth <= 40)
				{
					screenShake = 80;
				}

				gui.DamHealth = damHealth;
				
				// The first drop to 96 or below spawns four beavers. The flag then stops any
				// further spawning, so no beavers move before the dam has been damaged.
				if(damHealth <= 96)
				{
					if(!mStartRealGame)
					{
						Beavers.AddBeaver(BeaverClass.REPAIR);
						Beavers.AddBeaver(BeaverClass.OVERSEER);
						Beavers.AddBeaver(BeaverClass.REPAIR);
						Beavers.AddBeaver(BeaverClass.SOLDIER);
					}
					mStartRealGame = true;
				}
			}

			// Outside the GameOver check, so beavers keep updating after victory or final death.
			if(mStartRealGame)
			{
				Beavers.UpdateBeavers(WallSection.WallStatus.Undamaged, TimeManager.SecondDifference);
			}

			
			// Counts frames, not seconds. The shake pattern and the end-of-game delay are both
			// measured in it.
			gui.TimeElapsed += 1;
			
			ShakeScreen();
			
			// TimeFinished is only set by GameVictory. The results appear 120 frames after the
			// win, which lets the explosion play out first.
			if(gui.TimeFinished > 0 && !readyToLeave && gui.TimeElapsed > gui.TimeFinished + 120)
			{
				gui.DisplayEndResults();
				readyToLeave = true;
			}
			
			if(readyToLeave && InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
            {
				Music.Stop();
				MoveToScreen(typeof(MenuScreen).FullName);
            }
		}


		/// <summary>
		/// Runs after base.Destroy from Destroy. It releases the beavers and GUI content, which the
		/// generated lists do not own.
		/// </summary>
		public void CustomDestroy()
        {
			foreach(BeaverGlue beaver in Beavers.BeaverList)
			{
				beaver.Destroy();
			}
			gui.DestroyContent();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
            BeaverGlue.LoadStaticContent(contentManagerName);

        }

		private void KillWoodPecker()
        {
			Wally.Kill();
        }
		
		
		/// <summary>
		/// Each death costs a life. Respawning also clears the wetting countdown and the remaining
		/// wet time. With no lives left, the game ends and the results appear at once.
		/// </summary>
		private void FinalizeWoodPeckerDeath()
		{
			gui.loseLife();
			
			if(gui.Lives > 0)
			{
				Wally.Respawn();
				mTimeToWet = float.PositiveInfinity;
				mRemainingWetDuration = 0.0f;
			}
			else
			{
				GlobalData.GameOver = true;
				gui.DisplayEndResults();
				readyToLeave = true;
			}
		}

        /// <summary>
        /// A small state machine driven by the strongest case this frame. Nearby spray starts a
        /// countdown, then makes Wally wet for WET_DURATION. Touching greater spray wets him at
        /// once. Leaving all spray lets the wetness drain away over WET_DURATION.
        /// </summary>
        private void DoWettingComputation(WetRegionCase wetRegionCaseType)
        {
            if (Wally.IsWet)
            {
                Debug.Assert(mRemainingWetDuration > 0, @"Wally should not be wet if mRemainingWetDuration is <= 0.");

                switch (wetRegionCaseType)
                {
                    // die down
                    case WetRegionCase.NONE:
                        // Wetness drains by the frame's elapsed seconds. Example: 1.0 seconds left
                        // at 0.016 seconds per frame lasts about 63 frames.
                        mRemainingWetDuration -= TimeManager.SecondDifference;

                        // Turn off wetness if the time is up
                        mTimeToWet = float.PositiveInfinity;
                        if (mRemainingWetDuration <= 0.0f)
                        {
                            Wally.IsWet = false;
                            mRemainingWetDuration = 0.0f;
                        }
                        break;
                    
                    // Just pay attention to the time
                    case WetRegionCase.NEAR_LESSER_SPRAY:
                    case WetRegionCase.NEAR_GREATER_SPRAY:
                        // Random.Next(1, 2) has an exclusive upper bound, so the countdown starts
                        // at 1 second. While already wet, reaching zero only refills the remaining
                        // wet time.
                        if (mTimeToWet == float.PositiveInfinity)
                            mTimeToWet = GlobalData.RandomGenerator.Next(1, 2);
                        else if (mTimeToWet <= 0.0f)
                        {
                            mRemainingWetDuration = WET_DURATION;
                            mTimeToWet = float.PositiveInfinity;
                        }
                        else
                            mTimeToWet -= TimeManager.SecondDifference;
                        
                        break;

                    // hold the wetness
                    case WetRegionCase.TOUCHING_GREATER_SPRAY:
                        // Constant contact pins the wet time at its full value, so draining starts
                        // only after contact ends.
                        mTimeToWet = float.PositiveInfinity;
                        mRemainingWetDuration = WET_DURATION;
                        break;

                    default:
                        Debug.Assert(false, "Invalid WetRegionCase input.");
                        break;

                }
            }
            else
            {
                Debug.Assert(mRemainingWetDuration == 0, @"mRemainingWetDuration should be 0 if Wally is not wet.");

                switch (wetRegionCaseType)
                {
                    // nothing in progress
                    case WetRegionCase.NONE:
                        mTimeToWet = float.PositiveInfinity;
                        break;

                    // start computing to see when Wally will become wet
                    case WetRegionCase.NEAR_LESSER_SPRAY:
                    case WetRegionCase.NEAR_GREATER_SPRAY:
                        // The same countdown as the wet branch, but reaching zero here also makes
                        // Wally wet.
                        if (mTimeToWet == float.PositiveInfinity)
                            mTimeToWet = GlobalData.RandomGenerator.Next(1, 2);
                        else if (mTimeToWet <= 0.0f)
                        {
                            mRemainingWetDuration = WET_DURATION;
                            mTimeToWet = float.PositiveInfinity;
                            Wally.IsWet = true;
                        }
                        else
                            mTimeToWet -= TimeManager.SecondDifference;
                        break;

                    case WetRegionCase.TOUCHING_GREATER_SPRAY:
                        mTimeToWet = float.PositiveInfinity;
                        mRemainingWetDuration = WET_DURATION;
                        Wally.IsWet = true;
                        break;

                    default:
                        Debug.Assert(false, "Invalid WetRegionCase input.");
                        break;
                }
            }
        }


		/// <summary>
		/// Above 80 frames the camera swings over a larger range of Y values. At 80 frames or fewer
		/// it uses a smaller one. A 120-frame shake therefore plays 40 strong frames, then 80 mild
		/// ones. Frame 5 of each ten sets nothing, so the camera keeps its previous Y.
		/// </summary>
		private void ShakeScreen()
		{
			if(screenShake > 80)
			{
				switch(gui.TimeElapsed % 10)
				{
					case 0:
					case 9:
						SpriteManager.Camera.Y = 350;
						break;
					case 1:
					case 8:
						SpriteManager.Camera.Y = 355;
						break;
					case 2:
					case 7:
						SpriteManager.Camera.Y = 358;
						break;
					case 3:
					case 6:
						SpriteManager.Camera.Y = 359;
						break;
					case 4:
						SpriteManager.Camera.Y = 360;
						break;
				}
				--screenShake;
			}			
			else if(screenShake > 0)
			{
				switch(gui.TimeElapsed % 10)
				{
					case 0:
					case 9:
						SpriteManager.Camera.Y = 355;
						break;
					case 1:
					case 8:
						SpriteManager.Camera.Y = 358;
						break;
					case 2:
					case 7:
						SpriteManager.Camera.Y = 359;
						break;
					case 3:
					case 6:
						SpriteManager.Camera.Y = 360;
						break;
					case 4:
						SpriteManager.Camera.Y = 360;
						break;
				}
				--screenShake;
			}
		}

		/// <summary>
		/// Runs on the frame dam health first reaches zero. It launches Wally away, removes the
		/// beavers, blows every wall piece apart and sets GameOver, so play logic stops from the
		/// next frame.
		/// </summary>
		private void GameVictory()
		{
			screenShake = 120;
			
			Music.Stop();
			FlatRedBall.Audio.AudioManager.PlaySound("Exploding");
			
			gui.TimeFinished = gui.TimeElapsed;
			Wally.Flying = true;
			// Wally flies off in the direction he faces, with upward acceleration of 300.
			if(Wally.Flipped)
			{
				Wally.XVelocity = -300;
			}
			else
			{
				Wally.XVelocity = 300;
			}
			Wally.YAcceleration = 300;
			
			GlobalData.Beavers.Manager.KillBeavers( new Vector2(0,0), 100000, true);
			
			
			foreach(WallSection wSection in Section)
			{
				ExplodeWall(wSection);
			}
			foreach(WallBorder wBorder in Border)
			{
				ExplodeWall(wBorder);
			}
			foreach(WallBorderOverlay wOverlay in Overlay)
			{
				ExplodeWall(wOverlay);
			}

            
			GlobalData.GameOver = true;
		}
		
		/// <summary>
		/// Random velocities make each piece fly up and sideways, then fall: YVelocity is 200 to
		/// 299, YAcceleration is -300 to -201, XVelocity is -300 to 299 and spin is 0 to 4.
		/// </summary>
		private void ExplodeWall(FlatRedBall.PositionedObject wall)
		{
			wall.YAcceleration = generator.Next(100) - 300;
			wall.YVelocity = generator.Next(200,300);
			wall.RotationZVelocity = generator.Next(5);
			wall.XVelocity = generator.Next(600) - 300;
		}
		

		private static Random generator = new Random();
		#region PausedTimeAccumulation

        /// <summary>
        /// Static, so it is shared by every instance. The constructor resets it to zero for each
        /// new screen.
        /// </summary>
        protected static double mAccumulatedPausedTime = 0;
        /// <summary>
        /// Current engine time minus all time this screen spent paused.
        /// </summary>
        public static double PauseAdjustedCurrentTime
        {
            get
            {
                return TimeManager.CurrentTime - mAccumulatedPausedTime;
            }
        }
        
        #endregion

		#region Entities


        public Entities.WoodpeckerEntity Wally
        {
            get { return mWally; }
        }

        private Entities.WoodpeckerEntity mWally;

		private FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallBorderOverlay> Overlay;
		private FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallSection> Section;
		private FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallBorder> Border;
		#endregion

		protected bool IsPaused = false;

		private bool mStartRealGame = false;
		
		/// <summary>
		/// Registers the screen under the name "GameScreenLevel1".
		/// </summary>
		public GameScreenLevel1 ()
			: base("GameScreenLevel1")
		{
            mAccumulatedPausedTime = 0;
		}
		
		/// <summary>
		/// Order matters. Static content loads before the woodpecker is created, and AddToManagers,
		/// which runs CustomInitialize, comes last. If addToManagers is false, the level is never
		/// built.
		/// </summary>
		public override void Initialize (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			// Passing false keeps Wally out of the managers here. AddToManagers adds him to the
			// layer.
			mWally = new BeaverGame.Entities.WoodpeckerEntity(ContentManagerName, false);
			Overlay = new FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallBorderOverlay>();
			Section = new FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallSection>();
			Border = new FlatRedBall.Math.PositionedObjectList<BeaverGame.Entities.WallBorder>();

			SetCustomVariables();
			
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers();
			}
			
		}
		
		public override void AddToManagers ()
		{

            mWally.AddToManagers(mLayer);
			
			CustomInitialize();
		}


		/// <summary>
		/// Performs the logic associated with this screen when called
		/// </summary>
		public override void Activity (bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				// Not Paused so perform all activity normally.
					
					Wally.Activity();

					// Iterating from the end keeps indexes valid if an entity removes itself from
					// its list during its own Activity.
					for (int i = Overlay.Count - 1; i > -1; i--)
					{
						Overlay[i].Activity();
					}

					for (int i = Section.Count - 1; i > -1; i--)
					{
						Section[i].Activity();
					}

					for (int i = Border.Count - 1; i > -1; i--)
					{
						Border[i].Activity();
					}
				
			}
						
			if (IsPaused)
			{
				// This needs to be done after entities activity
				// so that this accumulation takes into account
				// any time which may have been stepped during
				// entities activity
				mAccumulatedPausedTime += TimeManager.SecondDifference;
			}
			
			// Custom logic runs after every entity has moved this frame, so collisions and damage
			// see current positions.
			base.Activity(firstTimeCalled);
			CustomActivity(firstTimeCalled);

		}

		public override void Destroy ()
		{
            // The object cast compares the reference itself with null.
            if ((object)Wally != null)
            {
                Wally.Destroy();
            }
            // Each loop always destroys element 0. It ends only because each Destroy call removes
            // the entity from its list.
            while(Overlay.Count != 0)
			{
				Overlay[0].Destroy();
			}
			while(Section.Count != 0)
			{
				Section[0].Destroy();
			}
			while(Border.Count != 0)
			{
				Border[0].Destroy();
			}
			base.Destroy();
			CustomDestroy();
			
			// Unpausing last makes sure the engine is not left paused for the next screen.
			if(IsPaused)
			{
				// Make sure to unpause the engine
				// or else any newly loaded
				// Screens will also be paused.
				UnpauseThisScreen();
			}
		}
		/// <summary>
		/// Sets the flag before pausing the engine. Activity then adds elapsed time to the paused
		/// total, which PauseAdjustedCurrentTime subtracts.
		/// </summary>
		private void PauseThisScreen()
		{
            IsPaused = true;

			// Pause the engine:
			FlatRedBall.Instructions.InstructionManager.PauseEngine();
		}
		
		private void UnpauseThisScreen()
		{
			FlatRedBall.Instructions.InstructionManager.UnpauseEngine();
            IsPaused = false;

		}

        /// <summary>
        /// Returns the number of seconds since the parameter time, adjusting for any
        /// time where the game is not being stepped.
        /// Pausing of the game includes FlatRedBall's pausing and all other types of
        /// pausing, such as if the code is within a dialogue box being shown or the game menu is up.
        /// </summary>
        /// <param name="time">The time to compare against.</param>
        /// <returns>The number of seconds since the parameter time, adjusting for game-caused pauses.</returns>
        public static double PauseAdjustedSecondsSince(double time)
        {
            return PauseAdjustedCurrentTime - time;
        }

		#region Virtual Methods

		/// <summary>
		/// Sets the references in each instance to other instances.
		/// This method is called after all instances along with all virtual
		/// custom initialize methods have been called.
		/// Use this method to create references between objects.
		/// </summary>
		public virtual void PostInitialize () {}

		/// <summary>
		/// Converts Wally and every overlay, section and border entity, in list order.
		/// </summary>
		public virtual void ConvertToManuallyUpdated()
		{
			this.Wally.ConvertToManuallyUpdated();
			for (int i = 0; i < this.Overlay.Count; i++)
			{
				this.Overlay[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < this.Section.Count; i++)
			{
				this.Section[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < this.Border.Count; i++)
			{
				this.Border[i].ConvertToManuallyUpdated();
			}
		}
		#region State Methods
		
		
		protected virtual void SetCustomVariables()
		{
		}
		
		#endregion
		#endregion

		#region Static Methods

		/// <summary>
		/// Loads the woodpecker's static content, then the beaver content through
		/// CustomLoadStaticContent. Initialize calls it before creating any entity.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			Entities.WoodpeckerEntity.LoadStaticContent(contentManagerName);

			CustomLoadStaticContent(contentManagerName);
		}

		#endregion
	}
}
