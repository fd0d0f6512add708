/*
 * Runs one side-scrolling level screen. Initialize loads the scenery and collision polygons from
 * CSV files, then adds the enemies, a dark overlay, the HUD, the player and a looping sound.
 * Activity drives each frame while the engine is not paused: it updates the player, enemies and
 * HUD, and unless the player is dying it moves the camera and parallax layers, reads the gamepad
 * and resolves collisions. Collisions are checked against ground, dialog waypoints, items, dead
 * zones, enemies and movable objects. Items, waypoints and enemies are removed from their lists as
 * they are used up, and defeated enemies add new items.
 */
namespace FRBCytelor.Screens.Game.Level
{
	public class Ibirapuera02 : Screen
	{
		private FRBCytelor.HUD.GameHUD gameHUD;

		private FRBCytelor.HUD.DebugHUD debugHUD;

		private FRBCytelor.Entities.PlayerCharacter player;

		/// <summary>
		/// Enemies loaded from the level CSV. A dead enemy is removed once its drop has been
		/// spawned.
		/// </summary>
		private System.Collections.Generic.List<FRBCytelor.Interfaces.ICharacter> enemies;

		private System.Collections.Generic.List<FRBCytelor.Entities.BackgroundLayer> backgrounds;

		/// <summary>
		/// Ground polygons. Each parent sprite's Name must parse as a CollisionType, because
		/// GetMass reads the collision behaviour from it.
		/// </summary>
		private System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon> grounds;

		/// <summary>
		/// Item polygons. The parent sprite's Name decides between a life and an energy pickup. The
		/// list grows when enemies drop items and shrinks when items are picked up.
		/// </summary>
		private System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon> items;

		/// <summary>
		/// Polygons that end the run on contact. Unlike the other lists, they are tested whether or
		/// not they are on screen.
		/// </summary>
		private System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon> deadZones;

		/// <summary>
		/// Dialog trigger polygons. Entry i pairs with entry i of allDialogs, and both lists drop
		/// the same index together, so the pairing holds. When this list empties, the level is
		/// finished.
		/// </summary>
		private System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon> waypointDialog;

		private System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon> objects;

		/// <summary>
		/// One text per waypoint. Pages within a text are separated by '|'.
		/// </summary>
		private System.Collections.Generic.List<string> allDialogs;

		private int currentDialogIndex = 0;

		/// <summary>
		/// Overlay sprite kept centred on the player by HandleCamera. It is hidden when DEBUG is
		/// on.
		/// </summary>
		private FlatRedBall.Sprite darkLight;

		private Microsoft.Xna.Framework.Audio.SoundEffectInstance sound;

		/// <summary>
		/// Set when the last waypoint is touched. It is acted on at the start of a later unpaused
		/// frame, after the dialog popup has resumed the engine.
		/// </summary>
		private bool finishLevel = false;

		public Ibirapuera02() : 
				base("Ibirapuera02")
		{
		}

		public override void Initialize()
		{
			// mSprites is threaded through each builder, and each returns its extended list to be
			// assigned back, so this order decides which stage sees which sprites.
			this.BuildScene();
			this.CreateEnemies();
			this.CreateDarkLight();
			this.gameHUD = new FRBCytelor.HUD.GameHUD(this.mSprites);
			this.mSprites = this.gameHUD.Sprites;
			this.player = new FRBCytelor.Entities.PlayerCharacter();
			this.mSprites.Add(this.player.CharacterSprite);
			// debugHUD is created only under DEBUG. Activity, HandleCamera and Destroy check the
			// same flag before using it, so it stays null otherwise.
			if (FRBCytelor.DataTypes.GameConstant.DEBUG) {
				this.debugHUD = new FRBCytelor.HUD.DebugHUD(this.player);
				this.mTexts.Add(this.debugHUD.DebugText);
			}
			this.sound = FRBCytelor.DataTypes.LevelSound.Ibirapuera02Sound.CreateInstance();
			// The instance is created looped here but not played. Activity calls Resume or Stop on
			// it each frame according to the Sound setting.
			this.sound.IsLooped = true;
			base.Initialize();
		}

