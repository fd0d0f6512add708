/*
 * Runs a boss enemy. Initialize builds the body, hit zone, HUD and tentacle-attack sprites, and
 * Activity then runs animation followed by behavior; every timer counts calls to Activity rather
 * than seconds. Behavior works as a counter machine: a random roll opens a warning phase that
 * follows the player's X, a tentacle strike comes after it, and then everything resets. TakeDamage
 * lowers life, steps the life-bar frame and starts a flashing invincibility period, and at zero
 * life it calls Killed, which switches HandleAnimation to a falling death. Screen widths under
 * 1280 shrink or shift several sprites and collision sizes.
 */
using System;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics.Animation;
using FRBCytelor.DataTypes;
using static FRBCytelor.DataTypes.Enumerator;
using FlatRedBall.Math.Geometry;
using System.Collections.Generic;
using FRBCytelor.Interfaces;
using FRBCytelor.Sprites;
using FRBCytelor.Locate;
namespace FRBCytelor.Entities.Enemies {
	/// <summary>
	/// Owns six sprites and three collision polygons, and all of them are created by Initialize.
	/// Every other member assumes Initialize has already run, because the sprite fields stay null
	/// until then.
	/// </summary>
	public class BossIbirapueraCharacter : ICharacter {	

		/// <summary>
		/// Filled at the end of Initialize with every sprite this class creates, so callers can
		/// handle them as one group.
		/// </summary>
		private FlatRedBall.SpriteList usedSprites;
		private FlatRedBall.Sprite characterHUD;
		private FlatRedBall.Sprite lifeBarHUD;
		private FlatRedBall.Sprite hitZone;
		private FlatRedBall.Sprite tentacleAttack;
		private FlatRedBall.Sprite warningAttack;
		
		/// <summary>
		/// Collision shapes for the hit zone and the tentacle. Each is created together with its
		/// sprite and handed to that sprite's SetCollision.
		/// </summary>
		private FlatRedBall.Math.Geometry.Polygon hitZoneCollision;
		private FlatRedBall.Math.Geometry.Polygon tentacleAttackCollision;

		public FlatRedBall.SpriteList UsedSprites { get { return this.usedSprites; } }
		public FlatRedBall.Math.Geometry.Polygon HitZoneCollision { get { return this.hitZoneCollision; } }
		public FlatRedBall.Math.Geometry.Polygon TentacleAttackCollision { get { return this.tentacleAttackCollision; } }

		/// <summary>
		/// Spawn position stored by Initialize and read only by CreateAnimation. Rect is the square
		/// collision size that CreateCollision uses on wide screens.
		/// </summary>
		private float posX = 0;
		private float posY = 0;
		private float rect = 0;

		/// <summary>
		/// Must be updated from outside; HandleBehavior copies it into the X of the warning and
		/// tentacle sprites on every call during an attack cycle.
		/// </summary>
		private float playerPosX = 0;

		/// <summary>
		/// Both count calls to HandleBehavior: one measures the invincibility period, the other
		/// measures the warning and strike cycle.
		/// </summary>
		private int invincible_time = 0;
		private int warning_time = 0;

		/// <summary>
		/// Blink picks the tint for the next BlinkSprite pass. Warning is true for the whole
		/// warning-plus-strike cycle, not only while the warning sprite shows.
		/// </summary>
		private Boolean blink = false;
		private Boolean warning = false;

		/// <summary>
		/// Warning is public, so a caller can start or cancel a cycle. Setting it to false
		/// mid-cycle leaves warning_time and the sprites' visibility as they were.
		/// </summary>
		public float PlayerPosX { get{ return this.playerPosX; } set{ this.playerPosX = value; } }
		public Boolean Warning { get{ return this.warning; } set{ this.warning = value; } }

		//INTERFACE CODE //
		#region Variable
		private FlatRedBall.Sprite characterSprite;
		private FlatRedBall.Math.Geometry.Polygon collisionArea;

		/// <summary>
		/// HandleAnimation reacts only to Standing and Dying; any other state leaves the body
		/// sprite untouched.
		/// </summary>
		private CharacterState currentState = CharacterState.Standing;
		private CollisionType currentCollision = CollisionType.None;

		/// <summary>
		/// Starts full and only ever decreases, through TakeDamage; it can go below zero.
		/// </summary>
		private float life = EnemyConstant.BossIbirapueraLife;

