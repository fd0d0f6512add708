/*
 * Detects and resolves the collisions between the player's ship, its shots, the drone and the
 * seven alien types, and handles the player's death. The player-shot methods pair each bullet
 * added this frame with each enemy of one type, remove every touching bullet, then damage or
 * destroy a single enemy. The enemy-versus-player methods take the first overlap found and pass a
 * fixed damage to PlayerHit. Lists are walked from the last index down, so entries removed during
 * a loop do not shift the indices still to be visited. PlayerHit sets bPlayerDead and fTimer,
 * which Activity reads to switch to the game-over screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Entities;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Input;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        /// <summary>
        /// Right Control spends one smart bomb and destroys every enemy whose X lies strictly
        /// inside CameraX ± ViewWidth/2. For example, ViewWidth 800 and CameraX 100 cover X from
        /// -300 to 500. Y is not tested, so anything in that horizontal band is hit.
        /// </summary>
        private void PlayerSmartBomb()
        {
            if (InputManager.Keyboard.KeyPushed(Keys.RightControl))
            {
                // With no bombs left, the key press does nothing.
                if (Data.GlobalData.PlayerSmartBombs > 0)
                {
                    Data.GlobalData.UsedSmartBomb();

                    // Each type is swept from its last index down to 0, so an entry removed by the
                    // destroy call leaves the lower indices still valid.
                    int nTemp = Seaker.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Seaker.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Seaker.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitSeaker(nTemp);
                            Seaker.OneDistroyed(nTemp);
                        }
                    }

                    nTemp = Attacker.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Attacker.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Attacker.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitAttacker(nTemp);
                            Attacker.OneDistroyed(nTemp);
                        }
                    }

                    nTemp = Fighter.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Fighter.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Fighter.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitFighter(nTemp);
                            Fighter.OneDistroyed(nTemp);
                        }
                    }

                    nTemp = Bomber.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Bomber.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Bomber.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitBomber(nTemp);
                            Bomber.OneDistroyed(nTemp);
                        }
                    }

                    nTemp = Falken.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Falken.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Falken.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitFalken(nTemp);
                            // Falken and carriers are removed through Distroyed; the other types
                            // use OneDistroyed.
                            Falken.Distroyed(nTemp);
                        }
                    }

                    nTemp = Raptor.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Raptor.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Raptor.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitRaptor(nTemp);
                            Raptor.OneDistroyed(nTemp);
                        }
                    }

                    nTemp = Carrier.Collisions.Count - 1;

                    for (; nTemp > -1; nTemp--)
                    {
                        if (Carrier.Collisions[nTemp].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX && Carrier.Collisions[nTemp].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
                        {
                            HitCarrier(nTemp);
                            // Carriers go last, and their HitCarrier spawns seakers after the
                            // seaker sweep above has finished, so those new seakers survive this
                            // bomb.
                            Carrier.Distroyed(nTemp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks every attacker against every bullet added this frame. Each touching bullet is
        /// removed and credited as a hit, but only one attacker takes damage. Because the outer
        /// loop counts down, Hit ends on the lowest-index attacker that was touched. The damage
        /// amount is PlayerShootDamage, and HitbyPlayer applies it.
        /// </summary>
        private void PlayerShotVsAttacker()
        {
            int Hit = 0;
            // Hitbool records whether anything was hit, because Hit's starting value of 0 is also
            // a valid index.
            bool Hitbool = false;

            for (int nTemp1 = Attacker.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Attacker.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitAttacker(Hit);
                Attacker.HitbyPlayer(Hit, Data.GlobalData.PlayerShootDamage);
            }
        }

        /// <summary>
        /// Same pairing and single-target rule as PlayerShotVsAttacker, applied to fighters with
        /// PlayerShootDamage.
        /// </summary>
        private void PlayerShotVsFighter()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Fighter.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Fighter.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitFighter(Hit);
                Fighter.HitbyPlayer(Hit, Data.GlobalData.PlayerShootDamage);
            }
        }

        /// <summary>
        /// Same pairing and single-target rule, applied to bombers.
        /// </summary>
        private void PlayerShotVsBomber()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Bomber.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Bomber.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitBomber(Hit);
                Bomber.HitbyPlayer(Hit, Data.GlobalData.PlayerShootDamage);
            }
        }

        /// <summary>
        /// Carriers are not damaged gradually. The selected carrier is destroyed by any touching
        /// shot, grants 30 experience, and releases seakers through HitCarrier.
        /// </summary>
        private void PlayerShotVsCarrier()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Carrier.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Carrier.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitCarrier(Hit);
                Carrier.Distroyed(Hit);
                Data.GlobalData.PlayerExpPoints += 30;
            }
        }

        /// <summary>
        /// A touching shot destroys one seaker outright, the lowest-index one touched this frame,
        /// and adds 50 experience.
        /// </summary>
        private void PlayerShotVsSeaker()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Seaker.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Seaker.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hitbool = true;

                        Hit = nTemp1;
                    }
                }
            }

            if (Hitbool)
            {
                HitSeaker(Hit);
                Seaker.OneDistroyed(Hit);
                Data.GlobalData.PlayerExpPoints += 50;
            }
        }

        /// <summary>
        /// Falken take PlayerShootDamage through HitbyPlayer, like attackers, fighters and bombers.
        /// </summary>
        private void PlayerShotVsFalken()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Falken.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Falken.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitFalken(Hit);
                Falken.HitbyPlayer(Hit, Data.GlobalData.PlayerShootDamage);
            }
        }

        /// <summary>
        /// A raptor dies to one touching shot and grants 75 experience, the largest award in this
        /// file.
        /// </summary>
        private void PlayerShotVsRaptor()
        {
            int Hit = 0;
            bool Hitbool = false;

            for (int nTemp1 = Raptor.Collisions.Count - 1; nTemp1 > -1; nTemp1--)
            {
                for (int nTemp = Player.BulletsAddedThisFrame.Count - 1; nTemp > -1; nTemp--)
                {
                    if (Player.BulletsAddedThisFrame[nTemp].CollideAgainst(Raptor.Collisions[nTemp1]))
                    {
                        DistroyBullets(nTemp);

                        Hit = nTemp1;

                        Hitbool = true;
                    }
                }
            }

            if (Hitbool)
            {
                HitRaptor(Hit);
                Raptor.OneDistroyed(Hit);
                Data.GlobalData.PlayerExpPoints += 75;
            }
        }

        private void DroneCollisions()
        {
        }

        /// <summary>
        /// Targets are searched only while the drone added no bullet this frame. The first overlap
        /// of the drone's targeting shape with an attacker, fighter, bomber, seaker or falken calls
        /// FoundTarget(true). Each break leaves only that type's loop, so FoundTarget can be called
        /// up to five times in one frame. Carriers and raptors are not tested here.
        /// </summary>
        private void DroneTargetCollisions()
        {
            if (Drone.BulletsAddedThisFrame.Count < 1)
            {
                for (int I = Attacker.Collisions.Count - 1; I > -1; I--)
                {
                    if (Drone.TargetCollision.CollideAgainst(Attacker.Collisions[I]))
                    {
                        Drone.FoundTarget(true);
                        break;
                    }
                }

                for (int I = Fighter.Collisions.Count - 1; I > -1; I--)
                {
                    if (Drone.TargetCollision.CollideAgainst(Fighter.Collisions[I]))
                    {
                        Drone.FoundTarget(true);
                        break;
                    }
                }

                for (int I = Bomber.Collisions.Count - 1; I > -1; I--)
                {
                    if (Drone.TargetCollision.CollideAgainst(Bomber.Collisions[I]))
                    {
                        Drone.FoundTarget(true);
                        break;
                    }
                }

                for (int I = Seaker.Collisions.Count - 1; I > -1; I--)
                {
                    if (Drone.TargetCollision.CollideAgainst(Seaker.Collisions[I]))
                    {
                        Drone.FoundTarget(true);
                        break;
                    }
                }

                for (int I = Falken.Collisions.Count - 1; I > -1; I--)
                {
                    if (Drone.TargetCollision.CollideAgainst(Falken.Collisions[I]))
                    {
                        Drone.FoundTarget(true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Drone bullets are walked from the last one down. For a given bullet, every type is
        /// checked and at most one enemy of each type is hit. Drone shots deal a fixed 5 damage,
        /// while seakers and carriers are destroyed outright. No experience is added on this path.
        /// </summary>
        private void DroneShootCollisions()
        {
            // Hit is declared outside the bullet loop, but the loop ends as soon as it becomes
            // true, so it never carries over to another bullet. At most one drone bullet is
            // resolved per frame.
            bool Hit = false;

            for (int nTemp1 = Drone.BulletsAddedThisFrame.Count - 1; nTemp1 > -1; nTemp1--)
            {
                int nTemp = Attacker.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Attacker.Collisions[nTemp]))
                    {
                        HitAttacker(nTemp);
                        Attacker.HitbyPlayer(nTemp, 5);

                        Hit = true;

                        break;
                    }
                }

                nTemp = Fighter.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Fighter.Collisions[nTemp]))
                    {
                        HitFighter(nTemp);
                        Fighter.HitbyPlayer(nTemp, 5);

                        Hit = true;

                        break;

                    }
                }

                nTemp = Bomber.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Bomber.Collisions[nTemp]))
                    {
                        HitBomber(nTemp);
                        Bomber.HitbyPlayer(nTemp, 5);

                        Hit = true;

                        break;
                    }
                }

                nTemp = Seaker.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Seaker.Collisions[nTemp]))
                    {
                        HitSeaker(nTemp);
                        Seaker.OneDistroyed(nTemp);

                        Hit = true;

                        break;
                    }
                }

                nTemp = Carrier.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Carrier.Collisions[nTemp]))
                    {
                        HitCarrier(nTemp);
                        Carrier.Distroyed(nTemp);

                        Hit = true;

                        break;
                    }
                }

                nTemp = Falken.Collisions.Count - 1;

                for (; nTemp > -1; nTemp--)
                {
                    if (Drone.BulletsAddedThisFrame[nTemp1].CollideAgainst(Falken.Collisions[nTemp]))
                    {
                        HitFalken(nTemp);
                        Falken.HitbyPlayer(nTemp, 5);

                        Hit = true;

                        break;
                    }

                }

                if (Hit)
                {
                    RemoveDroneBullet(nTemp1);
                    break;
                }
            }
        }

        /// <summary>
        /// Only the bullet's shape is handed to ShapeManager. Unlike DistroyBullets, no sprite is
        /// removed and no hit is credited to the player.
        /// </summary>
        private void RemoveDroneBullet(int Bullet)
        {
            ShapeManager.Remove(Drone.BulletsAddedThisFrame[Bullet]);
        }

        /// <summary>
        /// Ramming: the highest-index attacker touching the ship explodes, is destroyed and deals
        /// 50 damage. The break limits this to one ram per frame.
        /// </summary>
        private void AttackerVsPlayer()
        {
            for (int nTemp = Attacker.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Attacker.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitAttacker(nTemp);
                    Attacker.OneDistroyed(nTemp);
                    PlayerHit(50);

                    break;
                }
            }
        }

        /// <summary>
        /// Same rule for fighters, also 50 damage.
        /// </summary>
        private void FighterVsPlayer()
        {
            for (int nTemp = Fighter.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Fighter.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitFighter(nTemp);
                    Fighter.OneDistroyed(nTemp);
                    PlayerHit(50);

                    break;
                }
            }
        }

        /// <summary>
        /// Same rule for bombers, 50 damage. Their bombs are checked separately in
        /// BomberBombsVsPlayer.
        /// </summary>
        private void BomberVsPlayer()
        {
            for (int nTemp = Bomber.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Bomber.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitBomber(nTemp);
                    Bomber.OneDistroyed(nTemp);
                    PlayerHit(50);

                    break;
                }
            }
        }

        /// <summary>
        /// A carrier ram deals 80 damage, the largest fixed amount here, and still releases seakers
        /// through HitCarrier.
        /// </summary>
        private void CarrierVsPlayer()
        {
            for (int nTemp = Carrier.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Carrier.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitCarrier(nTemp);
                    Carrier.Distroyed(nTemp);
                    PlayerHit(80);

                    break;
                }
            }
        }

        /// <summary>
        /// A seaker ram deals 15 damage.
        /// </summary>
        private void SeakerVsPlayer()
        {
            for (int nTemp = Seaker.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Seaker.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitSeaker(nTemp);
                    Seaker.OneDistroyed(nTemp);
                    PlayerHit(15);

                    break;
                }
            }
        }

        /// <summary>
        /// A falken ram deals 60 damage and removes it through Distroyed.
        /// </summary>
        private void FalkenVsPlayer()
        {
            for (int nTemp = Falken.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Falken.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitFalken(nTemp);
                    Falken.Distroyed(nTemp);
                    PlayerHit(60);

                    break;
                }
            }
        }

        /// <summary>
        /// A raptor ram deals 30 damage.
        /// </summary>
        private void RaptorVsPlayer()
        {
            for (int nTemp = Raptor.Collisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Raptor.Collisions[nTemp].CollideAgainst(Player.Collision))
                {
                    HitRaptor(nTemp);
                    Raptor.OneDistroyed(nTemp);
                    PlayerHit(30);

                    break;
                }
            }
        }

        /// <summary>
        /// Runs against the shared mAlienBullets list, which EnemyActivity fills type by type.
        /// Bullets added earlier in the frame are tested again on later calls. One bullet hit per
        /// call is resolved: it gets a stationary explosion (velocity 0, 0), its shape goes to
        /// ShapeManager.Remove, and the player takes 10 damage.
        /// </summary>
        private void AlienBulletsVsPlayer()
        {
            for (int nTemp = mAlienBullets.Count - 1; nTemp > -1; nTemp--)
            {
                if (mAlienBullets[nTemp].CollideAgainst(Player.Collision))
                {
                    Explosions.SetExplosion((int)mAlienBullets[nTemp].X, (int)mAlienBullets[nTemp].Y, 0, 0);
                    ShapeManager.Remove(mAlienBullets[nTemp]);

                    PlayerHit(10);

                    break;
                }
            }
        }

        /// <summary>
        /// Bomber bombs are not in mAlienBullets. BombCollisions and BombSprites share one index
        /// here, so the touching bomb's shape and sprite are both removed, for 30 damage.
        /// </summary>
        private void BomberBombsVsPlayer()
        {
            for (int nTemp = Bomber.BombCollisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Bomber.BombCollisions[nTemp].CollideAgainst(Player.Collision))
                {
                    Explosions.SetExplosion((int)Bomber.BombCollisions[nTemp].X, (int)Bomber.BombCollisions[nTemp].Y, 0, 0);
                    ShapeManager.Remove(Bomber.BombCollisions[nTemp]);
                    SpriteManager.RemoveSprite(Bomber.BombSprites[nTemp]);

                    PlayerHit(30);
                    break;
                }
            }
        }

        /// <summary>
        /// Missile cleanup is left to Falken.MissileHit rather than ShapeManager. A hit deals 25
        /// damage.
        /// </summary>
        private void FalkenMisslesVsPlayer()
        {
            for (int nTemp = Falken.MissileCollisions.Count - 1; nTemp > -1; nTemp--)
            {
                if (Falken.MissileCollisions[nTemp].CollideAgainst(Player.Collision))
                {
                    Explosions.SetExplosion((int)Falken.MissileCollisions[nTemp].X, (int)Falken.MissileCollisions[nTemp].Y, 0, 0);
                    Falken.MissileHit(nTemp);

                    PlayerHit(25);

                    break;
                }
            }
        }

        /// <summary>
        /// Every damage source goes through this method. Player.Hit makes the ship react, and
        /// GlobalData applies the damage. Death is detected only when shield and armor both read
        /// exactly 0; the ship then explodes with its velocity and is destroyed.
        /// </summary>
        private void PlayerHit(int Damage)
        {
            Player.Hit();

            Data.GlobalData.PlayerHit(Damage);

            if (Data.GlobalData.PlayerShield == 0 && Data.GlobalData.PlayerArmor == 0)
            {
                soundPlayerExplodes.Play();

                Explosions.SetExplosion((int)Player.X, (int)Player.Y, (int)Player.XVelocity, (int)Player.YVelocity);
                Player.Destroy();

                // bPlayerDead stops Player.Activity and every ram and enemy-fire check in
                // EnemyActivity. Player shots are still resolved.
                bPlayerDead = true;

                // If CurrentTime is 15.0, Activity switches to GameOverScreen on the first frame
                // after 17.0.
                fTimer = (float)TimeManager.CurrentTime + 2.0f;
            }
        }

        /// <summary>
        /// Credits a hit to the player's statistics, then removes the bullet's shape and its sprite
        /// by the same index. BulletsAddedThisFrame and BulletSpritesAddedThisFrame are treated as
        /// matching lists.
        /// </summary>
        private void DistroyBullets(int i)
        {
            Data.GlobalData.PlayerHitTarget();

            ShapeManager.Remove(Player.BulletsAddedThisFrame[i]);
            SpriteManager.RemoveSprite(Player.BulletSpritesAddedThisFrame[i]);
        }

        /// <summary>
        /// Removes every alien with no explosions, experience or carrier seakers, then empties
        /// mAlienBullets. It is used by the N key and by DistroyEnemyClasses when the screen is
        /// destroyed.
        /// </summary>
        private void DistroyAllAliens()
        {
            int nTemp = Attacker.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Attacker.OneDistroyed(nTemp);
            }

            nTemp = Fighter.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Fighter.OneDistroyed(nTemp);
            }

            nTemp = Bomber.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Bomber.OneDistroyed(nTemp);
            }

            nTemp = Carrier.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Carrier.Distroyed(nTemp);
            }

            nTemp = Seaker.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Seaker.OneDistroyed(nTemp);
            }

            nTemp = Falken.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Falken.Distroyed(nTemp);
            }

            nTemp = Raptor.Collisions.Count - 1;

            for (; nTemp > -1; nTemp--)
            {
                Raptor.OneDistroyed(nTemp);
            }

            // Clear only empties the list itself; the bullet shapes are not passed to ShapeManager
            // here.
            mAlienBullets.Clear();
        }
    }
}
