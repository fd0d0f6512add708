/*
 * Runs one frame of alien behaviour and wave progression. EnemyActivity rebuilds the shared
 * mAlienBullets list and updates each alien type that has members. It resolves player shots
 * against that type and, while the player is alive, checks rams and enemy fire. Attackers that
 * finish attacking a base are turned into fighters. The wave ends once no attackers, fighters,
 * bombers, carriers or falken remain. The file also tears down the enemy objects, handles keyboard
 * shortcuts, and matches attackers to bases.
 */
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

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        private void EnemyActivity()
        {
            // The list is rebuilt from scratch every frame, so it holds only bullets gathered
            // below in this frame.
            mAlienBullets.Clear();

            int I = 0;

            // Bases 0 to 3 get BaseClear every frame, and BaseAlert runs further down only for
            // bases attacked this frame.
            for (; I < 4; I++)
                Base.BaseClear(I);

            if (Attacker.Collisions.Count > 0)
            {
                Attacker.Activity();

                PlayerShotVsAttacker();

                foreach (AxisAlignedRectangle AAR in Attacker.Bullets)
                    mAlienBullets.Add(AAR);

                if (!bPlayerDead)
                {
                    AttackerVsPlayer();
                    AlienBulletsVsPlayer();
                }

                // AttackerFoundBase must link attackers to the bases they touch before the attack
                // flags below are read.
                AttackerFindBase();

                I = Attacker.Collisions.Count - 1;

                // Only one finished attacker per frame becomes a fighter. AddFighterToWave reads
                // the attacker's coordinates by index, so it runs before OneDistroyed.
                for (; I > -1; I--)
                {
                    if (Attacker.IsDoneAttackingBase[I])
                    {
                        AddFighterToWave(I);
                        Attacker.OneDistroyed(I);

                        break;
                    }
                }

                I = Attacker.Collisions.Count - 1;

                for (; I > -1; I--)
                {
                    if (Attacker.IsAttackingBase[I])
                    {
                        Base.BaseAlert(Attacker.BaseUnderAttack[I]);
                    }
                }
            }

            if (Fighter.Collisions.Count > 0)
            {
                Fighter.Activity();

                PlayerShotVsFighter();

                foreach (AxisAlignedRectangle AAR in Fighter.Bullets)
                    mAlienBullets.Add(AAR);

                if (!bPlayerDead)
                {
                    // AlienBulletsVsPlayer is called again after each type adds bullets, so the
                    // list now also holds the attackers' bullets.
                    AlienBulletsVsPlayer();
                    FighterVsPlayer();
                }
            }

            if (Seaker.Collisions.Count > 0)
            {
                Seaker.Activity();

                PlayerShotVsSeaker();

                foreach (AxisAlignedRectangle AAR in Seaker.Bullets)
                    mAlienBullets.Add(AAR);

                if (!bPlayerDead)
                {
                    AlienBulletsVsPlayer();
                    SeakerVsPlayer();
                }
            }

            if (Carrier.Collisions.Count > 0)
            {
                Carrier.Activity();

                PlayerShotVsCarrier();

                if (!bPlayerDead)
                    CarrierVsPlayer();
            }

            // Raptor.Activity runs every frame, even with no raptors present, while the other
            // types are updated only when they have members.
            Raptor.Activity();

            if (Raptor.Collisions.Count > 0)
            {
                PlayerShotVsRaptor();

                // Raptors contribute BulletsAddedThisFrame rather than Bullets.
                foreach (AxisAlignedRectangle AAR in Raptor.BulletsAddedThisFrame)
                    mAlienBullets.Add(AAR);

                if (!bPlayerDead)
                {
                    AlienBulletsVsPlayer();
                    RaptorVsPlayer();
                }
            }

            if (Bomber.Collisions.Count > 0)
            {
                Bomber.Activity();

                PlayerShotVsBomber();

                if (!bPlayerDead)
                {
                    BomberVsPlayer();
                    // Bomber and falken weapons are checked by their own methods instead of
                    // through mAlienBullets.
                    BomberBombsVsPlayer();
                }
            }

            if (Falken.Collisions.Count > 0)
            {
                Falken.Activity();

                PlayerShotVsFalken();

                if (!bPlayerDead)
                {
                    FalkenVsPlayer();
                    FalkenMisslesVsPlayer();
                }
            }

            // Raptors and seakers do not count toward ending the wave; NewWave removes any that
            // remain.
            if (Attacker.Collisions.Count + Fighter.Collisions.Count + Bomber.Collisions.Count + Carrier.Collisions.Count + Falken.Collisions.Count == 0) 
            NewWave();
        }

        /// <summary>
        /// Individual ships are removed first through DistroyAllAliens, then each type object is
        /// destroyed.
        /// </summary>
        private void DistroyEnemyClasses()
        {
            DistroyAllAliens();

            Attacker.Destroy();
            Fighter.Destroy();
            Raptor.Destroy();
            Bomber.Destroy();
            Carrier.Destroy();
            Seaker.Destroy();
            Falken.Destroy();
        }

        /// <summary>
        /// Keyboard shortcuts, polled every frame from Activity. R adds raptors, W and G call
        /// NewWave and NewGame on GlobalData, S recharges the shield by 100, and B adds 100
        /// shielding to each of the four bases.
        /// </summary>
        private void GameTestKeys()
        {
            if (InputManager.Keyboard.KeyPushed(Keys.R))
                AddRaptorsToWave();

            if (InputManager.Keyboard.KeyPushed(Keys.W))
                Data.GlobalData.NewWave();

            if (InputManager.Keyboard.KeyPushed(Keys.S))
                Data.GlobalData.PlayerShieldRecharge(100);

            if (InputManager.Keyboard.KeyPushed(Keys.G))
                Data.GlobalData.NewGame();

            if (InputManager.Keyboard.KeyPushed(Keys.N))
            {
                // N restarts the wave in place: reset the ship, clear the aliens and drone, spawn
                // again, and freeze enemies for two more seconds through fStartTimer. StartWave
                // recreates the drone when PlayerHasDrone is set.
                Player.Reset();

                DistroyAllAliens();
                if (Data.GlobalData.PlayerHasDrone) Drone.Destroy();

                StartWave();

                fStartTimer = (float)TimeManager.CurrentTime + 2.0f;
            }

            if (InputManager.Keyboard.KeyPushed(Keys.B))
            {
                for (int I = 0; I < 4; I++)
                    Data.GlobalData.BaseAddShielding(I, 100);
            }

            if (InputManager.Keyboard.KeyPushed(Keys.D))
            {
                // Creates the drone and sets the flag that Activity, StartWave and Destroy check.
                Drone.CreateDrone("Drone");
                Data.GlobalData.PlayerGotDrone();
            }
        }

        /// <summary>
        /// Every attacker is tested against every base shape. An attacker touching several bases
        /// gets AttackerFoundBase once per base, with base 0 called last.
        /// </summary>
        private void AttackerFindBase()
        {
            for (int I = Attacker.Collisions.Count - 1; I > -1; I--)
            {
                for (int Y = Base.Collision.Count - 1; Y > -1; Y--)
                {
                    if (Attacker.Collisions[I].CollideAgainst(Base.Collision[Y]))
                    {
                        Attacker.AttackerFoundBase(I, Y);
                    }
                }
            }
        }
    }
}