		public override void Activity(bool firstTimeCalled)
		{
			// While a popup has paused the engine, the whole frame update is skipped, but
			// base.Activity still runs below.
			if ((!FlatRedBall.Instructions.InstructionManager.IsEnginePaused)) {
				// Level change and game over are requested first. The rest of this frame's update
				// still runs afterwards.
				if (this.finishLevel) {
					this.NextLevel();
				}
				if (this.player.GameOver) {
					this.GameOver();
				}
				this.player.Activity();
				foreach (FRBCytelor.Interfaces.ICharacter enemy in enemies) {
					enemy.Activity();
				}
				// The HUD mirrors the player's current ability buttons, life and energy every
				// frame before it redraws.
				this.gameHUD.SetCustomAbility(this.player.AbilityButtonX, this.player.AbilityButtonY);
				this.gameHUD.Life = this.player.Life;
				this.gameHUD.Energy = this.player.Energy;
				this.gameHUD.Activity();
				// Once the player is dying, the camera, input and collisions stop updating, so
				// only the animations and the HUD keep running.
				if ((this.player.CurrentState != FRBCytelor.DataTypes.Enumerator.CharacterState.Dying)) {
					this.HandleCamera();
					this.HandleGameInput();
					this.HandleCollision();
				}
				if (FRBCytelor.DataTypes.GameConstant.DEBUG) {
					this.debugHUD.Character = this.player;
					this.debugHUD.Activity();
				}
				// Checked every frame, so toggling the Sound setting takes effect without
				// reloading the level.
				if (FRBCytelor.DataTypes.GameConstant.Sound) {
					this.sound.Resume();
				}
				else {
					this.sound.Stop();
				}
			}
			base.Activity(firstTimeCalled);
		}

		public override void Destroy()
		{
			this.gameHUD.Destroy();
			this.player.Destroy();
			foreach (FRBCytelor.Interfaces.ICharacter enemy in enemies) {
				enemy.Destroy();
			}
			// debugHUD exists only under DEBUG, so it is destroyed only under that flag.
			if (FRBCytelor.DataTypes.GameConstant.DEBUG) {
				this.debugHUD.Destroy();
			}
			else {
				this.sound.Dispose();
			}
			base.Destroy();
		}

		private void BuildScene()
		{
			FRBCytelor.Objects.SceneObject sceneObject = new FRBCytelor.Objects.SceneObject(this.mSprites);
			sceneObject.AddBackground(("Level/" 
							+ (this.ContentManagerName + "/BackgroundLocationFile.csv")), out this.backgrounds);
			sceneObject.AddSprite(("Level/" 
							+ (this.ContentManagerName + "/GroundLocationFile.csv")), out this.grounds);
			sceneObject.AddSprite(("Level/" 
							+ (this.ContentManagerName + "/ItemLocationFile.csv")), out this.items);
			// The dead-zone overload also takes the scene's screen width and 50.
			sceneObject.AddSprite(("Level/" 
							+ (this.ContentManagerName + "/DeadzoneLocationFile.csv")), sceneObject.ScreenWidth, 50, out this.deadZones);
			// This overload also fills allDialogs with the texts, in the same order as the
			// waypoint polygons.
			sceneObject.AddSprite(("Level/" 
							+ (this.ContentManagerName + "/WaypointDialogLocationFile.csv")), out this.waypointDialog, out this.allDialogs);
			sceneObject.AddSprite(("Level/" 
							+ (this.ContentManagerName + "/ObjectLocationFile.csv")), out this.objects);
			this.mSprites = sceneObject.Sprites;
		}

		/// <summary>
		/// The factory takes the current sprite list and returns it extended with the enemy
		/// sprites, which is then assigned back to mSprites.
		/// </summary>
		private void CreateEnemies()
		{
			FRBCytelor.Entities.Enemies.EnemyFactory enemyFactory = new FRBCytelor.Entities.Enemies.EnemyFactory(this.mSprites);
			enemyFactory.AddEnemy(("Level/" 
							+ (this.ContentManagerName + "/EnemyLocationFile.csv")), out this.enemies);
			this.mSprites = enemyFactory.Sprites;
		}

		private void CreateDarkLight()
		{
			this.darkLight = FRBCytelor.Sprites.SpriteHelper.SpriteFactory("Content/Image/Level/Ibirapuera/dark_light", false);
			// The overlay is hidden in debug builds, presumably so the scene stays visible.
			this.darkLight.Visible = (FRBCytelor.DataTypes.GameConstant.DEBUG == false);
			this.mSprites.Add(this.darkLight);
		}

