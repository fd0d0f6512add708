/*
 * Drives one enemy ship in a horizontally wrapping world: movement, edge wrapping, random shooting
 * from a reusable shot pool, collisions with the player and the player's shots, and a scaled radar
 * dot. After construction, callers must set up the parts before Activity runs. SetShipTexture must
 * come before SetShipCollision, which copies the main sprite's scale. SetRadarTexture,
 * SetShotTexture and SetShotSound are also needed, because the per-frame code uses the radar
 * sprite, the shot list and the sound without null checks. Timers hold absolute TimeManager times:
 * each check compares them to the current time and schedules the next event with a random spread.
 * Death goes through Deactivate, which hides the sprites and asks the game screen's EnemyControl
 * to recount enemies.
 */
using System;
using System.Collections.Generic;

using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Utilities;
using Base_Defender.Screens;
using Base_Defender.Data;

namespace Base_Defender.Enitities
{
    class BaseEnemy:PositionedObject
    {
        /// <summary>
        /// Pool of this enemy's shots, null until SetShotTexture creates it. Spent shots stay in
        /// the list and are reused by ShotFactory.
        /// </summary>
        protected PositionedObjectList<Shot> Shots;

        Texture2D textureShot;
        SoundEffect soundShot;

        protected Sprite spriteMain;
        protected Sprite spriteEdge;
        protected Sprite spriteRadarDot;

        /// <summary>
        /// True while spriteEdge is shown as the wrapped copy on the far side of the world.
        /// </summary>
        bool bEdgeOn;

        /// <summary>
        /// World, view and radar sizes are copied from GameData once, when the enemy is created.
        /// </summary>
        int iRadarWidth = Global.GameData.RadarWidth;
        int iRadarHight = Global.GameData.RadarHeight;
        int iWorldWidth = Global.GameData.WorldWidth;
        int iWorldHight = Global.GameData.WorldHeight;
        int iViewHight = Global.GameData.ViewHeight;
        int iViewWidth = Global.GameData.ViewWidth;
        
        /// <summary>
        /// Seconds between speed-limit checks in TimeToCheckSpeed.
        /// </summary>
        float fSpeedRate = .5f;
        float fSpeedTimer;
        bool bIsAlive = true;
        int iExpPoints = 10;

        /// <summary>
        /// Absolute time, in TimeManager seconds, after which the next shot may fire.
        /// </summary>
        float fFireTimer;
        /// <summary>
        /// Lifetime in seconds given to each shot in CreateShot. Changing it later does not affect
        /// shots already in the pool.
        /// </summary>
        float fTimeToLast = 4;
        float fFireRate = 5;

        Layer lLayerIsOn;

        float fMinFireRate = 2;
        
        int iMoveSpeed = 75;
        float fMoveTimer;
        /// <summary>
        /// Spread in seconds for direction changes; DoTheyChangeDirection divides it by Wave + 1
        /// each time it runs.
        /// </summary>
        float fMoveRate = 10.0f;
        /// <summary>
        /// Kept in step with fMoveRate only by the MoveRate setter. The default of 5 is not derived
        /// from the default move rate of 10.
        /// </summary>
        float fAdjustedMoveRate = 5.0f;

        float fMinMoveRate = 6.0f;

        int iHitPoints = 10;
        int iPlayerCollisionDamage = 50;

        protected int ExpPoints
        { get { return iExpPoints; } set { iExpPoints = value; } }
        public int HitPoints
        { get { return iHitPoints; } set { iHitPoints = value; } }
        public int PlayerCollisionDamage
        { get { return iPlayerCollisionDamage; } set { iPlayerCollisionDamage = value; } }

        public bool IsAlive
        { get { return bIsAlive; } }

        public float TimeToLast
        { get { return fTimeToLast; } set { fTimeToLast = value; } }

        // Fire Time
        public float FireTimer
        { get { return fFireTimer; } set { fFireTimer = value; } }
        public float FireRate
        { get { return fFireRate; } set { fFireRate = value; } }
        public int WorldHight
        { get { return iWorldHight; } }
        /// <summary>
        /// The setter stores the value minus half the current fire rate, so FireRate should be set
        /// first. With FireRate 5, assigning 4 stores 1.5.
        /// </summary>
        public float MinFireRate
        { get { return fMinFireRate; } set { fMinFireRate = value - fFireRate / 2; } } 
        