		private Boolean invincible = false;
		private Boolean attack = false;
		private Boolean alive = true;

		/// <summary>
		/// Set from Initialize's area argument and exposed through Limit; nothing else in this
		/// class reads it.
		/// </summary>
		private float limit = 0;

		private Direction direction = Direction.Left;
		private EnemyType enemyType = EnemyType.Boss;
		#endregion
		public BossIbirapueraCharacter(){}
		/// <summary>
		/// The order matters: CreateAnimation must come before CreateCollision, because
		/// CreateCollision attaches its polygon to characterSprite. The sprite list can only be
		/// built after all five Create steps have assigned their sprites.
		/// </summary>
		public void Initialize(float x, float y, float area, float collision){

			this.posX = x;
			this.posY = y;
			this.limit = area;
			this.rect = collision;

			this.CreateAnimation();

			this.CreateCollision();

			this.CreateBossHitZone();

			this.CreateCharacterHUD();

			this.CreateBossAttack();

			//create the list of used sprites
			this.usedSprites = new FlatRedBall.SpriteList();

			// Six sprites in all. characterHUD and lifeBarHUD are listed even though they sit at
			// fixed screen positions.
			this.usedSprites.Add(this.characterSprite);
			this.usedSprites.Add(this.characterHUD);
			this.usedSprites.Add(this.lifeBarHUD);
			this.usedSprites.Add(this.hitZone);
			this.usedSprites.Add(this.tentacleAttack);
			this.usedSprites.Add(this.warningAttack);
		}

		#region GetSet
		public FlatRedBall.Sprite CharacterSprite { get { return this.characterSprite; } }
		public FlatRedBall.Math.Geometry.Polygon CollisionArea { get { return this.collisionArea; } }
		public CharacterState CurrentState { get { return this.currentState; } set { this.currentState = value; } }
		public CollisionType CurrentCollision { get { return this.currentCollision; } set { this.currentCollision = value; } }
		public float Life { get { return this.life; } }
		public Boolean Invincible { get { return this.invincible; } }
		public float Limit { get { return this.limit; } }
		public Direction Direction { get { return this.direction; } set { this.direction = value; } }
		public EnemyType EnemyType { get { return this.enemyType; } }
		public Boolean Alive { get { return this.alive; } }
		public Boolean Attack { get { return this.attack; } set { this.attack = value; } }

		#endregion

		#region Attachments

		/// <summary>
		/// Removes the body sprite and the three collision polygons. The other sprites in
		/// UsedSprites stay registered with the managers.
		/// </summary>
		public void Destroy(){

			FlatRedBall.SpriteManager.RemoveSprite(this.characterSprite);
			FlatRedBall.Math.Geometry.ShapeManager.Remove(this.collisionArea);
			FlatRedBall.Math.Geometry.ShapeManager.Remove(this.hitZoneCollision);
			FlatRedBall.Math.Geometry.ShapeManager.Remove(this.tentacleAttackCollision);
		}
		
		/// <summary>
		/// Animation runs first, so a state change made during HandleBehavior takes effect only on
		/// the next call.
		/// </summary>
		public void Activity () {

			this.HandleAnimation();
			this.HandleBehavior();
		}
		
		public void HandleGameInput () {
		}

		public void HandleCollision () {
		}
		
		/// <summary>
		/// Called on every Activity, so the Standing branch reassigns the chain name each time,
		/// picking left or right from Direction.
		/// </summary>
		public void HandleAnimation () {

			switch(this.currentState){

				case CharacterState.Standing:
					
					if(this.direction == Direction.Left)
						this.characterSprite.CurrentChainName = "StandLeft";
					else 
						this.characterSprite.CurrentChainName = "StandRight";

				break;

				case CharacterState.Dying:

					// These add to the velocity rather than set it, so each call speeds the fall
					// up. After 10 calls the body moves at +10 X and -10 Y per second, while the
					// hit zone rises ten times faster.
					this.characterSprite.XVelocity += 1;
					this.characterSprite.YVelocity -= 1;

					this.hitZone.YVelocity += 10;
					// Gone once it has fallen a screen below the view.
					if(this.characterSprite.Y < -GameConstant.Height)
						this.characterSprite.Animate = false;
					
				break;
			}	
		}

