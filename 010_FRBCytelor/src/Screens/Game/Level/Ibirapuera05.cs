/*
 * Runs the boss level on a single view: Initialize loads backgrounds, ground polygons and enemies
 * from CSV files, then adds the HUD and the player and creates a looping track. Each unpaused
 * frame, Activity updates the player, the enemies and the HUD. Unless the player is dying, it then
 * reads the pause buttons and calls HandleCollision. HandleCollision lands the player on ground,
 * keeps the player inside the view and trades damage with the boss. Once the boss is dead and has
 * stopped animating, the level goes to the main menu. Destroy releases what Initialize built.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FRBCytelor.Entities;
using FRBCytelor.Entities.Enemies;
using FRBCytelor.HUD;
using FRBCytelor.Interfaces;
using FRBCytelor.Objects;
using FRBCytelor.Screens.Menu;
using FRBCytelor.Screens.Popup;
using FRBCytelor.Sprites;

namespace FRBCytelor.Screens.Game.Level
{
    /// <summary>
    /// The boss level, on one fixed view. The player hurts the boss through its hit zone and is hurt
    /// by its tentacle while it strikes. A beaten boss leads back to the main menu; game over reloads
    /// the level. Start or Back pauses.
    /// </summary>
    public class Ibirapuera05 : Screen
    {
        private GameHUD gameHUD;
        private PlayerCharacter player;
        private List<ICharacter> enemies;
        private List<BackgroundLayer> backgrounds;
        private List<Polygon> grounds;
        /// <summary>
        /// Created in Initialize with looping on; Activity resumes or stops it each unpaused frame,
        /// and Destroy disposes it.
        /// </summary>
        private Microsoft.Xna.Framework.Audio.SoundEffectInstance sound;

        public Ibirapuera05() : base("Ibirapuera05") { }

        public override void Initialize()
        {
            SceneObject sceneObject = new SceneObject(mSprites);
            // Paths are built from the content manager name passed to the base constructor, so
            // here they read "Level/Ibirapuera05/BackgroundLocationFile.csv" and so on.
            sceneObject.AddBackground("Level/" + ContentManagerName + "/BackgroundLocationFile.csv", out backgrounds);
            sceneObject.AddSprite("Level/" + ContentManagerName + "/GroundLocationFile.csv", out grounds);
            // The ground rows are written for the 600-high screen; the boss's hit zone hangs from the
            // screen's height, so the ground rises with it (120 at 1280x720) and a normal jump reaches it.
            foreach (Polygon ground in grounds) ground.Parent.Y += GameConstant.Height - 600;
            EnemyFactory enemyFactory = new EnemyFactory(sceneObject.Sprites);
            enemyFactory.AddEnemy("Level/" + ContentManagerName + "/EnemyLocationFile.csv", out enemies);
            gameHUD = new GameHUD(enemyFactory.Sprites);
            // The sprite list is passed from the scene object to the enemy factory to the HUD, and
            // the HUD's list becomes mSprites, which the base Destroy removes; the player's sprite
            // is added to it next.
            mSprites = gameHUD.Sprites;
            player = new PlayerCharacter();
            mSprites.Add(player.CharacterSprite);
            // Puts the camera at half the screen width, the middle of the 0 to Width range that
            // HandleCollision clamps the player to.
            SpriteManager.Camera.X = GameConstant.HalfWidth;
            sound = LevelSound.Ibirapuera05Sound.CreateInstance();
            sound.IsLooped = true;
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            if (!InstructionManager.IsEnginePaused)
            {
                if (player.GameOver)
                {
                    // No return follows, so the rest of this frame's updates still run before the
                    // move.
                    MoveToScreenWithLoading(typeof(Ibirapuera05).FullName);
                }
                player.Activity();
                foreach (ICharacter enemy in enemies)
                {
                    // The boss is given the player's current X before its own Activity runs.
                    if (enemy is BossIbirapueraCharacter boss) boss.PlayerPosX = player.CharacterSprite.X;
                    enemy.Activity();
                }
                gameHUD.SetCustomAbility(player.AbilityButtonX, player.AbilityButtonY);
                gameHUD.Life = player.Life;
                gameHUD.Energy = player.Energy;
                gameHUD.Activity();
                gameHUD.MoveHUD(GameConstant.HudOffset);
                // While the player is dying, the pause buttons, ground landing, damage and the win
                // check are all skipped.
                if (player.CurrentState != Enumerator.CharacterState.Dying)
                {
                    HandleGameInput();
                    HandleCollision();
                }
                // GameConstant.Sound is read every frame, so changing it takes effect on the next
                // unpaused frame; while paused, the track is neither resumed nor stopped here.
                if (GameConstant.Sound) sound.Resume(); else sound.Stop();
            }
            base.Activity(firstTimeCalled);
        }

        private void HandleGameInput()
        {
            Xbox360GamePad pad = InputManager.Xbox360GamePads[0];
            if (pad.ButtonPushed(Xbox360GamePad.Button.Start) || pad.ButtonPushed(Xbox360GamePad.Button.Back))
            {
                InstructionManager.PauseEngine();
                LoadPopup(typeof(PausePopupScreen).FullName, true);
            }
        }

        private void HandleCollision()
        {
            // Cleared first, so it reads Scene only if some ground polygon caught the player this
            // frame.
            player.CurrentCollision = Enumerator.CollisionType.None;
            foreach (Polygon ground in grounds)
            {
                // The player counts as standing only when the push out was upward (Y > 0), meaning
                // it met the ground from above, and its vertical speed is below player.Limit; a
                // side or underside hit still separates the shapes but leaves the state None.
                if (player.CollisionArea.CollideAgainstMove(ground, 0, 1) && player.CollisionArea.LastMoveCollisionReposition.Y > 0
                    && player.CharacterSprite.YVelocity < player.Limit)
                {
                    player.CurrentCollision = Enumerator.CollisionType.Scene;
                }
            }
            // Keeps the player's X within 0 to GameConstant.Width, the one fixed view.
            if (player.CharacterSprite.X < 0) player.CharacterSprite.X = 0;
            if (player.CharacterSprite.X > GameConstant.Width) player.CharacterSprite.X = GameConstant.Width;

            foreach (ICharacter enemy in enemies)
            {
                // Every enemy is cast to the boss, so a CSV row for any other enemy type would
                // throw here.
                BossIbirapueraCharacter boss = (BossIbirapueraCharacter)enemy;
                if (!boss.Alive && !boss.CharacterSprite.Animate)
                {
                    // The beaten boss is gone; the level is won.
                    boss.Destroy();
                    // The break after this is required, because continuing the foreach over the
                    // list it has just changed would throw.
                    enemies.Remove(enemy);
                    MoveToScreenWithLoading(typeof(MainMenuScreen).FullName);
                    break;
                }
                // A dead boss that is still animating neither takes nor deals damage.
                if (!boss.Alive) continue;
                if (player.Attack && !boss.Invincible && player.CollisionAreaAttack.CollideAgainst(boss.HitZoneCollision))
                {
                    // Damage is the player's attack minus the boss's defense; for example, an
                    // attack of 10 against a defense of 4 takes off 6.
                    boss.TakeDamage(player.GetAttack() - EnemyConstant.BossIbirapueraDefense);
                }
                if (boss.Attack && !player.Invincible && player.CollisionArea.CollideAgainst(boss.TentacleAttackCollision))
                {
                    // Damage is the boss's attack minus the player's defense, dealt only while the
                    // boss is attacking and the player is not invincible.
                    player.TakeDamage(EnemyConstant.BossIbirapueraAttack - PlayerConstant.PlayerDefense);
                }
            }
        }

        public override void Destroy()
        {
            // The HUD, player, enemies and ground shapes are released before the base removes the
            // sprite list and the texts.
            gameHUD.Destroy();
            player.Destroy();
            foreach (ICharacter enemy in enemies) enemy.Destroy();
            foreach (Polygon ground in grounds) ShapeManager.Remove(ground);
            sound.Dispose();
            base.Destroy();
        }
    }
}