        public Layer LayerIsOn
        { get { return lLayerIsOn; } set { lLayerIsOn = value; } }
        
        // Move Time
        public int MoveSpeed
        { get { return iMoveSpeed; } set { iMoveSpeed = value; } }
        public float MoveTimer
        { get { return fMoveTimer; } set { fMoveTimer = value; } }

        /// <summary>
        /// Setting MoveRate also fixes AdjustedMoveRate from the current wave: a rate of 10 at wave
        /// 3 gives 10 / 4 = 2.5. It is not recomputed when the wave changes.
        /// </summary>
        public float MoveRate 
        { get { return fMoveRate; } set {fMoveRate = value; fAdjustedMoveRate = fMoveRate /(Global.GameData.Wave+1);} }
        public float AdjustedMoveRate
        { get { return fAdjustedMoveRate; } set { fAdjustedMoveRate = value; } }

        /// <summary>
        /// Like MinFireRate, this stores the value minus half the move rate. With MoveRate 10,
        /// assigning 6 stores 1.
        /// </summary>
        public float MinMoveRate
        { get { return fMinMoveRate; } set { fMinMoveRate = value-fMoveRate/2; } }

        // Collision
        AxisAlignedRectangle rCollision;
        public AxisAlignedRectangle Collision
        { get { return rCollision; } }
        /// <summary>
        /// Zero leaves new shots at their own default damage; see CreateShot.
        /// </summary>
        public int ShotDamage { get; set; }

        /// <summary>
        /// Registering with SpriteManager lets the engine apply velocity and acceleration each
        /// frame. The collision rectangle is added here but attached to the ship only in
        /// SetShipCollision.
        /// </summary>
        public BaseEnemy()
        {
            SpriteManager.AddPositionedObject(this);
            rCollision = ShapeManager.AddAxisAlignedRectangle();

            // With the defaults, the first shot is scheduled 2 to 12 seconds out (2 + random × 5 ×
            // 2). The field defaults apply because subclass constructors set FireRate only after
            // this body runs.
            fFireTimer = (float)TimeManager.CurrentTime + fMinFireRate + (float)(FlatRedBallServices.Random.NextDouble()*fFireRate*2);
        }

        public void SmartBombCheck()
        {
            // Use collision check
            if (Collision.CollideAgainst(Screens.GameScreen.PlayerShip.BombCollision) || Collision.CollideAgainst(Screens.GameScreen.PlayerShip.BombCollisionEdge))
            {
                if(IsAlive)
                {
                    WeGotTerminated();
                }
            }
        }

        public void SetShipTexture(Texture2D ShipTexture)
        {
            spriteMain = SpriteManager.AddSprite(ShipTexture);
            // spriteMain follows the ship through attachment. spriteEdge stays unattached because
            // CheckEdge places it at the wrapped position by hand.
            spriteMain.AttachTo(this, false);
            spriteMain.PixelSize = .5f;

            spriteEdge = SpriteManager.AddSprite(ShipTexture);
            spriteEdge.PixelSize = .5f;
            spriteEdge.Visible = false;
        }

        public void SetShipCollision()
        {
            rCollision.AttachTo(this, false);
            // The box matches the main sprite's scale, so SetShipTexture must run first.
            rCollision.ScaleX = spriteMain.ScaleX;
            rCollision.ScaleY = spriteMain.ScaleY;
            rCollision.Visible = false;
        }

        public void SetRadarTexture(Texture2D RadarDotTexture)
        {
            spriteRadarDot = SpriteManager.AddSprite(RadarDotTexture);
            spriteRadarDot.PixelSize = .5f;
        }
      
        public void SetShotSound(SoundEffect Shot)
        {
            soundShot = Shot;
        }
 

        public virtual void SetShotTexture(Texture2D ShotTexture)
        {
            textureShot = ShotTexture;
            // Each call starts a new empty pool, and Activity and Destroy no longer reach shots in
            // an earlier list.
            Shots = new PositionedObjectList<Shot>();
        }

        public void RadarActivity()
        {
            RadarDot();
        }

