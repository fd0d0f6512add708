/*
 * Runs one keyboard-controlled fighter, drawn as this body sprite plus an attached legs sprite,
 * from spawning through combat and death. A subclass calls the protected constructor and then
 * InitializePlayer, which builds the legs, weapon manager, camera controller and HUD before the
 * first Respawn. Each frame Update reads this player's keys to move between idle and run, set body
 * and leg facing, report the aim, jump and fire. ReportHit lowers health, and at zero Die plays a
 * death animation whose callback either respawns or leaves the player hidden. bAlive stays false
 * from death until RespawnFinished, so input, pickups and hits are ignored meanwhile.
 */
using System;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Input;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.GameObjects.Characters.Weaponry;
using Kill2Kill_Linedup.GameObjects.Projectiles;
using Kill2Kill_Linedup.GameObjects.World;
using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.GameObjects.Characters
{
	public class Player : ComplexWorldObject
	{
		#region States

		/// <summary>
		/// Legs animation state: Update only starts a run from idle and only stops one from run.
		/// </summary>
		protected enum enuPlayerState	{ 
											idle,
											run,
											die
										}	//used as state for current dependend animation

		#endregion

		#region Fields

		protected CameraController objCameraController;
		protected WeaponManager objWeaponManager;
		protected HUD objHUD;

		/// <summary>
		/// One-based once InitializePlayer runs, so every key table is indexed with iPlayerNumber -
		/// 1; it is also compared with a projectile's owner to skip self-hits.
		/// </summary>
		protected int iPlayerNumber = -1;

		protected WorldSprite objLegs;
		/// <summary>
		/// bAlive stays false from construction until the first respawn animation ends;
		/// bLegsFaceRight sets the run direction and bBodyFaceRight the upper body, and the two can
		/// differ while running.
		/// </summary>
		protected bool bAlive, bLegsFaceRight, bBodyFaceRight;
		protected int iHealth;

		protected enuPlayerState enuPS_CurrentState;

		#endregion

		#region Properties

		public CameraController CameraController_
		{
			get { return objCameraController; }
		}

		public WeaponManager WeaponManager_
		{
			get { return objWeaponManager; }
		}

		public int Health_
		{
			get { return iHealth; }
		}

		public int PlayerNumber_
		{
			get { return iPlayerNumber; }
		}

		#endregion

		#region Methods

		#region Constructor
		/// <summary>
		/// Places the object far off at -10000 until InitializePlayer moves it to a spawn point.
		/// </summary>
		protected Player(scrGame AObjScrGame)
			: base(AObjScrGame, -10000f, -10000f, 0.5f, 1.8f, Info.objContent.texChaBodyIdle, false)
		{
		}

		/// <summary>
		/// The colours are added to the textures as a tint. Respawn(true) comes last because it
		/// needs the player number and the weapon manager set up above.
		/// </summary>
		protected void InitializePlayer(int a_iPlayerNumber, Camera AObjCamera, float fBlue, float fGreen, float fRed)
		{
			iPlayerNumber = a_iPlayerNumber;

			// Moves the bounding box 0.9 units down from the sprite origin.
			SetBBoxOffset(new Vector3(0f, -0.9f, 0f));
			bRepositionOnWallCollision_ = true;
			bAttractedByGravity_ = true;

			Blue = fBlue;
			Green = fGreen;
			Red = fRed;
			ColorOperation = ColorOperation.Add;
			// Player 1 gets Z 0.0002 and player 2 gets 0.0007, so the two players draw on separate
			// layers.
			Z = 0.0002f + (iPlayerNumber - 1) * 0.0005f;

			objLegs = new WorldSprite(0f, 0f, Info.objContent.texChaLegsIdle, false);
			objLegs.Z = this.Z;
			objLegs.AttachTo(this, false);
			objLegs.Blue = fBlue;
			objLegs.Green = fGreen;
			objLegs.Red = fRed;
			objLegs.ColorOperation = ColorOperation.Add;
			// Kept hidden during the respawn animation; RespawnFinished shows it.
			objLegs.Visible = false;

			objWeaponManager = new WeaponManager(objScrGame, this, fBlue, fGreen, fRed);
			objCameraController = new CameraController(this, AObjCamera);
			objHUD = new HUD(this);

			this.Respawn(true);
		}

		#endregion

		#region Destroy
		/// <summary>
		/// Releases the attached legs, weapon manager, camera controller and HUD before the base
		/// object.
		/// </summary>
		public override void Destroy()
		{
			objLegs.Destroy();
			objWeaponManager.Destroy();
			objCameraController.Destroy();
			objHUD.Destroy();
			base.Destroy();
		}
		#endregion

		#region Update
		public override void Update()
		{
			// Base movement and the camera keep running while dead, so death knockback still moves
			// the body.
			base.Update();
			objCameraController.Update();
			if (this.bAlive)	//players actions are canceled when diying
			{
				#region running stop
				// A run continues while the run key is held, or while up or down is held without
				// the opposite key. For example, running right and releasing right while holding
				// up keeps running; holding left as well stops it.
				if (this.enuPS_CurrentState == enuPlayerState.run)
				{
					if (this.bLegsFaceRight)
					{
						if (	!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1])
							&&	(!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]) || InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1]))
							&& 	(!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerDown[this.iPlayerNumber - 1]) || InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1]))
							)
						{
							this.enuPS_CurrentState = enuPlayerState.idle;
							this.objLegs.ChangeSprite(Info.objContent.texChaLegsIdle, false);
							this.XVelocity = 0f;
						}
					}
					else	//not right
					{
						// Mirror of the case above; the idle legs sprite is flipped here because
						// the legs face left.
						if (	!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1])
							&&	(!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]) || InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1]))
							&& 	(!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerDown[this.iPlayerNumber - 1]) || InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1]))
							)
						{
							this.enuPS_CurrentState = enuPlayerState.idle;
							this.objLegs.ChangeSprite(Info.objContent.texChaLegsIdle, true);
							this.XVelocity = 0f;
						}
					}
				}
				#endregion

				#region run start
				//StartRunning ONLY starts running, cannot stop it
				if (this.enuPS_CurrentState == enuPlayerState.idle)
				{
					//right/left run
					if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1]))
					{
						//curr facing right
						if (this.bLegsFaceRight)
						{
							// A direction key together with up or down does not start a run, which
							// leaves that combination for diagonal aiming. Right is checked before
							// left, so it wins when both are held.
							if (!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]) && !InputManager.Keyboard.KeyDown(Info.enuKey_PlayerDown[this.iPlayerNumber - 1]))
								this.CharacterStartRunning(true);
						}
						else //curr facing left => set to right first for nice look
						{
							// Turning takes one frame: this frame only flips the legs, and the
							// next frame starts the run if the key is still held.
							this.bLegsFaceRight = true;
							this.objLegs.ChangeSprite(Info.objContent.texChaLegsIdle, false);
						}
					}
					else if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1]))
					{
						//curr facing left
						if (!this.bLegsFaceRight)
						{
							if (!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]) && !InputManager.Keyboard.KeyDown(Info.enuKey_PlayerDown[this.iPlayerNumber - 1]))
								this.CharacterStartRunning(false);
						}
						else //curr facing right => set to left first for nice look
						{
							this.bLegsFaceRight = false;
							this.objLegs.ChangeSprite(Info.objContent.texChaLegsIdle, true);
						}
					}
				}
				#endregion

				#region upper body facing
				// While running, holding the key opposite the run turns the upper body around, so
				// the player can run one way and shoot the other.
				bool bNewUpperBodyRight = true;

				//same as lower body
				if (this.enuPS_CurrentState == enuPlayerState.idle)
				{
					if (! this.bLegsFaceRight)
						bNewUpperBodyRight = false;
				}
				else  if (this.enuPS_CurrentState == enuPlayerState.run)
				{
					if (!this.bLegsFaceRight && !InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1]))
						bNewUpperBodyRight = false;
					else if (this.bLegsFaceRight && InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1]))
						bNewUpperBodyRight = false;
				}
				
				// The sprite is swapped only when the facing changes, with the flip flag set when
				// facing left as for the legs.
				if (bNewUpperBodyRight != this.bBodyFaceRight)
				{
					this.bBodyFaceRight = bNewUpperBodyRight;
					this.ChangeSprite(Info.objContent.texChaBodyIdle, !this.bBodyFaceRight);
				}
				#endregion

				#region aim direction
				// With no up or down key the aim is horizontal. With up or down, holding the
				// forward key too gives a 45° aim, otherwise straight up or down. Up wins over
				// down, and bBodyFaceRight already equals bNewUpperBodyRight here.
				if (!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]) && !InputManager.Keyboard.KeyDown(Info.enuKey_PlayerDown[this.iPlayerNumber - 1]))	//neither up nor down
				{
					if (bNewUpperBodyRight)		//right
						this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.right);
					else			//left
						this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.left);
				}
				else if (this.bBodyFaceRight)	//right
				{
					if (!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerRight[this.iPlayerNumber - 1]))	//straight direction
					{
						if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]))
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.rightUp);
						else
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.rightDown);
					}
					else									//45 angle
					{
						if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]))
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.rightUp45);
						else
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.rightDown45);
					}
				}
				else	//left
				{
					if (!InputManager.Keyboard.KeyDown(Info.enuKey_PlayerLeft[this.iPlayerNumber - 1]))	//straight direction
					{
						if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]))
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.leftUp);
						else
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.leftDown);
					}
					else
					{
						if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerUp[this.iPlayerNumber - 1]))
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.leftUp45);
						else
							this.objWeaponManager.ReportAimDirection(WeaponManager.enuAimDirection.leftDown45);
					}
				}
				#endregion

				#region jump
				// Holding the key jumps again as soon as bInAir clears on landing.
				if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerJump[this.iPlayerNumber - 1]))
				{
					if (!this.bInAir)	//one jump at once only for non-dinosours => classical gameplay
						this.YVelocity = Info.fPLAYERJUMPSPEED;
				}
				#endregion

				#region fire
				if (InputManager.Keyboard.KeyDown(Info.enuKey_PlayerFire[this.iPlayerNumber - 1]))
				{
					// Called every frame the key is held; the argument is true only on the frame
					// the key was first pushed.
					this.objWeaponManager.Fire(InputManager.Keyboard.KeyPushed(Info.enuKey_PlayerFire[this.iPlayerNumber - 1]));
				}
				#endregion
			}
		}
		#endregion

		#region run starting
		/// <summary>
		/// This method is used for starting to run. 
		/// It is safer, because running is set in the states and makes it impossible to start two diverent animation.
		/// </summary>
		/// <param name="bRunRight">Right or left</param>
		private void CharacterStartRunning(bool bRunRight)
		{
			// Sets the direction and state before the animation, so a run that is already going is
			// never started again from idle.
			this.bLegsFaceRight = bRunRight;
			this.enuPS_CurrentState = enuPlayerState.run;

			//set running animation
			objLegs.ChangeSprite(Info.objContent.aniChaLegsRun, !bRunRight, null);

			// Speed is mirrored to negative for a left run.
			this.XVelocity = Info.fPLAYERRUNSPEED;
			if (!bRunRight)
				this.XVelocity = -this.XVelocity;
		}
		#endregion

		#region Collision
		/// <summary>
		/// A weapon pickup of the current weapon adds its ammo. Another weapon is taken only when
		/// unarmed (weapon 0) or while the switch key is held. Health is taken only below 100 and
		/// capped there: 80 + 30 gives 100.
		/// </summary>
		public override void Collision(WorldObject objOther)
		{
			base.Collision(objOther);
			if (objOther is Pickup)
			{
				if (((Pickup)objOther).IsPickable_	&&	bAlive)	//check if player is alive or this method was called to soon
				{
					if (objOther is PickupWeapon)
					{
						PickupWeapon objWeaponPickup = (PickupWeapon)objOther;
						if (objWeaponPickup.WeaponNumber_ == this.objWeaponManager.CurrentWeapon_)	//add ammo in this case
						{
							objWeaponPickup.PickThisup();
							this.objWeaponManager.AddAmmo(objWeaponPickup.Ammo_);
							AudioManager.PlaySound("PickupAmmo");
						}
						else if (this.objWeaponManager.CurrentWeapon_ == 0 || InputManager.Keyboard.KeyDown(Info.enuKey_PlayerWeaponSwitch[this.iPlayerNumber - 1]))
						{
							objWeaponPickup.PickThisup();
							this.objWeaponManager.SwitchWeapon(objWeaponPickup.WeaponNumber_, objWeaponPickup.Ammo_);
							AudioManager.PlaySound("PickupWeapon");
						}
					}
					else if (objOther is PickupHealth && iHealth < 100)	//dont pick up if already full
					{
						PickupHealth objHealthPickup = (PickupHealth)objOther;
						objHealthPickup.PickThisup();
						this.iHealth += objHealthPickup.HealthPoints_;
						if (this.iHealth > 100)
							this.iHealth = 100;
						AudioManager.PlaySound("PickupHealth");
					}
				}
			}
		}
		#endregion

		#region Projectile hit
		/// <summary>
		/// Returns false and does nothing when dead or hit by one's own shot. The hit height
		/// relative to the box centre, divided by ScaleY and clamped to ±1, scales bullet damage by
		/// ±50%: damage 20 hitting 0.45 above centre with ScaleY 0.9 gives 0.5, so 20 + 0.5·0.5·20
		/// = 25, then times DamageFactor_. Projectiles that are not bullets deal 0 but still splash
		/// and return true.
		/// </summary>
		public bool ReportHit(Projectile objProjectile)
		{
			//avoid damage when already died or hit from own shot
			if (!this.bAlive || objProjectile.GetOwner() == this.iPlayerNumber)
				return false;

			#region hit value
			float fValueHit = 0f;

			float fYHitPercent = (objProjectile.objBoundingBox_.Y - this.objBoundingBox.Y) / this.objBoundingBox.ScaleY;
			fYHitPercent = MathHelper.Clamp(fYHitPercent, -1f, 1f);

			if (objProjectile is Bullet)		//BLOOD SPLASH
			{
				fValueHit = ((Bullet)objProjectile).GetDamage();
				fValueHit += fYHitPercent * 0.5f * fValueHit;				//+/- 50%, from below feetHeight to top of head
				fValueHit *= this.objScrGame.DamageFactor_;
			}
			#endregion

			this.iHealth -= (int)Math.Round(fValueHit);
			// fDirection_ is converted from degrees to radians for the splash.
			new Effects.BloodSplash(this.objScrGame, base.X, objProjectile.Y, (float)(objProjectile.fDirection_ * (Math.PI / 180d)), (int)Math.Round(fValueHit));
			// The cast truncates here, while health uses rounding.
			this.objCameraController.DrawDamageSquare((int)fValueHit, false);
			if (this.iHealth <= 0)
			{
				// ReportKill's return value decides whether the player will come back after the
				// death animation.
				bool bRespawn = objScrGame.ReportKill(iPlayerNumber, objProjectile.Owner_);	//enemy can not violate own rules, so respawn allowed until enemy won or died
				this.Die(objProjectile.XVelocity, bRespawn);
			}
			return true;
		}
		#endregion

		#region Die
		/// <summary>
		/// Drops the current weapon with its remaining ammo when armed. The knockback of 15 always
		/// points the way the bullet travelled; a bullet moving the way the legs face picks the
		/// back animation, otherwise the front one. A zero-speed bullet counts as moving the way
		/// the legs face.
		/// </summary>
		private void Die(float fXSpeedBullet, bool bMayRespawn)
		{
			this.objCameraController.DrawDamageSquare(50, false);	//unconditionaly show full damage square
			//drop the item according to current ammunition
			if (this.objWeaponManager.Ammo_ > 0 && this.objWeaponManager.CurrentWeapon_ > 0)
			{
				new PickupWeapon(this.objScrGame, base.X, base.Y, this.objWeaponManager.CurrentWeapon_, true, this.objWeaponManager.Ammo_);
			}

			WorldSprite.delAnimationTimerHandler delAfterDieAnimation;

			if (bMayRespawn)
				delAfterDieAnimation = new WorldSprite.delAnimationTimerHandler(this.DieFinishedRespawn);
			else
				delAfterDieAnimation = new WorldSprite.delAnimationTimerHandler(this.DieFinishedNoRespawn);

			objLegs.Visible = false;

			#region Sprite, Velocity
			//most sense in backwards animation: if damage was given from front then body facing goes back
			if ((bLegsFaceRight && fXSpeedBullet >= 0f)
					|| (!bLegsFaceRight && fXSpeedBullet <= 0f))
			{
				this.ChangeSprite(Info.objContent.aniChaDieBack, !bLegsFaceRight, delAfterDieAnimation);
				base.XVelocity += (this.bLegsFaceRight ? 15 : (-15));
			}
			//in other direction
			else
			{
				this.ChangeSprite(Info.objContent.aniChaDieFront, !bLegsFaceRight, delAfterDieAnimation);
				base.XVelocity += (this.bLegsFaceRight ? (-15) : 15);
			}
			#endregion
			AudioManager.PlaySound("CharacterDie");
			// Health may be negative after the hit, so it is set to 0. bAlive = false makes Update
			// skip input and ReportHit ignore further hits.
			this.iHealth = 0;
			this.bAlive = false;
			this.objWeaponManager.PlayerDie();
		}

		/// <summary>
		/// Death animation callback: stops the knockback and hides the body before respawning at a
		/// general spawn point.
		/// </summary>
		private void DieFinishedRespawn(WorldSprite objSprite)
		{
			this.Velocity = Vector3.Zero;
			this.Visible = false;
			this.Respawn(false);
		}

		/// <summary>
		/// Without a respawn the player stays hidden and bAlive stays false.
		/// </summary>
		private void DieFinishedNoRespawn(WorldSprite objSprite)
		{
			this.Velocity = Vector3.Zero;
			this.Visible = false;
			//defeat
			objCameraController.DrawDamageSquare(0, true);	//clear and become unactive => raising through calc
		}
		#endregion

		#region Respawn
		private void Respawn(bool bFirstTime)
		{
			//choose respawn position
			Vector2 vect2SpawnPoint;
			// The first spawn picks a spawn point by player index; later spawns call GetSpawnPoint
			// with no index.
			if (bFirstTime)
			{
				vect2SpawnPoint = this.objScrGame.GetSpawnPoint(this.iPlayerNumber - 1);
			}
			else
			{
				vect2SpawnPoint = this.objScrGame.GetSpawnPoint();
			}
			this.X = vect2SpawnPoint.X;
			this.Y = vect2SpawnPoint.Y;
			// Sets the stored previous position to the new spot instead of the death location.
			this.fXPrevious = this.X;
			this.fYPrevious = this.Y;

			ChangeSprite(Info.objContent.aniChaRespawn, false, this.RespawnFinished);
			// Made visible again because the death callback hid it; bAlive stays false until
			// RespawnFinished.
			this.Visible = true;
		}

		/// <summary>
		/// Resets both facings to right, health to 100 and state to idle, then enables input.
		/// </summary>
		private void RespawnFinished(WorldSprite objSprite)
		{
			this.ChangeSprite(Info.objContent.texChaBodyIdle);
			this.objLegs.Visible = true;
			this.objLegs.ChangeSprite(Info.objContent.texChaLegsIdle, false);

			this.bLegsFaceRight = true;
			this.bBodyFaceRight = true;
			this.iHealth = 100;
			this.bAlive = true;
			this.enuPS_CurrentState = enuPlayerState.idle;
			this.objWeaponManager.PlayerRespawn();
		}
		#endregion

		#region Events from Game
		public void ScrGame_RecoverHealth()
		{
			// Registers RecoverHealth with the shared timer controller, passing 1 and false.
			Info.objTimerController.SubscribeTimer(this.RecoverHealth, 1d, false);
		}

		private void RecoverHealth()
		{
			// Restores half the missing health, rounded down by integer division: 60 becomes 80,
			// and 99 stays 99.
			this.iHealth += (100 - this.iHealth) / 2;
		}
		#endregion

		#endregion

	}
}