		/// <summary>
		/// Builds a 12-frame loop, at 0.1 s per frame about 1.2 s long, then makes a mirrored copy
		/// for the right-facing chain.
		/// </summary>
		public void CreateAnimation(){

			float time = 0.1f;

			FlatRedBall.Graphics.Animation.AnimationChain characterAnimationLeft = new FlatRedBall.Graphics.Animation.AnimationChain();

			characterAnimationLeft.Name = "StandLeft";

			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone00", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone01", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone02", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone03", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone04", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone05", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone06", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone07", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone08", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone09", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone10", time, "Global")); 
			characterAnimationLeft.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss-Half_Cicle/Boss-Alone11", time, "Global")); 

			// The right chain starts as a clone so it has the same frames and timing, and only its
			// FlipHorizontal flags differ.
			FlatRedBall.Graphics.Animation.AnimationChain characterAnimationRight = characterAnimationLeft.Clone();

			characterAnimationRight.Name = "StandRight";

			foreach(FlatRedBall.Graphics.Animation.AnimationFrame frame in characterAnimationRight){
				frame.FlipHorizontal = true;
			}

			// The sprite starts on the left chain, and the right chain is added next so that
			// CurrentChainName can switch between them by name.
			this.characterSprite = FlatRedBall.SpriteManager.AddSprite(characterAnimationLeft);

			this.characterSprite.AnimationChains.Add(characterAnimationRight);

			this.characterSprite.CurrentChainName = "StandLeft";
			// On screens narrower than 1280 the body is drawn at two thirds of its size and moved
			// 400 left and 100 down from the given spawn point.
			this.characterSprite.PixelSize = GameConstant.PixelSize / (GameConstant.Width < 1280 ? 1.5f : 1);
			this.characterSprite.X = this.posX - (GameConstant.Width < 1280 ? 400 : 0);
			this.characterSprite.Y = this.posY - (GameConstant.Width < 1280 ? 100 : 0);
		}

		public void CreateCollision(){
	
			// On narrow screens the Initialize collision argument is ignored and the body
			// collision becomes a fixed 10 by 10.
			this.collisionArea = PolygonHelper.PolygonFactory(GameConstant.Width < 1280 ? 10 : this.rect, GameConstant.Width < 1280 ? 10 : this.rect);

			this.characterSprite.SetCollision(this.collisionArea);
			this.collisionArea.Visible = GameConstant.DEBUG;
		}

		/// <summary>
		/// Handles two independent parts. The attack cycle runs only while alive. The invincibility
		/// flash also runs after death, so a killing blow still completes its flash.
		/// </summary>
		public void HandleBehavior(){

			if(this.alive){

				if(!warning){

					// A new Random is made on every call while the boss is idle.
					System.Random rand = new System.Random();

					// Next(0, 100) returns 0 to 99, so only 96 to 99 pass: 4 chances in 100 on
					// each idle call.
					if(rand.Next(0, 100) > 95){

						this.warning = true;
					}
				}
				else{

					// Worked timeline: the call that starts the cycle only sets warning. On the
					// next calls warning_time goes 1, 2 and up, and the warning sprite shows. When
					// it reaches 100 the strike starts and stays on while it climbs to 150, which
					// is 51 calls. On the following call it is already 150, so the else branch
					// resets.
					if(warning_time < 150){

						warning_time++;

						this.warningAttack.Visible = true;
						this.warningAttack.X = playerPosX;

						// During the strike both the warning and the tentacle move to the player's
						// X on every call, so the attack keeps following the player.
						if(warning_time >= 100){ 

							this.attack = true;
							this.tentacleAttack.Visible = true;
							this.tentacleAttack.X = playerPosX;
						}
					}
					else{

						// This resets everything the cycle changed, so the next random roll starts
						// from a clean, hidden state.
						this.warning = false;
						this.warning_time = 0;

						this.warningAttack.Visible = false;
						this.attack = false;
						this.tentacleAttack.Visible = false;
						// Puts the body animation back to its first frame at the end of each
						// attack cycle.
						this.characterSprite.CurrentFrameIndex = 0;	
					}
				}
			}

			if(this.invincible){

				// Takes PlayerAttackAnimationDelay plus one calls from the first increment: with a
				// delay of 10, warning_time climbs 1 to 10 and then the eleventh call ends the
				// period.
				if(invincible_time >= PlayerConstant.PlayerAttackAnimationDelay){ 

					// Blink is forced to true here only because the toggle below flips it to
					// false. The final BlinkSprite call therefore restores the normal texture
					// colors.
					this.blink = true;

					this.invincible = false;
					this.invincible_time = 0;
				}
				else{
					this.invincible_time++;
				}

				// Alternates on each call, so during invincibility the three sprites switch
				// between a black tint and normal colors every call.
				if(this.blink)
					this.blink = false;
				else
					this.blink = true;

				this.BlinkSprite(this.characterSprite, this.blink);
				this.BlinkSprite(this.hitZone, this.blink);
				this.BlinkSprite(this.tentacleAttack, this.blink);
			}
		}