        public virtual void Deactivate()
        {
            // Stops all motion and hides every sprite. Shots already fired keep flying because
            // Activity still updates them.
            bIsAlive = false;
            spriteEdge.Visible = false;
            spriteMain.Visible = false;
            spriteRadarDot.Visible = false;
            XVelocity = 0; YVelocity = 0; XAcceleration = 0; YAcceleration = 0;
            // For ships using this Activity, Deactivate runs every frame while the ship is dead,
            // so this recount repeats each frame until the ship is reactivated or destroyed.
            Screens.GameScreen.EnemyControl.CountEnemies();
        }

        public void Activate()
        {
            // Acts only on a dead enemy and does not restore motion. The ship moves again when
            // DoTheyChangeDirection next sets an acceleration, and the edge sprite comes back
            // through CheckEdge.
            if (!bIsAlive)
            {
                bIsAlive = true;
                spriteEdge.Visible = false;
                spriteMain.Visible = true;
                spriteRadarDot.Visible = true;
            }
        }

        public virtual void Activity()
        {
            if (bIsAlive)
            {
                CheckShip();
                RadarActivity();
                DoesPlayerShootMe(); 
                DoesPlayerHitMe();
            }
            else
            {
                Deactivate();
            }

            // Shots are updated whether or not the ship is alive, so shots already fired run out
            // their lifetime.
            if (Shots != null)
            {
                for(int i = Shots.Count -1; i > -1; i--)
                {
                    Shots[i].Activity();
                }
            }
        }

        public virtual void Destroy()
        {
            // Shots are torn down before the ship. The null checks cover enemies whose setup
            // methods were never called.
            if (Shots != null)
            {
                for (int i = Shots.Count - 1; i > -1; i--)
                {
                    Shots[i].Destroy();
                }
            }

            SpriteManager.RemovePositionedObject(this);

            if (spriteMain != null)
            {
                SpriteManager.RemoveSprite(spriteMain);
            }
            if (spriteEdge != null)
            {
                SpriteManager.RemoveSprite(spriteEdge);
            }
            if (spriteRadarDot != null)
            {
                SpriteManager.RemoveSprite(spriteRadarDot);
            }

            if (rCollision != null)
            {
                ShapeManager.Remove(rCollision);
            }
            else
            {
                System.Console.WriteLine(this + "rCollision is null");
            }
        }

        protected virtual void CheckTopBottom()
        {
            // Vertical bounce: the ship stays within -WorldHeight to WorldHeight, less the
            // sprite's half height at each side. Reversing YVelocity and clearing acceleration
            // sends it back inward.
            if (Y > iWorldHight - spriteMain.ScaleY || Y < -iWorldHight + spriteMain.ScaleY)
            {
                YVelocity *= -1;
                YAcceleration = 0;
            }
        }

        protected virtual void DoesShipFire()
        {
            if (TimeManager.CurrentTime > fFireTimer)
            {
                // The timer is rescheduled even when the ship is off screen, so an off-screen
                // enemy skips that shot rather than firing the moment it appears. Later gaps use
                // FireRate once, not twice: 2 + [0, 5) seconds with the defaults.
                fFireTimer = fMinFireRate + (float)TimeManager.CurrentTime + (float)(FlatRedBallServices.Random.NextDouble() * fFireRate);
                // Fires only when X is within half the view width of the camera's centre.
                if (X > -iViewWidth * .5f + SpriteManager.Camera.X && X < iViewWidth * .5f + SpriteManager.Camera.X)
                {
                    ShotFactory();
                }
            }
        }

        protected virtual void ShipDoesFire(int ThisShot, float Angle, float Magnitude)
        {
            Shots[ThisShot].X = X;
            Shots[ThisShot].Y = Y;
            Shots[ThisShot].XVelocity = (float)(System.Math.Cos(Angle) * Magnitude); // magnitude = 100
            Shots[ThisShot].YVelocity = (float)(System.Math.Sin(Angle) * Magnitude);
            Shots[ThisShot].TurnShotOn();
            soundShot.Play();
        }

        /// <summary>
        /// The default aim is a random direction at 100 units per second; overrides can aim
        /// differently.
        /// </summary>
        public virtual void ShootSpeed(int ThisShot)
        {
            float fMagnitude = 100;
            float fAngle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * System.Math.PI); // In Radians
            ShipDoesFire(ThisShot, fAngle, fMagnitude);
        }