		private void HandleGameInput()
		{
			// Only the first gamepad is read.
			FlatRedBall.Input.Xbox360GamePad inputDevice = FlatRedBall.Input.InputManager.Xbox360GamePads[0];
			// Either Start or Back pauses the engine before the pause popup loads, so Activity
			// freezes the level until the popup resumes it.
			if ((inputDevice.ButtonPushed(FlatRedBall.Input.Xbox360GamePad.Button.Start) 
						|| inputDevice.ButtonPushed(FlatRedBall.Input.Xbox360GamePad.Button.Back))) {
				FlatRedBall.Instructions.InstructionManager.PauseEngine();
				this.LoadPopup(typeof(FRBCytelor.Screens.Popup.PausePopupScreen).FullName, true);
			}
			// Debug shortcuts, repeated while the button is held: DPad left costs 10 life, and
			// DPad right restores 10 life and 10 energy. Left wins if both are held.
			if (FRBCytelor.DataTypes.GameConstant.DEBUG) {
				if (inputDevice.ButtonRepeatRate(FlatRedBall.Input.Xbox360GamePad.Button.DPadLeft)) {
					this.player.TakeDamage(10);
				}
				else {
					if (inputDevice.ButtonRepeatRate(FlatRedBall.Input.Xbox360GamePad.Button.DPadRight)) {
						this.player.AddLife(10);
						this.player.AddEnergy(10);
					}
				}
			}
		}