		/// <summary>
		/// When the flag is true, the sprite is set to Modulate with all colors at zero, which
		/// darkens it. When it is false, the sprite goes back to Texture with colors at one, which
		/// gives its normal look.
		/// </summary>
		private void BlinkSprite(FlatRedBall.Sprite sprite, Boolean originalColor){

			if(originalColor){
				sprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Modulate;
				sprite.Blue = 0f;
				sprite.Green = 0f;
				sprite.Red = 0f;
			}
			else{
				sprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
				sprite.Blue = 1f;
				sprite.Green = 1f;
				sprite.Red = 1f;
			}
		}

		/// <summary>
		/// This method does not check Invincible or Alive itself, so every call lowers life and
		/// restarts the flash.
		/// </summary>
		public void TakeDamage(float amount){
			
			this.life -= amount;

			// Maps life to one of 21 life-bar frames, 0 to 20, in steps of 20 life. For example,
			// life 150 gives 150/20 = 7.5, and Convert.ToInt32 rounds that to the even 8, so the
			// frame is 12. Life 0 gives frame 20, and for life below zero Min caps the frame at
			// 20.
			this.lifeBarHUD.CurrentFrameIndex = Math.Min(20, 20 - Convert.ToInt32(this.life / 20));

			// Blink is set to true so the first flash call after a hit flips it to false, and the
			// hit starts from normal colors.
			this.invincible = true;
			this.blink = true;

			// Every hit at or below zero life calls Killed again, which only repeats the same
			// assignments.
			if(this.life <= 0){

				this.Killed();
			}
		}
		
		/// <summary>
		/// Setting alive to false stops the attack-cycle branch of HandleBehavior. Dying switches
		/// HandleAnimation to the falling motion.
		/// </summary>
		public void Killed(){

			this.currentState = CharacterState.Dying;
			// Clearing attack and warning and hiding both attack sprites keeps a strike that was
			// in progress from staying visible after death.
			this.alive = false;
			this.attack = false;

			this.warning = false;
			this.warningAttack.Visible = false;
			this.tentacleAttack.Visible = false;
		}

		#endregion

		//private code - all the rest //

		private void CreateCharacterHUD(){

			float time = 0.1f;

			FlatRedBall.Graphics.Animation.AnimationChain lifeBarHUDAnimation = new FlatRedBall.Graphics.Animation.AnimationChain();

			lifeBarHUDAnimation.Name = "lifeAnimation";

			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_01", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_02", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_03", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_04", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_05", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_06", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_07", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_08", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_09", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_10", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_11", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_12", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_13", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_14", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_15", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_16", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_17", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_18", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_19", time, "Global"));
			lifeBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame_HP_20", time, "Global"));

			// The life bar's animation is turned off, so its frame changes only when TakeDamage
			// sets CurrentFrameIndex.
			this.lifeBarHUD = FlatRedBall.SpriteManager.AddSprite(lifeBarHUDAnimation);
			this.lifeBarHUD.PixelSize = GameConstant.PixelSize;
			this.lifeBarHUD.X = GameConstant.Width - 448 + (GameConstant.Width < 1280 ? 300 : 0);
			this.lifeBarHUD.Y = GameConstant.Height - 64;
			this.lifeBarHUD.Animate = false;

			FlatRedBall.Graphics.Animation.AnimationChain statusBarHUDAnimation = new FlatRedBall.Graphics.Animation.AnimationChain();

			statusBarHUDAnimation.Name = "characterAnimation";

			statusBarHUDAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/HUD/Boss_Frame", time, "Global"));

			// The frame sprite goes to the same position as the life bar, so the two overlap. On
			// narrow screens both move 300 to the right.
			this.characterHUD = FlatRedBall.SpriteManager.AddSprite(statusBarHUDAnimation);
			this.characterHUD.PixelSize = GameConstant.PixelSize;
			this.characterHUD.X = GameConstant.Width - 448 + (GameConstant.Width < 1280 ? 300 : 0);
			this.characterHUD.Y = GameConstant.Height - 64;
			this.characterHUD.Animate = false;
		}