        protected void ShotFactory()
        {
            int shotToFire = -1;

            // Reuses the first idle shot found scanning from the end, so the pool grows only when
            // every shot is in flight.
            for (int i = Shots.Count - 1; i > -1; i--)
            {
                if (Shots[i].ShotOn == false)
                {
                    shotToFire = i;
                    break;
                }
            }

            if (shotToFire == -1)
            {
                CreateShot(); // creates a new shot            
                // The new shot is last in the list, hence Count - 1.
                ShootSpeed(Shots.Count - 1);
                return;
            }

            ShootSpeed(shotToFire);
        }

        protected virtual void CreateShot()
        {
            Shots.Add(new Shot());
            int Index = Shots.Count - 1;
            // A ShotDamage of zero keeps the Shot constructor's default damage of 1.
            if (ShotDamage != 0)
            {
                Shots[Index].Damage = ShotDamage;
            }
            Shots[Index].SpriteTexture = textureShot;
            Shots[Index].SecondsToLast = fTimeToLast;
            // AddToManagers builds the sprite from SpriteTexture, so the texture must be set
            // before this call.
            Shots[Index].AddToManagers(null);            
        }

        protected virtual void DoTheyChangeDirection()
        {
            if (TimeManager.CurrentTime > fMoveTimer)
            {
                // Unlike AdjustedMoveRate, the wave is read at every change. With MoveRate 10 at
                // wave 2, the next change comes MinMoveRate + [0, 3.33) seconds later.
                float CalcRate = fMoveRate / (Global.GameData.Wave+1);
                fMoveTimer = fMinMoveRate + (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * CalcRate;
                ChangeSpriteMove();
                SpriteTextureFlip();
            }
        }   

        void DoesPlayerShootMe()
        {
            if (bIsAlive)
            {
                if (Screens.GameScreen.PlayerShip.Shots != null)
                {
                    // Every in-use player shot that overlaps the collision box counts as a hit, so
                    // several shots can land in one frame.
                    for (int i = Screens.GameScreen.PlayerShip.Shots.Count - 1; i > -1; i--)
                    {
                        if (Screens.GameScreen.PlayerShip.Shots[i].InUse && Screens.GameScreen.PlayerShip.Shots[i].Collisions.CollideAgainst(rCollision))
                        {
                            Global.PlayerData.Hits++;
                            Screens.GameScreen.PlayerShip.Shots[i].BulletUsed();
                            Screens.GameScreen.ExplosionManager.SetExplosion(X, Y, XVelocity, YVelocity);
                            
                            // Damage equals the player's current ShootDamage. The player gains
                            // experience only when hit points drop below 1.
                            HitPoints -= Global.PlayerData.ShootDamage;
                            if (HitPoints < 1)
                            {
                                Screens.GameScreen.PlayerShip.Experience(iExpPoints);
                                WeGotTerminated();
                            }
                        }
                    }
                }
            }
            
        }

        void DoesPlayerHitMe()
        {
            if (bIsAlive)
            {
                // Ramming costs the player PlayerCollisionDamage (50 by default) and destroys this
                // enemy without awarding experience.
                if (Collision.CollideAgainst(Screens.GameScreen.PlayerShip.Collision))
                {
                    Screens.GameScreen.PlayerShip.Hit(iPlayerCollisionDamage);
                    WeGotTerminated();
                }
            }
        }

        void WeGotTerminated()
        {
            // The explosion moves with the ship's current velocity; Deactivate then zeroes that
            // velocity.
            Screens.GameScreen.ExplosionManager.SetExplosion(X, Y, XVelocity, YVelocity);
            Deactivate();
        }

        void TimeToCheckSpeed()
        {
            // Speed limits are enforced every fSpeedRate seconds (0.5 by default), not every
            // frame.
            if (fSpeedTimer < TimeManager.CurrentTime)
            {
                fSpeedTimer = fSpeedRate + (float)TimeManager.CurrentTime;
                CheckShipSpeed();
            }
        }       

        /// <summary>
        /// Maps world X onto the radar at one-tenth scale relative to the camera, then wraps it
        /// into camera ± RadarWidth. If RadarWidth were 100 with the camera at 0, an enemy at X
        /// 1200 maps to 120, which exceeds 100 and becomes 120 - 200 = -80.
        /// </summary>
        void RadarDot()
        {
            float CameraPosition = SpriteManager.Camera.X;
            float fRadarDot = X - CameraPosition;

            fRadarDot *= .1f;
            fRadarDot += CameraPosition;
            if (fRadarDot > CameraPosition + iRadarWidth)
            {
                fRadarDot -= iRadarWidth * 2;
            }
            else if (fRadarDot < CameraPosition - iRadarWidth)
            {
                fRadarDot += iRadarWidth * 2;
            }
            spriteRadarDot.X = fRadarDot;
            // The radar's vertical position is one tenth of world Y, shifted down by RadarHeight;
            // it does not follow the camera's Y.
            spriteRadarDot.Y = Y * .1f - iRadarHight;
        }

        void CheckShipSpeed()
        {
            CheckSpriteSpeedX();
            CheckSpriteSpeedY();
        }

        void CheckShip()
        {
            // Wrapping comes first so the edge and bounds checks see the final position.
            // CheckGoingOffEdge already calls CheckEdge, and this second call gives the same
            // result.
            CheckGoingOffEdge();
            CheckEdge();
            CheckTopBottom();
            DoTheyChangeDirection();
            DoesShipFire();
            TimeToCheckSpeed();
        }

        public void ChangeSpriteMove()
        {
            // The magnitude falls in [MoveSpeed, 1.5 × MoveSpeed), so 75 to 112.5 at the default
            // speed. This sets acceleration, not velocity, so speed builds until a limit check
            // cuts it.
            float fMagnitude = (float)(FlatRedBallServices.Random.NextDouble() * iMoveSpeed * .5f + iMoveSpeed);
            float fAngle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * System.Math.PI); // In Radians
            XAcceleration = (float)(System.Math.Cos(fAngle) * fMagnitude);
            YAcceleration = (float)(System.Math.Sin(fAngle) * fMagnitude);
            CheckShipSpeed();
        }