		private void HandleCollision()
		{
			// Movement permissions and RealCollision are reset to their defaults at the start of
			// every frame. The passes below may then revoke them.
			bool solidCollision = false;
			this.player.CanMoveLeft = true;
			this.player.CanMoveRight = true;
			this.player.RealCollision = true;
			System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon>.Enumerator groundEnumerator = this.grounds.GetEnumerator();
			try {
				for (; groundEnumerator.MoveNext(); ) {
					FlatRedBall.Math.Geometry.Polygon collision = groundEnumerator.Current;
					// Off-screen ground is skipped to keep the per-frame cost tied to what is
					// visible.
					if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(collision)) {
						FlatRedBall.Sprite sprite = ((FlatRedBall.Sprite)(collision.Parent));
						float thisMass;
						float otherMass;
						FRBCytelor.DataTypes.Enumerator.CollisionType type;
						// The polygon's type and the two mass weights for the push-out come from
						// the parent sprite's Name.
						this.GetMass(sprite, out thisMass, out otherMass, out type);
						if (player.CollisionArea.CollideAgainstMove(collision, thisMass, otherMass)) {
							// A positive Y reposition means the player was pushed up, that is, the
							// player landed on top of the polygon. The landing counts only when
							// YVelocity is below player.Limit.
							if ((player.CollisionArea.LastMoveCollisionReposition.Y > 0)) {
								if ((player.CharacterSprite.YVelocity < player.Limit)) {
									// Platforms and traps bounce the player upward. A platform
									// gives half the trap velocity and starts gamepad vibration.
									if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Platform)) {
										player.CharacterSprite.YVelocity = (FRBCytelor.DataTypes.PlayerConstant.PlayerTrapYVelocity / 2);
										this.StartVibration();
									}
									else {
										if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Trap)) {
											player.CharacterSprite.YVelocity = FRBCytelor.DataTypes.PlayerConstant.PlayerTrapYVelocity;
										}
									}
									solidCollision = true;
								}
							}
							else {
								if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Stone)) {
									if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
										player.CanMoveRight = false;
									}
									else {
										if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)) {
											player.CanMoveLeft = false;
										}
									}
								}
								player.RealCollision = false;
								this.StopVibration();
							}
						}
						else {
							this.StopVibration();
						}
					}
				}
			}
			finally {
				groundEnumerator.Dispose();
			}
			// CurrentCollision becomes Scene only if at least one ground polygon gave a valid
			// landing this frame. Otherwise it is None.
			player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.None;
			if (solidCollision) {
				player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
			}
			System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon>.Enumerator waypointEnumerator = this.waypointDialog.GetEnumerator();
			try {
				for (; waypointEnumerator.MoveNext(); ) {
					FlatRedBall.Math.Geometry.Polygon collision = waypointEnumerator.Current;
					// Touching a waypoint shows its own entry of allDialogs (paired by index),
					// split into pages on '|'.
					if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(collision)) {
						if (player.CollisionArea.CollideAgainst(collision)) {
							this.Dialogs = new System.Collections.Generic.List<string>();
							// The dialog text is looked up by the polygon's index before the
							// polygon is removed, because removal would shift the indices.
							this.Dialogs.AddRange(this.allDialogs[this.waypointDialog.IndexOf(collision)].Split('|'));
							this.allDialogs.RemoveAt(this.waypointDialog.IndexOf(collision));
							// The engine is paused before the popup loads, so the level stops
							// updating while the dialog is shown.
							FlatRedBall.Instructions.InstructionManager.PauseEngine();
							this.LoadPopup(typeof(FRBCytelor.Screens.Popup.DialogPopupScreen).FullName, true);
							FlatRedBall.SpriteManager.RemoveSprite(((FlatRedBall.Sprite)(collision.Parent)));
							FlatRedBall.Math.Geometry.ShapeManager.Remove(collision);
							this.waypointDialog.Remove(collision);
							// Touching the last remaining waypoint marks the level as finished.
							if ((this.waypointDialog.Count == 0)) {
								this.finishLevel = true;
							}
							// The list was just modified. Continuing the enumeration would make
							// List's enumerator throw, so at most one waypoint fires per frame.
							break;
						}
					}
				}
			}
			finally {
				waypointEnumerator.Dispose();
			}
			System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon>.Enumerator itemEnumerator = this.items.GetEnumerator();
			try {
				for (; itemEnumerator.MoveNext(); ) {
					FlatRedBall.Math.Geometry.Polygon collision = itemEnumerator.Current;
					if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(collision)) {
						if (player.CollisionArea.CollideAgainst(collision)) {
							FlatRedBall.Sprite sprite = ((FlatRedBall.Sprite)(collision.Parent));
							// The sprite's Name is compared with the ItemType names. A sprite
							// matching neither is still removed, but gives nothing.
							if (sprite.Name.Equals(FRBCytelor.DataTypes.Enumerator.ItemType.Life.ToString())) {
								player.AddLife(FRBCytelor.DataTypes.GameConstant.LifeItem);
							}
							else {
								if (sprite.Name.Equals(FRBCytelor.DataTypes.Enumerator.ItemType.Energy.ToString())) {
									player.AddEnergy(FRBCytelor.DataTypes.GameConstant.EnergyItem);
								}
							}
							FlatRedBall.SpriteManager.RemoveSprite(sprite);
							FlatRedBall.Math.Geometry.ShapeManager.Remove(collision);
							this.items.Remove(collision);
							// Leaves the loop because items was modified, so at most one item is
							// collected per frame.
							break;
						}
					}
				}
			}
			finally {
				itemEnumerator.Dispose();
			}
			System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon>.Enumerator deadZoneEnumerator = this.deadZones.GetEnumerator();
			try {
				for (; deadZoneEnumerator.MoveNext(); ) {
					FlatRedBall.Math.Geometry.Polygon collision = deadZoneEnumerator.Current;
					// Any contact restarts the level through GameOver, which reloads this same
					// screen.
					if (player.CollisionArea.CollideAgainst(collision)) {
						this.GameOver();
					}
				}
			}
			finally {
				deadZoneEnumerator.Dispose();
			}
			foreach (FRBCytelor.Interfaces.ICharacter enemy in enemies) {
				// A dead enemy whose death animation has finished drops its items and is removed.
				if (((!enemy.CharacterSprite.Animate) 
							&& (!enemy.Alive))) {
					// Items are dropped on the side the player faces. For example, facing right
					// with the enemy at X=400 gives life at 450 and energy at 550, and a Medium
					// enemy adds life at 570 and energy at 470. Facing left mirrors these offsets.
					if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
						this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Life, (enemy.CharacterSprite.X + 50), enemy.CharacterSprite.Y);
						this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Energy, (enemy.CharacterSprite.X + 150), enemy.CharacterSprite.Y);
						if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Medium)) {
							this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Life, (enemy.CharacterSprite.X + 170), enemy.CharacterSprite.Y);
							this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Energy, (enemy.CharacterSprite.X + 70), enemy.CharacterSprite.Y);
						}
					}
					else {
						this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Life, (enemy.CharacterSprite.X - 50), enemy.CharacterSprite.Y);
						this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Energy, (enemy.CharacterSprite.X - 150), enemy.CharacterSprite.Y);
						if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Medium)) {
							this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Life, (enemy.CharacterSprite.X - 170), enemy.CharacterSprite.Y);
							this.CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType.Energy, (enemy.CharacterSprite.X - 70), enemy.CharacterSprite.Y);
						}
					}
					// Removing during the foreach requires the break that follows. This also means
					// only one dead enemy is handled per frame.
					this.enemies.Remove(enemy);
					break;
				}
				else {
					if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(enemy.CollisionArea)) {
						if (enemy.Alive) {
							// A successful hit ends the enemy loop for this frame. At most one
							// enemy takes damage per frame, and the contact-damage and facing
							// logic below is skipped for that frame.
							if (player.Attack) {
								if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Small)) {
									if (this.PlayerAttackEnemy(enemy, player.GetAttack(), FRBCytelor.DataTypes.EnemyConstant.SmallEnemyDefense)) {
										break;
									}
								}
								if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Medium)) {
									if (this.PlayerAttackEnemy(enemy, player.GetAttack(), FRBCytelor.DataTypes.EnemyConstant.MediumEnemyDefense)) {
										break;
									}
								}
							}
							// Contact damage is the enemy's attack minus the player's defense and
							// is applied every frame while they overlap. For example, a
							// hypothetical attack of 15 against a defense of 5 costs 5 life per
							// overlapping frame.
							if ((player.Invincible == false)) {
								if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Small)) {
									if ((enemy.Alive 
												&& this.player.CollisionArea.CollideAgainst(enemy.CollisionArea))) {
										player.TakeDamage((FRBCytelor.DataTypes.EnemyConstant.SmallEnemyAttack - FRBCytelor.DataTypes.PlayerConstant.PlayerDefense));
									}
								}
								else {
									if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Medium)) {
										if ((enemy.Alive 
													&& this.player.CollisionArea.CollideAgainst(enemy.CollisionArea))) {
											enemy.CurrentState = FRBCytelor.DataTypes.Enumerator.CharacterState.Attacking;
											player.TakeDamage((FRBCytelor.DataTypes.EnemyConstant.MediumEnemyAttack - FRBCytelor.DataTypes.PlayerConstant.PlayerDefense));
										}
									}
								}
							}
							// Medium enemies turn to face the player whenever they are alive and
							// on screen.
							if ((enemy.EnemyType == FRBCytelor.DataTypes.Enumerator.EnemyType.Medium)) {
								if ((player.CharacterSprite.X > enemy.CharacterSprite.X)) {
									enemy.Direction = FRBCytelor.DataTypes.Enumerator.Direction.Right;
								}
								else {
									enemy.Direction = FRBCytelor.DataTypes.Enumerator.Direction.Left;
								}
							}
						}
					}
				}
			}
			// From here on, only the objects decide horizontal blocking. Any blocking set by the
			// ground pass is cleared, and solidCollision now tracks landing on an object.
			player.CanMoveLeft = true;
			player.CanMoveRight = true;
			solidCollision = false;
			System.Collections.Generic.List<FlatRedBall.Math.Geometry.Polygon>.Enumerator objectEnumerator = this.objects.GetEnumerator();
			try {
				for (; objectEnumerator.MoveNext(); ) {
					FlatRedBall.Math.Geometry.Polygon collision = objectEnumerator.Current;
					if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(collision)) {
						FlatRedBall.Sprite sprite = ((FlatRedBall.Sprite)(collision.Parent));
						// Y is saved and restored around the push-out, so any vertical shift of
						// the object's sprite is undone and only horizontal movement remains.
						float oldY = sprite.Y;
						float thisMass;
						float otherMass;
						FRBCytelor.DataTypes.Enumerator.CollisionType type;
						this.GetMass(sprite, out thisMass, out otherMass, out type);
						if (player.CollisionArea.CollideAgainstMove(collision, thisMass, otherMass)) {
							if ((player.CollisionArea.LastMoveCollisionReposition.Y > 0)) {
								if ((player.CharacterSprite.YVelocity < player.Limit)) {
									// Landing on an object adds to the ground result. This pass
									// can set CurrentCollision to Scene but never clears it.
									player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
									solidCollision = true;
								}
							}
							else {
								if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Stone)) {
									if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
										player.CanMoveRight = false;
									}
									else {
										if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)) {
											player.CanMoveLeft = false;
										}
									}
								}
							}
						}
						sprite.Y = oldY;
					}
				}
			}
			finally {
				objectEnumerator.Dispose();
			}
			// This pass runs only when the player is not standing on an object. Every ordered pair
			// of distinct on-screen objects is checked, so 5 objects cost 20 pair tests.
			if ((solidCollision == false)) {
				for (int i = 0; (i < this.objects.Count); i++) {
					for (int j = 0; (j < this.objects.Count); j++) {
						if ((((i != j) 
										&& (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(this.objects[i]) 
										&& FRBCytelor.Sprites.PolygonHelper.IsOnScreen(this.objects[j]))) 
										&& this.objects[i].CollideAgainstMove(this.objects[j], 0, 1))) {
							// objects[i] has just been pushed out of objects[j]. The player is
							// then resolved against objects[i] with fixed masses 0 and 1, and any
							// side contact blocks the facing direction, whatever the object's
							// type.
							FlatRedBall.Math.Geometry.Polygon collision = this.objects[i];
							FlatRedBall.Sprite sprite = ((FlatRedBall.Sprite)(collision.Parent));
							float oldY = sprite.Y;
							float thisMass;
							float otherMass;
							FRBCytelor.DataTypes.Enumerator.CollisionType type;
							this.GetMass(sprite, out thisMass, out otherMass, out type);
							if (player.CollisionArea.CollideAgainstMove(collision, 0, 1)) {
								if ((player.CollisionArea.LastMoveCollisionReposition.Y > 0)) {
									if ((player.CharacterSprite.YVelocity < player.Limit)) {
										player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
									}
								}
								else {
									if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
										player.CanMoveRight = false;
									}
									else {
										if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)) {
											player.CanMoveLeft = false;
										}
									}
								}
							}
							sprite.Y = oldY;
						}
					}
				}
			}
		}

		private void HandleCamera()
		{
			// The camera follows the player only after they pass half the client width. Before
			// that, it stays pinned at half width and the HUD sits at its base offset.
			if ((this.player.CharacterSprite.X >= (FlatRedBall.FlatRedBallServices.ClientWidth / 2))) {
				FlatRedBall.SpriteManager.Camera.X = this.player.CharacterSprite.X;
				this.gameHUD.MoveHUD(((this.player.CharacterSprite.X 
								- FRBCytelor.DataTypes.GameConstant.HalfWidth) + FRBCytelor.DataTypes.GameConstant.HudOffset));
				if (FRBCytelor.DataTypes.GameConstant.DEBUG) {
					this.debugHUD.DebugText.X = (this.player.CharacterSprite.X + (FRBCytelor.DataTypes.GameConstant.HalfWidth / 2));
				}
				// Parallax layers scroll only while the player is moving.
				if ((this.player.Stopped == false)) {
					foreach (FRBCytelor.Entities.BackgroundLayer layer in this.backgrounds) {
						// Each layer stays anchored to the camera's left edge, offset by its own
						// accumulated Count. For example, layer 2 after 10 frames moving right has
						// Count 12.5, so it sits 12.5 units left of its anchor.
						layer.Background.X = (layer.X 
									+ ((FlatRedBall.SpriteManager.Camera.X 
									- FRBCytelor.DataTypes.GameConstant.HalfWidth) 
									- layer.Count));
						// Each layer accumulates at its own speed: 0.075, 1, 1.25 or 1.5 per
						// frame. Layers numbered outside 0–3 keep their Count and move with the
						// camera.
						if ((layer.Layer == 0)) {
							layer.Count = this.HandleBackground(layer.Count, 0.075F);
						}
						else {
							if ((layer.Layer == 1)) {
								layer.Count = this.HandleBackground(layer.Count, 1);
							}
							else {
								if ((layer.Layer == 2)) {
									layer.Count = this.HandleBackground(layer.Count, 1.25F);
								}
								else {
									if ((layer.Layer == 3)) {
										layer.Count = this.HandleBackground(layer.Count, 1.5F);
									}
								}
							}
						}
					}
				}
			}
			else {
				FlatRedBall.SpriteManager.Camera.X = (FlatRedBall.FlatRedBallServices.ClientWidth / 2);
				this.gameHUD.MoveHUD(FRBCytelor.DataTypes.GameConstant.HudOffset);
			}
			this.darkLight.X = this.player.CharacterSprite.X;
			this.darkLight.Y = this.player.CharacterSprite.Y;
		}

		/// <summary>
		/// Count grows by amount when the player faces right and may move right, and shrinks when
		/// the player faces left and may move left. When the player is blocked, Count is unchanged,
		/// so the layer stops sliding.
		/// </summary>
		private float HandleBackground(float count, float amount)
		{
			if (((this.player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right) 
						&& this.player.CanMoveRight)) {
				count = (count 
							+ amount);
			}
			else {
				if (((this.player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left) 
							&& this.player.CanMoveLeft)) {
					count = (count 
								- amount);
				}
			}
			return count;
		}

		private void GameOver()
		{
			// Restarts the level by reloading this same screen.
			this.MoveToScreenWithLoading(typeof(Ibirapuera02).FullName);
		}

		private void NextLevel()
		{
			this.MoveToScreenWithLoading(typeof(Ibirapuera05).FullName);
		}

		/// <summary>
		/// Damage counts only if the enemy is not invincible, the player's attack area touches it,
		/// and the enemy lies on the side the player faces, judged by X against the attack area.
		/// The result tells the caller whether a hit happened.
		/// </summary>
		private bool PlayerAttackEnemy(FRBCytelor.Interfaces.ICharacter enemy, float damage, float defense)
		{
			if (((enemy.Invincible == false) 
						&& this.player.CollisionAreaAttack.CollideAgainst(enemy.CollisionArea))) {
				if ((this.player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
					if ((enemy.CollisionArea.Position.X > this.player.CollisionAreaAttack.Position.X)) {
						// Damage is the attack minus the enemy type's defense. For example, a
						// hypothetical attack of 30 against a defense of 10 deals 20.
						enemy.TakeDamage((damage - defense));
						return true;
					}
				}
				else {
					if ((this.player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)) {
						if ((enemy.CollisionArea.Position.X < this.player.CollisionAreaAttack.Position.X)) {
							enemy.TakeDamage((damage - defense));
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a pickup sprite at (x, y) with a collision polygon half the texture's size and
		/// appends it to items, so it can be collected from the next collision pass.
		/// </summary>
		private void CreateItemAt(FRBCytelor.DataTypes.Enumerator.ItemType itemType, float x, float y)
		{
			FlatRedBall.Sprite sprite = new FlatRedBall.Sprite();
			switch (itemType) {
				case FRBCytelor.DataTypes.Enumerator.ItemType.Life:
					sprite = FRBCytelor.Sprites.SpriteHelper.ItemFactory(FRBCytelor.DataTypes.Enumerator.ItemType.Life, x, y, false);
					break;
				case FRBCytelor.DataTypes.Enumerator.ItemType.Energy:
					sprite = FRBCytelor.Sprites.SpriteHelper.ItemFactory(FRBCytelor.DataTypes.Enumerator.ItemType.Energy, x, y, false);
					break;
			}
			this.mSprites.Add(sprite);
			FlatRedBall.Math.Geometry.Polygon collision = FRBCytelor.Sprites.PolygonHelper.PolygonFactory((sprite.Texture.Width / 2), (sprite.Texture.Height / 2));
			sprite.SetCollision(collision);
			// Collision outlines are shown only in debug builds.
			collision.Visible = FRBCytelor.DataTypes.GameConstant.DEBUG;
			this.items.Add(collision);
		}

		private void StartVibration()
		{
			// Vibration uses the first gamepad at 0.1 on both motors, and only when vibration is
			// enabled.
			if (FRBCytelor.DataTypes.GameConstant.Vibration) {
				FlatRedBall.Input.InputManager.Xbox360GamePads[0].SetVibration(0.1F, 0.1F);
			}
		}

		private void StopVibration()
		{
			if (FRBCytelor.DataTypes.GameConstant.Vibration) {
				FlatRedBall.Input.InputManager.Xbox360GamePads[0].SetVibration(0, 0);
			}
		}

		private bool GroundCollision(int index)
		{
			FlatRedBall.Math.Geometry.Polygon collision = this.grounds[index];
			player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.None;
			player.RealCollision = true;
			if (FRBCytelor.Sprites.PolygonHelper.IsOnScreen(collision)) {
				FlatRedBall.Sprite sprite = ((FlatRedBall.Sprite)(collision.Parent));
				float thisMass;
				float otherMass;
				FRBCytelor.DataTypes.Enumerator.CollisionType type;
				this.GetMass(sprite, out thisMass, out otherMass, out type);
				if (player.CollisionArea.CollideAgainstMove(collision, thisMass, otherMass)) {
					if ((player.CollisionArea.LastMoveCollisionReposition.Y > 0)) {
						if ((player.CharacterSprite.YVelocity < player.Limit)) {
							if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Platform)) {
								player.CharacterSprite.YVelocity = (FRBCytelor.DataTypes.PlayerConstant.PlayerTrapYVelocity / 2);
								this.StartVibration();
							}
							else {
								if ((type == FRBCytelor.DataTypes.Enumerator.CollisionType.Trap)) {
									player.CharacterSprite.YVelocity = FRBCytelor.DataTypes.PlayerConstant.PlayerTrapYVelocity;
								}
							}
							player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
						}
					}
					else {
						player.RealCollision = false;
						this.StopVibration();
					}
					return false;
				}
				else {
					this.StopVibration();
				}
			}
			return true;
		}

		private void NextGroundCollision(int index)
		{
			if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Right)) {
				if (((index + 1) 
							< this.grounds.Count)) {
					FlatRedBall.Math.Geometry.Polygon collisionNext = this.grounds[(index + 1)];
					if (player.CollisionArea.CollideAgainst(collisionNext)) {
						if ((this.grounds[index].Y != collisionNext.Y)) {
							player.RepositionAt(-1, 0);
							player.CanMoveRight = false;
							player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
						}
						else {
							player.CharacterSprite.YVelocity = 0;
						}
					}
				}
			}
			else {
				if ((player.Direction == FRBCytelor.DataTypes.Enumerator.Direction.Left)) {
					if (((index - 1) 
								>= 0)) {
						FlatRedBall.Math.Geometry.Polygon collisionNext = this.grounds[(index - 1)];
						if (player.CollisionArea.CollideAgainst(collisionNext)) {
							if ((this.grounds[index].Y != collisionNext.Y)) {
								player.RepositionAt(1, 0);
								player.CanMoveLeft = false;
								player.CurrentCollision = FRBCytelor.DataTypes.Enumerator.CollisionType.Scene;
							}
							else {
								player.CharacterSprite.YVelocity = 0;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The sprite's Name is parsed into a CollisionType. Enum.Parse throws if the name is not a
		/// member. A type not listed below leaves both masses at 0.
		/// </summary>
		private void GetMass(FlatRedBall.Sprite sprite, out float thisMass, out float otherMass, out FRBCytelor.DataTypes.Enumerator.CollisionType collisionType)
		{
			collisionType = ((FRBCytelor.DataTypes.Enumerator.CollisionType)(System.Enum.Parse(typeof(FRBCytelor.DataTypes.Enumerator.CollisionType), sprite.Name)));
			thisMass = 0;
			otherMass = 0;
			switch (collisionType) {
				// Ground and stone use masses 0 and 1, platforms and traps use 1 and 4, and boxes
				// use 1 and 1. These weights are passed to CollideAgainstMove to split the
				// push-out between the player and the polygon.
				case FRBCytelor.DataTypes.Enumerator.CollisionType.Ground:
				case FRBCytelor.DataTypes.Enumerator.CollisionType.Stone:
					thisMass = 0;
					otherMass = 1;
					break;
				case FRBCytelor.DataTypes.Enumerator.CollisionType.Platform:
					thisMass = 1;
					otherMass = 4;
					break;
				case FRBCytelor.DataTypes.Enumerator.CollisionType.Trap:
					thisMass = 1;
					otherMass = 4;
					break;
				case FRBCytelor.DataTypes.Enumerator.CollisionType.Box:
					thisMass = 1;
					otherMass = 1;
					break;
			}
		}
	}
}
