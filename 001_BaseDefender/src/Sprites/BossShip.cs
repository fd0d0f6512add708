/*
 * Boss enemy for a world that wraps horizontally between -iWorldWidth and iWorldWidth and is
 * clamped vertically. InitializeBoss must run first: it registers the object and builds the
 * textures, sprites, collision rectangles and bullet lists that the other methods use. Each frame
 * Activity applies drag, places the radar dot, wraps bullets, keeps a mirrored copy at the seam
 * and lets UpdateAI pick a state from the wrapped distance to GameScreen.PlayerShip. The behaviour
 * methods write fXAccel and fYAccel, which UpdateShipMovement copies into the real accelerations.
 * Hit lowers hit points, flashes the shield for a second and destroys the boss below one point.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Textures;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Base_Defender.Data;
using static Base_Defender.Data.Global;
using Base_Defender.Screens;

namespace Base_Defender.Sprites
{
    class BossShip : PositionedObject
    {

        SoundEffect soundFire;
        SoundEffect soundThrustStart;
        SoundEffect soundThrustLoop;

        /// <summary>
        /// Cleared at the start of every movement update and set only when the applied horizontal
        /// acceleration passes ±100, then handed to ShipThrust.
        /// </summary>
        bool bShipThrust = false;
        bool bShieldVisable = false;
        /// <summary>
        /// True whenever thrust is off, so the start sound plays once per burst of thrust.
        /// </summary>
        bool bThrustStart = true;
        /// <summary>
        /// True while the edge sprites and CollisionEdge stand in for the part of the ship across
        /// the wrap seam.
        /// </summary>
        bool bEdgeOn = false;
        bool bAlive = false;
        public bool Alive { get { return bAlive; } }

        /// <summary>
        /// These timers hold absolute deadlines in TimeManager.CurrentTime seconds, not durations.
        /// A timer still at 0 is already due once the game clock has passed zero.
        /// </summary>
        float fThrustTimer = 0;
        float fThrustLoopTimer = 0;
        float fShieldVisableTimer = 0;
        float fFireTimer = 0;

        float fFireRate = 0f;

        /// <summary>
        /// Each AI deadline is now + random(0, rate) + rate/2, so fHuntRate 3 gives 1.5 to 4.5
        /// seconds and fAttackRate 2 gives 1 to 3 seconds.
        /// </summary>
        float fHuntTimer = 0;
        float fHuntRate = 3f;
        float fAttackTimer = 0;
        float fAttackRate = 2f;
        float fWonderTimer = 0;
        float fWonderRate = 5f;
        float fEvadeTimer = 0;
        float fEvadeRate = 3f;
        float fWaitTimer = 0;
        float fWaitMaxRate = 2f;
        /// <summary>
        /// Wait deadlines use fWaitRate, which is reset to fWaitMaxRate whenever a wait ends.
        /// </summary>
        float fWaitRate = 2f;

        /// <summary>
        /// Requested accelerations written by the behaviour methods and copied to XAcceleration and
        /// YAcceleration unless the boss is waiting. SlowShip zeroes fXAccel at the speed cap.
        /// </summary>
        float fXAccel;
        float fYAccel;

        int iShootsFired = 0;
        /// <summary>
        /// Signed speed handed to FireBullet. It is reset to 800 or -800 plus the current XVelocity
        /// whenever the ship thrusts right or left.
        /// </summary>
        int iBulletVolocity = 800;

        /// <summary>
        /// Read once when the object is constructed. iWorldWidth is a half-width, since positions
        /// run from -iWorldWidth to iWorldWidth.
        /// </summary>
        int iWorldWidth = Base_Defender.Data.Global.GameData.WorldWidth;
        int iWorldHight = Base_Defender.Data.Global.GameData.WorldHeight;
        int iRadarWidth = Base_Defender.Data.Global.GameData.RadarWidth;
        int iViewWidth = Base_Defender.Data.Global.GameData.ViewWidth;
        int iViewHight = Base_Defender.Data.Global.GameData.ViewHeight;

        /// <summary>
        /// Cap on horizontal speed in either direction, enforced by SlowShip.
        /// </summary>
        float fMaxBossSpeed = 600;
        float fMaxBossMove = 50;

        /// <summary>
        /// Distance bands: beyond 1800 the boss wanders, from 500 to 1800 it searches, from 100 to
        /// 500 it attacks, and under 100 it evades.
        /// </summary>
        float fMaxBossSearchDistance = 1800;
        float fMaxBossEvadeDistance = 100;
        float fMaxBossAttackDistance = 500;
        /// <summary>
        /// Shifts each band edge by 25 toward the current state. A searching boss switches to
        /// Wander only past 1825, but a wandering one starts searching at 1775 or less, so it does
        /// not flicker at the boundary.
        /// </summary>
        float fMaxBossHysteresis = 50;

        /// <summary>
        /// Wait is not chosen by distance. It follows a hunt or evade move and ends in Wander when
        /// its deadline passes.
        /// </summary>
        AIState BossAIState = AIState.Wander;

        enum AIState 
        {
            Attack,
            Evade,
            Search,
            Wander,
            Wait
        } 

        /// <summary>
        /// rCollision follows the boss. rCollisionEdge is a separate rectangle placed one full
        /// world span away while the ship overlaps a bound, and it carries the edge sprites.
        /// </summary>
        AxisAlignedRectangle rCollision;
        AxisAlignedRectangle rCollisionEdge;
        public AxisAlignedRectangle Collision { get { return rCollision; } }
        public AxisAlignedRectangle CollisionEdge { get { return rCollisionEdge; } }
        /// <summary>
        /// When this is false, CollisionEdge keeps whatever X it was last given.
        /// </summary>
        public bool EdgeOn { get { return bEdgeOn; } }
        /// <summary>
        /// The rectangle and sprite of each shot are appended together in FireBullet, so index i
        /// refers to the same bullet in both lists; DestroyBullet depends on this.
        /// </summary>
        PositionedObjectList<AxisAlignedRectangle> mBullets;
        PositionedObjectList<Sprite> mBulletSprites;
        public PositionedObjectList<AxisAlignedRectangle> Bullets { get { return mBullets; } }
        Sprite spriteShip;
        Sprite spriteShieldOver;
        Sprite spriteShieldUnder;
        Sprite spriteEdgeShip;
        Sprite spriteEdgeShieldOver;
        Sprite spriteEdgeShieldUnder;
        Sprite spriteRadar;
        Texture2D tShip;
        Texture2D tShipThrust;
        Texture2D tShipUnderShield;
        Texture2D tShipOverShield;
        Texture2D tShipDot;

        int iHitPoints;

        /// <summary>
        /// Any positive damage also shows the shield, and the edge copy of the shield when the ship
        /// straddles the seam. With 100 hit points, three hits of 40 leave 60, then 20, then -20,
        /// which destroys the boss.
        /// </summary>
        public void Hit(int Damage)
        {
            iHitPoints -= Damage;
            bShieldVisable = true;
            spriteShieldUnder.Visible = true;
            spriteShieldOver.Visible = true;
            if (bEdgeOn == true)
            {
                spriteEdgeShieldUnder.Visible = true;
                spriteEdgeShieldOver.Visible = true;
            }
            // ShieldVisableTimer hides the shield once this deadline, one second from now, has
            // passed.
            fShieldVisableTimer = (float)TimeManager.CurrentTime + 1f;
            if (iHitPoints < 1)
            {
                Destroy();
                bAlive = false;
                // The player gets a fixed 1000 experience for the kill.
                Base_Defender.Screens.GameScreen.PlayerShip.Experience(1000);
            }
        }

        /// <summary>
        /// The order matters. Textures load before sprites and collisions because both use them,
        /// and tShip sets the collision size. Sprites exist before CreateCollisions because it
        /// attaches the edge sprites to rCollisionEdge.
        /// </summary>
        public void InitializeBoss()
        {
            SpriteManager.AddPositionedObject(this);
            iHitPoints = 100;
            bAlive = true;
            soundFire = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/PlayerShot");
            CreateShipTextures();
            CreateShipSounds();
            CreateShipSprites();
            CreateCollisions();
            CreateBullets();
            // Besides showing the plain texture, this arms bThrustStart and pushes the thrust-loop
            // deadline 0.6 seconds ahead.
            ShipThrust(false);
            TurnOffEdge();
            iShootsFired = 2 * Global.GameData.Difficulty;
            // Spawn X is the current time in seconds plus a random offset of -0.75 to 0.25 world
            // widths from the player. With width 1000, the player at 0 and time 10, the range is
            // -740 to 260. A value past either bound is moved to the opposite bound by the first
            // CheckEdge.
            X = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * iWorldWidth - iWorldWidth + GameScreen.PlayerShip.X + iWorldWidth / 4;
        }

        /// <summary>
        /// SlowShip sets drag accelerations first, but UpdateShipMovement overwrites them with
        /// fXAccel and fYAccel in every state except Wait. The drag therefore only acts while the
        /// boss waits.
        /// </summary>
        public void Activity(bool GameStarted)
        {
            SlowShip();
            RadarDot();
            CheckBulletEdge();
            // The edge rectangle is not attached to the boss, so its Y is copied here every frame;
            // its X is set only in CheckEdge.
            CollisionEdge.Y = Collision.Y;
            ShieldVisableTimer();
            CheckEdge();
            UpdateAI();
            // Thrust is reset every frame, so it stays on only in frames where the movement update
            // sees a large horizontal acceleration.
            bShipThrust = false;
            UpdateShipMovement();
            ShipThrust(bShipThrust);
        }

        /// <summary>
        /// Removes the shape and sprite at the same index from their managers, using the parallel
        /// ordering of the two lists.
        /// </summary>
        public void DestroyBullet(int Bullet)
        {
            ShapeManager.Remove(this.Bullets[Bullet]);
            SpriteManager.RemoveSprite(this.mBulletSprites[Bullet]);
        }

        public void Destroy()
        {
            if (mBullets != null)
            {
                // The loop relies on RemoveSelfFromListsBelongingTo also taking the rectangle out
                // of mBullets; that is what makes Count fall to zero.
                while (mBullets.Count != 0)
                {
                    mBullets.Last.RemoveSelfFromListsBelongingTo();
                }
            }
            SpriteManager.RemoveSpriteList(mBulletSprites);
            // Once removed from the manager, the boss's velocity and acceleration no longer move
            // it.
            SpriteManager.RemovePositionedObject(this);
            SpriteManager.RemoveSprite(spriteShip);
            SpriteManager.RemoveSprite(spriteEdgeShip);
            SpriteManager.RemoveSprite(spriteRadar);
            SpriteManager.RemoveSprite(spriteEdgeShieldOver);
            SpriteManager.RemoveSprite(spriteEdgeShieldUnder);
            SpriteManager.RemoveSprite(spriteShieldOver);
            SpriteManager.RemoveSprite(spriteShieldUnder);
            ShapeManager.Remove(rCollision);
            ShapeManager.Remove(rCollisionEdge);            
        }

        void DestroyShip()
        {

        }

        /// <summary>
        /// Runs in three phases: widen or narrow the distance bands for the current state,
        /// reclassify unless waiting, and then act on the state once its deadline is due. The
        /// action blocks are sequential ifs, so a state set by one block, such as Attack turning
        /// into Evade, is handled by later blocks in the same call.
        /// </summary>
        void UpdateAI()
        {
            // Local copies keep the hysteresis adjustment from altering the configured distances.
            float fSearchDistanceCheck = fMaxBossSearchDistance;
            float fAttackDistanceCheck = fMaxBossAttackDistance;
            float fEvadeDistanceCheck = fMaxBossEvadeDistance;
            if (BossAIState == AIState.Wander)
            {
                fSearchDistanceCheck -= fMaxBossHysteresis / 2;
            }
            else if (BossAIState == AIState.Search)
            {
                fSearchDistanceCheck += fMaxBossHysteresis / 2;
                fAttackDistanceCheck -= fMaxBossHysteresis / 2;
            }
            else if (BossAIState == AIState.Attack)
            {
                fAttackDistanceCheck += fMaxBossHysteresis / 2;
                fEvadeDistanceCheck -= fMaxBossHysteresis / 2;
            }
            else if (BossAIState == AIState.Evade)
            {
                fEvadeDistanceCheck += fMaxBossHysteresis / 2;
            }

            // A waiting boss keeps waiting whatever the distance, until the wait block below ends
            // it.
            if (BossAIState != AIState.Wait)
            {
                // The distance is measured the short way round the wrapped world.
                int DistanceInPlane = DistanceInWorld(X, GameScreen.PlayerShip.X);
                if (DistanceInPlane > fSearchDistanceCheck)
                {
                    BossAIState = AIState.Wander;
                }
                else if (DistanceInPlane > fAttackDistanceCheck)
                {
                    BossAIState = AIState.Search;
                }
                else if (DistanceInPlane > fEvadeDistanceCheck)
                {
                    BossAIState = AIState.Attack;
                }
                else
                {
                    BossAIState = AIState.Evade;
                }
            }

            if (BossAIState == AIState.Search)
            {
                if (TimeManager.CurrentTime > fHuntTimer)
                {
                    // The next hunt comes 1.5 to 4.5 seconds from now, and the boss then waits.
                    fHuntTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fHuntRate) + (fHuntRate / 2);

                    HuntPlayer();
                    BossAIState = AIState.Wait;
                }
            }

            if (BossAIState == AIState.Attack)
            {
                if (TimeManager.CurrentTime > fAttackTimer)
                {
                    // Attacks repeat every 1 to 3 seconds.
                    fAttackTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fAttackRate) + (fAttackRate / 2);

                    AttackPlayer();
                     
                    // About half of the attacks turn straight into an evade.
                    if ((float)FlatRedBallServices.Random.NextDouble() > 0.5f)
                    {
                        BossAIState = AIState.Evade;
                    }
                }
            }

            if (BossAIState == AIState.Evade)
            {
                if (TimeManager.CurrentTime > fEvadeTimer)
                {
                    // The next evade comes 1.5 to 4.5 seconds from now.
                    fEvadeTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fEvadeRate) + (fEvadeRate / 2);

                    EvadePlayer();
                    BossAIState = AIState.Wait;
                }
            }

            if (BossAIState == AIState.Wander)
            {
                if (TimeManager.CurrentTime > fWonderTimer)
                {
                    // Wonder checks fWonderTimer itself, so it runs before UpdateAI moves the
                    // timer into the future.
                    Wonder();

                    // This replaces the deadline Wonder just set, so wandering moves come every
                    // 2.5 to 7.5 seconds.
                    fWonderTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fWonderRate) + (fWonderRate / 2);
                }

            }

            if (BossAIState == AIState.Wait)
            {
                if (TimeManager.CurrentTime > fWaitTimer)
                {
                    // The next wait lasts 1 to 3 seconds from now, and the boss returns to Wander
                    // at once.
                    fWaitTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fWaitRate) + (fWaitRate / 2);
                    fWaitRate = fWaitMaxRate;
                    BossAIState = AIState.Wander;
                }
            }
        }

        /// <summary>
        /// Changes are added to fYAccel and fXAccel rather than assigned. They keep adding up until
        /// HuntPlayer or EvadePlayer assigns new values or the speed cap clears fXAccel.
        /// </summary>
        void Wonder()
        {
            float fTempWonderRate = 15f;
            if (TimeManager.CurrentTime > fWonderTimer)
            {
                fWonderTimer = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fTempWonderRate) + (fTempWonderRate / 2);

                if (Y > 100)
                {
                    fYAccel -= ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * 50) + 25);
                }
                else if (Y < 100)
                {
                    fYAccel -= ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * -50) + -25);
                }
                else
                {
                    fYAccel -= ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * -100) + 50);
                }

                // About nine wander moves in ten also change the horizontal acceleration.
                if ((float)FlatRedBallServices.Random.NextDouble() > 0.1f)
                {
                    fXAccel += ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * -100) + 50);
                }
            }
        }

        /// <summary>
        /// Sets the accelerations to point away from the player, with strength 100 to 150
        /// horizontally and 75 to 112.5 vertically. Both values are assigned, replacing any earlier
        /// ones.
        /// </summary>
        void EvadePlayer()
        {            
            int iMaxX = 200;
            int iMaxY = 150;

            float FlightAngleX = ((float)FlatRedBallServices.Random.NextDouble() * iMaxX / 4) + (iMaxX / 2);
            float FlightAngleY = ((float)FlatRedBallServices.Random.NextDouble() * iMaxY / 4) + (iMaxY / 2);

            float TPX = GameScreen.PlayerShip.X;
            float TPY = GameScreen.PlayerShip.Y;

            float Bearing = AngleInRadians(X, Y, TPX, TPY);
            float TempYAccel = ((float)(Math.Sin(Bearing) * FlightAngleY)) * -1 ;
                        
            fYAccel = TempYAccel;

            // A raw gap over one world width means the player is nearer the other way round the
            // seam, so the sign is not flipped. For example, with the boss at 900, the player at
            // -900 and width 1000, the bearing points left and the boss keeps moving left, away
            // from the short route.
            if (X - TPX > iWorldWidth || TPX - X > iWorldWidth)
            {
                float TempXAccel = ((float)(Math.Cos(Bearing)) * FlightAngleX);
                fXAccel = (TempXAccel);
            }
            else
            {
                float TempXAccel = ((float)(Math.Cos(Bearing) * FlightAngleX) * -1); 
                fXAccel = (TempXAccel);
            }            
        }

        /// <summary>
        /// Fires only when the player is on the side the ship faces, unflipped meaning right. The
        /// side is judged by raw X, not by wrapped distance.
        /// </summary>
        void AttackPlayer()
        {
            if (spriteShip.FlipHorizontal == false)
            {
                if (GameScreen.PlayerShip.X > X)
                {
                    FireBullet(iBulletVolocity);
                }
            }
            else
            {
                if (GameScreen.PlayerShip.X < X)
                {
                    FireBullet(iBulletVolocity);
                }
            }
            if (Y > GameScreen.PlayerShip.Y)
            {
                fYAccel -= ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * 100) + 50);
            }
            else
            {
                fYAccel -= ((float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * -100) - 50);
            }
            if (fXAccel > 50 && fXAccel < -50)
            {
                fXAccel = 0;
            }
            else
            {
                HuntPlayer();
            }
        }

        /// <summary>
        /// Points the accelerations toward the player, with strength 150 to 450 horizontally and 75
        /// to 225 vertically, replacing any earlier values.
        /// </summary>
        void HuntPlayer()
        {
            int iMaxX = 300;
            int iMaxY = 150;

            float FlightAngleX = ((float)FlatRedBallServices.Random.NextDouble() * iMaxX) + (iMaxX / 2);
            float FlightAngleY = ((float)FlatRedBallServices.Random.NextDouble() * iMaxY) + (iMaxY / 2);

            float TPX = GameScreen.PlayerShip.X;
            float TPY = GameScreen.PlayerShip.Y;

            float Bearing = AngleInRadians(X, Y, TPX, TPY);
            float TempYAccel = ((float)(Math.Sin(Bearing) * FlightAngleY));

            fYAccel = TempYAccel;

            // Across the seam the horizontal sign is reversed to take the short route. With the
            // boss at 900 and the player at -900, the raw bearing points left, and the negation
            // sends the boss right over the bound.
            if (X - TPX > iWorldWidth || TPX - X > iWorldWidth)
            {
                float TempXAccel = ((float)(Math.Cos(Bearing) * FlightAngleX) * -1);
                fXAccel = (TempXAccel);
            }
            else
            {
                float TempXAccel = ((float)(Math.Cos(Bearing)) * FlightAngleX);
                fXAccel = (TempXAccel);
            }
        }

        /// <summary>
        /// Between -100 and 100, facing and bullet speed keep their last values and no thrust is
        /// shown.
        /// </summary>
        void UpdateShipMovement()
        {
            if (BossAIState != AIState.Wait)
            {
                XAcceleration = fXAccel;
                YAcceleration = fYAccel;

                if (XAcceleration > 100)
                {
                    bShipThrust = true;
                    // The bullet speed tracks the ship's own speed, so XVelocity 200 gives 1000.
                    iBulletVolocity = 800 + (int)XVelocity;
                    spriteShip.FlipHorizontal = false;
                    spriteEdgeShip.FlipHorizontal = false;
                    spriteRadar.FlipHorizontal = false;
                }
                else if (XAcceleration < -100)
                {
                    bShipThrust = true;
                    iBulletVolocity = -800 + (int)XVelocity;
                    spriteShip.FlipHorizontal = true;
                    spriteEdgeShip.FlipHorizontal = true;
                    spriteRadar.FlipHorizontal = true;
                }
            }
        }

        /// <summary>
        /// Atan2 gives -π to π, with 0 along +X and positive angles toward +Y. The coordinates are
        /// raw, so callers correct for the wrap themselves.
        /// </summary>
        float AngleInRadians(float OriginX, float OriginY, float TargetX, float TargetY)
        {
            float TempX = TargetX - OriginX;
            float TempY = TargetY - OriginY;
            float rtrnRadians = (float)Math.Atan2(TempY, TempX);
            return rtrnRadians;
        }

        /// <summary>
        /// Horizontal distance for a world that wraps every 2 * iWorldWidth. After the
        /// sign-dependent subtraction the value is always ≤ 0; if the gap exceeds one world width,
        /// two world widths are added before the absolute value, giving the shorter way round.
        /// Example with width 1000, 0 and 1500: -1500 then 500 gives 500.
        /// </summary>
        int DistanceInWorld(float OriginX, float TargetX)
        {
            int rtrnDistance;

            if (OriginX < TargetX)
            {
                // Both branches give the negated gap, truncated toward zero by the int cast, so 0
                // and 12.7 give -12.
                rtrnDistance = (int)(OriginX - TargetX);
            }
            else
            {
                rtrnDistance = (int)(TargetX - OriginX);
            }

            if (TargetX - OriginX > iWorldWidth || OriginX - TargetX > iWorldWidth)
            {
                rtrnDistance += iWorldWidth * 2;
            }

            if (rtrnDistance < 0)
            {
                rtrnDistance *= -1;
            }
            return rtrnDistance;
        }

        /// <summary>
        /// First wraps X and hides the copy, then shows it again whenever the collision box crosses
        /// a bound. With width 1000, ScaleX 40 and X 980, the right edge reaches 1020, so
        /// CollisionEdge goes to -1020 and pokes in from the left bound.
        /// </summary>
        void CheckEdge()
        {
            SwitchEdge();
            if (bEdgeOn)
            {
                TurnOffEdge();
            }

            if (X + rCollision.ScaleX > iWorldWidth)
            {
                CollisionEdge.X = X - (iWorldWidth * 2);
                TurnOnEdge();
            }

            if (X - rCollision.ScaleX < -iWorldWidth)
            {
                CollisionEdge.X = X + (iWorldWidth * 2);
                TurnOnEdge();
            }
        }
        void TurnOffEdge()
        {
            spriteEdgeShip.Visible = false;
            spriteEdgeShieldUnder.Visible = false;
            spriteEdgeShieldOver.Visible = false;
            bEdgeOn = false;
        }

        /// <summary>
        /// The edge shield appears only if the main shield is already showing, matching Hit.
        /// </summary>
        void TurnOnEdge()
        {
            CollisionEdge.Y = Y;
            spriteEdgeShip.Visible = true;

            if (bShieldVisable == true)
            {
                spriteEdgeShieldUnder.Visible = true;
                spriteEdgeShieldOver.Visible = true;
            }

            bEdgeOn = true;
        }

        /// <summary>
        /// Jumps exactly to the opposite bound and drops the overshoot, so X 1003 becomes -1000.
        /// </summary>
        void SwitchEdge()
        {
            if (X > iWorldWidth)
            {
                X = -iWorldWidth;
            }

            if (X < -iWorldWidth)
            {
                X = iWorldWidth;
            }
        }

        /// <summary>
        /// These must exist before Activity, because CheckBulletEdge walks Bullets every frame.
        /// </summary>
        void CreateBullets()
        {
            mBullets = new PositionedObjectList<AxisAlignedRectangle>();
            mBulletSprites = new PositionedObjectList<Sprite>();
        }

        void CreateShipSounds()
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/PlayerShot");
            soundThrustStart = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/ShipThrustStart");
            soundThrustLoop = FlatRedBallServices.Load<SoundEffect>("Content/Sounds/ShipThrustLoop");
        }

        void CreateShipTextures()
        {
            // tShip also sets the collision size in CreateCollisions.
            tShipUnderShield = FlatRedBallServices.Load<Texture2D>("Content/Textures/BossShipUndershield");
            tShip = FlatRedBallServices.Load<Texture2D>("Content/Textures/BossShip");
            tShipThrust = FlatRedBallServices.Load<Texture2D>("Content/Textures/BossShipThrusting");
            tShipOverShield = FlatRedBallServices.Load<Texture2D>("Content/Textures/BossShipOvershield");
            tShipDot = FlatRedBallServices.Load<Texture2D>("Content/Textures/RadarBossDot");
        }

        /// <summary>
        /// Only the main ship and shield sprites are attached to the boss. The edge sprites are
        /// attached to rCollisionEdge later, and the radar sprite is placed by hand in RadarDot.
        /// </summary>
        void CreateShipSprites()
        {
            spriteShieldUnder = SpriteManager.AddSprite(tShipUnderShield);
            spriteEdgeShieldUnder = SpriteManager.AddSprite(tShipUnderShield);
            spriteShip = SpriteManager.AddSprite(tShip);
            spriteEdgeShip = SpriteManager.AddSprite(tShip);
            spriteShieldOver = SpriteManager.AddSprite(tShipOverShield);
            spriteEdgeShieldOver = SpriteManager.AddSprite(tShipOverShield);
            spriteRadar = SpriteManager.AddSprite(tShipDot);

            spriteShieldUnder.PixelSize = 0.5f;
            spriteShieldUnder.Visible = false;
            spriteShip.PixelSize = 0.5f;
            spriteShieldOver.PixelSize = 0.5f;
            spriteShieldOver.Visible = false;
            spriteEdgeShieldUnder.PixelSize = 0.5f;
            spriteEdgeShieldUnder.Visible = false;
            spriteEdgeShip.PixelSize = 0.5f;
            spriteEdgeShip.Visible = false;
            spriteEdgeShieldOver.PixelSize = 0.5f;
            spriteEdgeShieldOver.Visible = false;
            spriteRadar.PixelSize = 0.5f;

            spriteShieldOver.X = -1;
            spriteShieldOver.Y = -10;
            spriteShieldUnder.X = -1;
            spriteEdgeShieldUnder.Y = -10;
            spriteEdgeShieldOver.X = -1;
            spriteEdgeShieldOver.Y = -10;
            spriteEdgeShieldUnder.X = -1;
            spriteEdgeShieldUnder.Y = -10;

            spriteShieldUnder.AttachTo(this, false);
            spriteShip.AttachTo(this, false);
            spriteShieldOver.AttachTo(this, false);
        }



        /// <summary>
        /// Bullets wrap the same way as the ship, jumping to the opposite bound.
        /// </summary>
        void CheckBulletEdge()
        {
            for (int i = Bullets.Count - 1; i > -1; i--)
            {
                if (Bullets[i].X > iWorldWidth)
                {
                    Bullets[i].X = -iWorldWidth;
                }
                if (Bullets[i].X < -iWorldWidth)
                {
                    Bullets[i].X = iWorldWidth;
                }
            }
        }
        /// <summary>
        /// The radar shows the offset from the camera at one tenth scale and wraps within
        /// ±iRadarWidth around it. With the camera at 0 and iRadarWidth 100, boss X 1500 maps to
        /// 150 and wraps to -50. With iViewHight 600 and Y 200, the dot sits at 20 - 300 + 30 =
        /// -250.
        /// </summary>
        void RadarDot()
        {
            float CameraPosition = SpriteManager.Camera.X;
            float Distance = X - CameraPosition;
            Distance = Distance / 10;
            Distance = Distance + CameraPosition;
            if (Distance > CameraPosition + iRadarWidth)
            {
                Distance -= iRadarWidth * 2;
            }
            else if (Distance < CameraPosition - iRadarWidth)
            {
                Distance += iRadarWidth * 2;
            }

            spriteRadar.X = Distance;
            spriteRadar.Y = Y / 10 - (iViewHight / 2) + 30;
        }

        /// <summary>
        /// The loop sound repeats every 0.466 seconds while thrusting. It can only start once 0.6
        /// seconds have passed since thrust was last off, because every frame without thrust pushes
        /// that deadline forward.
        /// </summary>
        void ShipThrust(bool Thrust)
        {
            if (TimeManager.CurrentTime > fThrustTimer)
            {
                if (Thrust)
                {
                    if (TimeManager.CurrentTime > fThrustLoopTimer)
                    {
                        soundThrustLoop.Play();
                        fThrustLoopTimer = (float)TimeManager.CurrentTime + .466f;
                    }
                }
            }
            if (Thrust)
            {
                if (bThrustStart)
                {
                    bThrustStart = false;
                    soundThrustStart.Play();
                }

            }
            if (!Thrust)
            {
                bThrustStart = true;
                fThrustTimer = (float)TimeManager.CurrentTime + .6f;
            }

            if (Thrust)
            {
                spriteShip.Texture = tShipThrust;
                spriteEdgeShip.Texture = tShipThrust;
            }
            else
            {
                spriteShip.Texture = tShip;
                spriteEdgeShip.Texture = tShip;
            }

        }

        /// <summary>
        /// Drag opposes motion with 50 horizontally and 400 vertically, but it is overwritten later
        /// in Activity unless the boss waits. The speed cap clears fXAccel so the requested push
        /// stops. Vertically the boss is clamped, not wrapped, keeping half its height inside the
        /// world, and residual vertical speed under 0.001 is snapped to zero.
        /// </summary>
        void SlowShip()
        {
            if (XVelocity > 0)
            {
                XAcceleration = -50;
            }
            if (XVelocity < 0)
            {
                XAcceleration = 50;
            }
            if (YVelocity > 0)
            {
                YAcceleration = -400;
            }
            if (YVelocity < 0)
            {
                YAcceleration = 400;
            }
            if (XVelocity > fMaxBossSpeed)
            {
                XVelocity = fMaxBossSpeed;
                fXAccel = 0;
            }
            if (XVelocity < -fMaxBossSpeed)
            {
                XVelocity = -fMaxBossSpeed;
                fXAccel = 0;
            }
            if (Y > iWorldHight - rCollision.ScaleY)
            {
                Y = iWorldHight - rCollision.ScaleY;
                Velocity.Y = 0;
            }
            if (Y < (-iWorldHight) + rCollision.ScaleY)
            {
                Y = -iWorldHight + rCollision.ScaleY;
                Velocity.Y = 0;
            }

            if (YVelocity < .001f && YVelocity > -.001f)
            {
                YVelocity = 0;
            }
        }

        void CreateCollisions()
        {
            rCollision = ShapeManager.AddAxisAlignedRectangle();
            rCollisionEdge = ShapeManager.AddAxisAlignedRectangle();
            // ScaleX and ScaleY are half-extents, so half the texture size makes the box match the
            // texture; the int division drops any half pixel.
            rCollision.ScaleX = tShip.Width / 2;
            rCollision.ScaleY = tShip.Height / 2;
            rCollisionEdge.ScaleX = rCollision.ScaleX;
            rCollisionEdge.ScaleY = rCollision.ScaleY;
            rCollision.Visible = false;
            rCollisionEdge.Visible = false;

            // Only rCollision follows the boss. rCollisionEdge is positioned by CheckEdge and
            // Activity.
            rCollision.AttachTo(this, false);

            spriteEdgeShip.AttachTo(rCollisionEdge, false);
            spriteEdgeShieldUnder.AttachTo(rCollisionEdge, false);
            spriteEdgeShieldOver.AttachTo(rCollisionEdge, false);
        }

        /// <summary>
        /// Each shot is a hidden rectangle carrying a visible sprite. It starts one unit along the
        /// ship's local right axis and 8 units lower, and its speed is the ship's speed plus
        /// BulletVelocity.
        /// </summary>
        void FireBullet(int BulletVelocity)
        {
            soundFire.Play();
            AxisAlignedRectangle MBullet = ShapeManager.AddAxisAlignedRectangle();
            Sprite SBullet = SpriteManager.AddSprite("Content/Textures/PlayerBullet");
            SBullet.PixelSize = 0.5f;
            MBullet.ScaleX = SBullet.Texture.Width / 2;
            MBullet.ScaleY = SBullet.Texture.Height / 2;

            double timeToDestroy = 1.65f;
            // Removal of both the rectangle and the sprite is scheduled 1.65 seconds ahead through
            // instructions that call the managers' remove methods, found by reflection with their
            // exact parameter types.
            MBullet.Instructions.Add(new StaticMethodInstruction(typeof(ShapeManager).GetMethod("Remove", 
                new System.Type[] { typeof(AxisAlignedRectangle) }), new object[] { MBullet }, TimeManager.CurrentTime + timeToDestroy));
            SBullet.Instructions.Add(new StaticMethodInstruction(typeof(SpriteManager).GetMethod("RemoveSprite", 
                new System.Type[] { typeof(Sprite) }), new object[] { SBullet }, TimeManager.CurrentTime + timeToDestroy));

            MBullet.Position = Position + RotationMatrix.Right;
            MBullet.Y += -8;
            MBullet.XVelocity = XVelocity + BulletVelocity;
            MBullet.Visible = false;

            SBullet.AttachTo(MBullet, false);

            // Added to both lists together to keep their indices paired.
            Bullets.Add(MBullet);
            mBulletSprites.Add(SBullet);
        }




        /// <summary>
        /// The flag makes the hide run only once per hit, after the one-second deadline set in Hit.
        /// </summary>
        void ShieldVisableTimer()
        {
            if (TimeManager.CurrentTime > fShieldVisableTimer)
            {
                if (bShieldVisable)
                {
                    bShieldVisable = false;
                    spriteShieldUnder.Visible = false;
                    spriteEdgeShieldUnder.Visible = false;
                    spriteShieldOver.Visible = false;
                    spriteEdgeShieldOver.Visible = false;
                }

            }
        }


    }
}