        public void SpriteTextureFlip()
        {
            if (XAcceleration < 0)
            {
                spriteMain.FlipHorizontal = true;
                spriteEdge.FlipHorizontal = true;
                spriteRadarDot.FlipHorizontal = true;
            }
            else
            {
                spriteMain.FlipHorizontal = false;
                spriteEdge.FlipHorizontal = false;
                spriteRadarDot.FlipHorizontal = false;
            }
        }

        void CheckSpriteSpeedX()
        {
            // Beyond the limit, velocity shrinks by 1% per check and acceleration is cleared. With
            // checks every half second, the slowdown is gradual.
            if (XVelocity < -iMoveSpeed || XVelocity > iMoveSpeed)
            {
                XVelocity *= .99f;
                XAcceleration = 0;
            }
        }

        public virtual void CheckSpriteSpeedY()
        {
            // The vertical limit is 15% of MoveSpeed, which is 11.25 for the default 75.
            if (YVelocity > iMoveSpeed * .15f || YVelocity < -iMoveSpeed * .15f)
            {
                YVelocity *= .99f;
                YAcceleration = 0;
            }
        }

        void CheckGoingOffEdge()
        {
            // The world spans -WorldWidth to WorldWidth; a ship passing one end reappears at the
            // other.
            if (X > iWorldWidth) // beyond right boundary
            {
                X = -iWorldWidth; // Wrap right
            }
            if (X < -iWorldWidth) // beyond left boundary
            {
                X = iWorldWidth;
            }
            CheckEdge();
        }

        /// <summary>
        /// Shows the wrapped copy when the main sprite overlaps a world edge, one full world span
        /// (2 × WorldWidth) away. With WorldWidth 1000, X 990 and ScaleX 20, 1010 exceeds 1000, so
        /// spriteEdge.X becomes -1010.
        /// </summary>
        void CheckEdge()
        {
            if (bEdgeOn)
            {
                // Hidden first on each call, so the copy shows only while an overlap still exists.
                TurnOffEdge();
            }
            if (X + spriteMain.ScaleX > iWorldWidth) // passes right boundary
            {
                spriteEdge.X = X - iWorldWidth * 2;
                TurnOnEdge();
            }
            if (X - spriteMain.ScaleX < -iWorldWidth) // passes left
            {
                spriteEdge.X = X + iWorldWidth * 2;
                TurnOnEdge();
            }
        }

        void TurnOnEdge()
        {
            bEdgeOn = true;
            // The copy's Y is set only here, which runs on every frame the overlap continues.
            spriteEdge.Y = Y;
            spriteEdge.Visible = true;
        }

        void TurnOffEdge()
        {
            bEdgeOn = false;
            spriteEdge.Visible = false;
        }
    }
}