		/// <summary>
		/// Builds a 25-frame loop, at 0.055 s per frame about 1.4 s long, placed at the horizontal
		/// center near the top of the screen.
		/// </summary>
		private void CreateBossHitZone(){

			float time = 0.055f;

			FlatRedBall.Graphics.Animation.AnimationChain hitZoneAnimation = new FlatRedBall.Graphics.Animation.AnimationChain();

			hitZoneAnimation.Name = "hitZoneAnimation";

			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone00", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone01", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone02", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone03", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone04", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone05", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone06", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone07", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone08", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone09", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone10", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone11", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone12", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone13", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone14", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone15", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone16", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone17", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone18", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone19", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone20", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone21", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone22", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone23", time, "Global")); 
			hitZoneAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Hitzone/Boss_Hitzone24", time, "Global")); 

			this.hitZone = FlatRedBall.SpriteManager.AddSprite(hitZoneAnimation);
			this.hitZone.PixelSize = GameConstant.PixelSize / (GameConstant.Width < 1280 ? 1.5f : 1);
			this.hitZone.X = GameConstant.HalfWidth;
			this.hitZone.Y = GameConstant.Height - 200;

			// The collision is 120 by 250, and on narrow screens its width is halved to 60.
			this.hitZoneCollision = PolygonHelper.PolygonFactory(120 / (GameConstant.Width < 1280 ? 2 : 1), 250);
			this.hitZone.SetCollision(this.hitZoneCollision);
			this.hitZoneCollision.Visible = GameConstant.DEBUG;
		}
	
		/// <summary>
		/// Both sprites start hidden; HandleBehavior shows them and moves them to the player's X
		/// during a cycle.
		/// </summary>
		private void CreateBossAttack(){

			float time = 0.1f;

			FlatRedBall.Graphics.Animation.AnimationChain tentacleAttackAnimation = new FlatRedBall.Graphics.Animation.AnimationChain();

			tentacleAttackAnimation.Name = "tentacleAttackAnimation";

			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk00", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk01", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk02", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk03", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk04", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk05", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk06", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk07", time, "Global"));
			tentacleAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Atk/Boss_Atk08", time, "Global"));

			this.tentacleAttack = FlatRedBall.SpriteManager.AddSprite(tentacleAttackAnimation);
			this.tentacleAttack.PixelSize = GameConstant.PixelSize;
			this.tentacleAttack.X = GameConstant.HalfWidth - 150;
			this.tentacleAttack.Y = 300;
			// 1.57 radians is about a quarter turn, so the tentacle and warning art stand upright.
			this.tentacleAttack.RotationZ = 1.57f;
			this.tentacleAttack.Visible = false;

			// The polygon is created here and handed to the tentacle sprite. Its own Visible
			// follows only the debug flag, not the tentacle's visibility.
			this.tentacleAttackCollision = PolygonHelper.PolygonFactory(300, 30);
			this.tentacleAttack.SetCollision(this.tentacleAttackCollision);
			this.tentacleAttackCollision.Visible = GameConstant.DEBUG;
		
			FlatRedBall.Graphics.Animation.AnimationChain warningAttackAnimation = new FlatRedBall.Graphics.Animation.AnimationChain();

			warningAttackAnimation.Name = "warningAttackAnimation";

			warningAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Warning_Purple/Boss_Warning00", time, "Global"));
			warningAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Warning_Purple/Boss_Warning01", time, "Global"));
			warningAttackAnimation.Add(new AnimationFrame("Content/Image/Enemy/Boss-Ibirapuera/Boss_Warning_Purple/Boss_Warning02", time, "Global"));

			// Uses the same 0.1 s frame time as the tentacle.
			this.warningAttack = FlatRedBall.SpriteManager.AddSprite(warningAttackAnimation);
			this.warningAttack.PixelSize = GameConstant.PixelSize;
			this.warningAttack.X = GameConstant.HalfWidth - 150;
			// The warning sits low on the screen at Y 30, while the tentacle is at Y 300.
			this.warningAttack.Y = 30;
			this.warningAttack.RotationZ = 1.57f;
			this.warningAttack.Visible = false;
		}
	}
}
