/*
 * Manages a wave of enemy attacker ships, their radar dots and the bullets they fire, using
 * per-ship lists addressed by each ship's index in the collision list. Spawn builds the wave,
 * GetThemStarted gives each ship a random starting velocity, and Activity is then called each
 * frame to move bullets and update every ship's radar dot, steering, speed cap, firing and
 * screen-edge behaviour. Outside code reports contact with a base through AttackerFoundBase and
 * player hits through HitbyPlayer. A ship then stops and damages that base on a timer, or is
 * removed from every list once its hit points run out. Destroy tears down the whole wave.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Base_Defender.Data;

namespace Base_Defender.Sprites
{    
    public class AttackerShip
    {
        #region Fields

        /// <summary>
        /// Played each time any ship fires.
        /// </summary>
        SoundEffect soundFire;

        /// <summary>
        /// Ship sprites, each attached to the collision rectangle at the same index, so they move
        /// with it.
        /// </summary>
        PositionedObjectList<Sprite> mSprites;
        /// <summary>
        /// Radar dots, repositioned each frame from the matching collision rectangle through
        /// GlobalData's radar mapping.
        /// </summary>
        PositionedObjectList<Sprite> mRadarSprites;

        /// <summary>
        /// Invisible collision rectangles that carry each ship's position, velocity and
        /// acceleration; their count drives every per-ship loop.
        /// </summary>
        PositionedObjectList<AxisAlignedRectangle> mCollisions;

        /// <summary>
        /// Bullets fired by all ships, kept in one list regardless of which ship fired them.
        /// </summary>
        PositionedObjectList<AxisAlignedRectangle> mBullets;
        public PositionedObjectList<AxisAlignedRectangle> Bullets
        {
            get { return mBullets; }
        }

        public PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }

        public List<bool> IsDoneAttackingBase
        {
            get { return bIsDoneAttackingBase; }
        }

        public List<int> BaseUnderAttack
        {
            get { return iBaseUnderAttack; }
        }

        public List<bool> IsAttackingBase
        {
            get { return bIsAttackingBase; }
        }

        /// <summary>
        /// Starts at 10 per ship; HitbyPlayer removes the ship once this drops below 1.
        /// </summary>
        List<int> iHitPoints = new List<int>();
                
        /// <summary>
        /// Game time after which an attacking ship may next damage its base.
        /// </summary>
        List<float> fAttackTimer = new List<float>();

        List<int> iBaseUnderAttack = new List<int>();

        List<bool> bIsAttackingBase = new List<bool>();

        List<bool> bIsDoneAttackingBase = new List<bool>();


        /// <summary>
        /// Game time after which a roaming ship picks a new random acceleration.
        /// </summary>
        List<float> fMoveTimer = new List<float>();

        List<float> fFireTimer = new List<float>();


        /// <summary>
        /// Speed cap in units per second, also the base for starting speed and acceleration.
        /// </summary>
        int iMoveSpeed = 60;
        
        /// <summary>
        /// Float Range in seconds for ship to fire
        /// </summary>
        float fFireRate = 10;
        /// <summary>
        /// Float Range in seconds for ship to change direction
        /// </summary>
        float fMoveRate = 30f;

        /// <summary>
        /// Seconds between successive hits on a base by one ship.
        /// </summary>
        float fAttackDelay = 10f;
        #endregion

        public AttackerShip(string contentManagerName)
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/AlienShot", @"Sound");

            mCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new PositionedObjectList<Sprite>();
            mRadarSprites = new PositionedObjectList<Sprite>();
            mBullets = new PositionedObjectList<AxisAlignedRectangle>();
        }

        #region Public Methods

        /// <summary>
        /// Bullets are updated before ships, so bullets fired this frame are not touched until the
        /// next call.
        /// </summary>
        public void Activity()
        {
            FiringBulletActivity();
            CheckAllShips();
        }

        /// <summary>
        /// Example: a fresh ship has 10 hit points, so 10 damage leaves 0, which is below 1, so the
        /// player gains 10 experience and the ship is removed.
        /// </summary>
        public void HitbyPlayer(int Ship, int Damage)
        {
            iHitPoints[Ship] -= Damage;
            if (iHitPoints[Ship] < 1)
            {
                GlobalData.PlayerExpPoints += 10;
                OneDistroyed(Ship);
            }
        }

        /// <summary>
        /// Removes the ship's shapes and sprites from the managers and its entry from each per-ship
        /// list, so every ship after it shifts down one index; callers holding indices past this
        /// ship must adjust.
        /// </summary>
        public void OneDistroyed(int Ship)
        {
            ShapeManager.Remove(mCollisions[Ship]);
            SpriteManager.RemoveSprite(mSprites[Ship]);
            SpriteManager.RemoveSprite(mRadarSprites[Ship]);

            bIsDoneAttackingBase.RemoveAt(Ship);
            bIsDoneAttackingBase.TrimExcess();

            bIsAttackingBase.RemoveAt(Ship);
            bIsAttackingBase.TrimExcess();

            fAttackTimer.RemoveAt(Ship);
            fAttackTimer.TrimExcess();

            iBaseUnderAttack.RemoveAt(Ship);
            iBaseUnderAttack.TrimExcess();

            iHitPoints.RemoveAt(Ship);
            iHitPoints.TrimExcess();

            fMoveTimer.RemoveAt(Ship);
            fMoveTimer.TrimExcess();

            fFireTimer.RemoveAt(Ship);
            fFireTimer.TrimExcess();

        }

        public void Spawn(string contentManagerName)
        {
            CreateSprite(contentManagerName);
        }

        /// <summary>
        /// The attack timer is set only on the first call, so repeated reports while the ship stays
        /// on the base do not keep pushing the first hit back. Zeroing velocity and acceleration
        /// parks the ship over the base.
        /// </summary>
        public void AttackerFoundBase(int Ship, int Base)
        {
            if (!bIsAttackingBase[Ship]) fAttackTimer[Ship] = (float)TimeManager.CurrentTime + fAttackDelay;

            iBaseUnderAttack[Ship] = Base;

            bIsAttackingBase[Ship] = true;

            mCollisions[Ship].XVelocity = 0f;
            mCollisions[Ship].YVelocity = 0f;

            mCollisions[Ship].XAcceleration = 0f;
            mCollisions[Ship].YAcceleration = 0f;
        }

        /// <summary>
        /// Speed is 60 to 120 units per second in a uniformly random direction, split into X and Y
        /// with cosine and sine.
        /// </summary>
        public void GetThemStarted()
        {
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                float Speed = (float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed + iMoveSpeed;
                float Direction = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);

                mCollisions[i].XVelocity = (float)(Math.Cos(Direction) * Speed);
                mCollisions[i].YVelocity = (float)(Math.Sin(Direction) * Speed);
            }
        }

        /// <summary>
        /// Each RemoveSelfFromListsBelongingTo call takes the last item out of its lists, including
        /// this one, which is what lets the while loops end.
        /// </summary>
        public void Destroy()
        {
            ClearLists();
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);

            while (mBullets.Count != 0)
                mBullets.Last.RemoveSelfFromListsBelongingTo();

            while (mCollisions.Count != 0)
                mCollisions.Last.RemoveSelfFromListsBelongingTo();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs the per-ship steps in a fixed order: radar, steering and attack, speed cap, firing,
        /// then edge handling.
        /// </summary>
        private void CheckAllShips()
        {
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                RadarDot(i);
                DoTheyChangeDirection(i);
                CheckSpriteSpeed(i);
                DoesShipFire(i);
                CheckSpriteEdge(i);
            }


        }

        /// <summary>
        /// Damage only lands once the current time passes the ship's attack timer.
        /// </summary>
        private void AttackBase(int Attacker, int Base)
        {
            if ((float)TimeManager.CurrentTime > fAttackTimer[Attacker])
                BaseHit(Attacker, Base);
        }

        /// <summary>
        /// Deals 10 damage to the base and schedules the next hit fAttackDelay seconds later. Once
        /// the base's hit points reach zero the ship is flagged as done. Each hit also sets the
        /// ship's own hit points to 20.
        /// </summary>
        private void BaseHit(int Attacker, int Base)
        {
            GlobalData.BaseHit(Base, 10);
            fAttackTimer[Attacker] = (float)TimeManager.CurrentTime + fAttackDelay;

            if (GlobalData.BaseHitPoints[Base] <= 0)
            {
                bIsDoneAttackingBase[Attacker] = true;
            }
            iHitPoints[Attacker] = 20;
        }

        private void RadarDot(int Ship)
        {
            mRadarSprites[Ship].X = (GlobalData.RadarDotX(mCollisions[Ship].X));
            mRadarSprites[Ship].Y = (GlobalData.RadarDotY(mCollisions[Ship].Y));
        }

        /// <summary>
        /// While attacking, a ship never changes direction and instead tries to hit its base.
        /// Example: with GameWave 2 the rate is 30 / 3 = 10, so the next turn comes 5 to 15 seconds
        /// later; higher waves turn more often.
        /// </summary>
        private void DoTheyChangeDirection(int Ship)
        {
            if (TimeManager.CurrentTime > fMoveTimer[Ship] && !bIsAttackingBase[Ship])
            {
                float fRate = fMoveRate / (GlobalData.GameWave + 1);
                fMoveTimer[Ship] = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * fRate + fRate / 2f;
                ChangeSpriteMove(Ship);
            }

            if (bIsAttackingBase[Ship]) AttackBase(Ship, iBaseUnderAttack[Ship]);
        }

        private void ChangeSpriteMove(int Ship)
        {
            // iMoveSpeed / 4 is integer division, 15 for a speed of 60, so the acceleration ranges
            // from 15 to 45.
            float Acceleration = (float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2f + iMoveSpeed / 4;
            float AccelerationDirection = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);

            mCollisions[Ship].XAcceleration = (float)(Math.Cos(AccelerationDirection) * Acceleration);
            mCollisions[Ship].YAcceleration = (float)(Math.Sin(AccelerationDirection) * Acceleration);
        }

        /// <summary>
        /// Each axis is checked on its own. Example: an X velocity of 90 drops to about 81.8 this
        /// frame and keeps shrinking by a factor of 1.1 each frame until it is within 60, with X
        /// acceleration held at zero meanwhile.
        /// </summary>
        private void CheckSpriteSpeed(int Ship)
        {
            if (mCollisions[Ship].XVelocity < -iMoveSpeed || mCollisions[Ship].XVelocity > iMoveSpeed)
            {
                mCollisions[Ship].XVelocity = mCollisions[Ship].XVelocity / 1.1f;
                mCollisions[Ship].XAcceleration = 0f;
            }

            if (mCollisions[Ship].YVelocity > iMoveSpeed || mCollisions[Ship].YVelocity < -iMoveSpeed)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity / 1.1f;
                mCollisions[Ship].YAcceleration = 0f;
            }
        }

        /// <summary>
        /// Horizontal edges wrap from one side of the world to the other, while vertical edges
        /// reverse Y velocity within one half-height of the top or bottom. Attacking ships are left
        /// where they are.
        /// </summary>
        private void CheckSpriteEdge(int Ship)
        {
            if (!bIsAttackingBase[Ship])
            {
                if (mCollisions[Ship].X > GlobalData.WorldWidth)
                    mCollisions[Ship].X = -GlobalData.WorldWidth;

                if (mCollisions[Ship].X < -GlobalData.WorldWidth)
                    mCollisions[Ship].X = GlobalData.WorldWidth;

                if (mCollisions[Ship].Y > GlobalData.WorldHight - mCollisions[Ship].ScaleY || mCollisions[Ship].Y < -GlobalData.WorldHight + mCollisions[Ship].ScaleY)
                {
                    mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity * -1;
                    mCollisions[Ship].YAcceleration = 0;
                }
            }
        }

        /// <summary>
        /// Bullets wrap horizontally like ships, but are removed from the ShapeManager when they
        /// reach the top or bottom band.
        /// </summary>
        private void FiringBulletActivity()
        {
            for (int i = mBullets.Count - 1; i > -1; i--)
            {
                if (mBullets[i].X > GlobalData.WorldWidth)
                    mBullets[i].X = -GlobalData.WorldWidth;

                if (mBullets[i].X < -GlobalData.WorldWidth)
                    mBullets[i].X = GlobalData.WorldWidth;

                if (mBullets[i].Y > GlobalData.WorldHight - mBullets[i].ScaleY || mBullets[i].Y < -GlobalData.WorldHight + mBullets[i].ScaleY)
                {
                    ShapeManager.Remove(mBullets[i]);
                }
            }
        }

        private void DoesShipFire(int Ship)
        {
            // Ships fire only while their X lies within the camera's view width centred on
            // CameraX.
            if (mCollisions[Ship].X > ((-GlobalData.ViewWidth / 2) + GlobalData.CameraX) && mCollisions[Ship].X < ((GlobalData.ViewWidth / 2) + GlobalData.CameraX))
            {
                if (TimeManager.CurrentTime > fFireTimer[Ship])
                {
                    // Example: with GameWave 1 the rate is 10 / 2 = 5, so the next shot comes 2.5
                    // to 7.5 seconds later.
                    float fRate = fFireRate / (GlobalData.GameWave + 1);
                    fFireTimer[Ship] = (float)TimeManager.CurrentTime + (float)(FlatRedBallServices.Random.NextDouble() * fRate + fRate / 2f);

                    soundFire.Play();

                    AxisAlignedRectangle bullet = ShapeManager.AddAxisAlignedRectangle();

                    bullet.ScaleX = 2;
                    bullet.ScaleY = 2;

                    // This bit is to stop the inevitable filling up of ShapeManager
                    float expireTime = 3.8f;
                    // Schedules ShapeManager.Remove for this bullet 3.8 seconds from now, found by
                    // reflection through its AxisAlignedRectangle overload.
                    bullet.Instructions.Add(new StaticMethodInstruction(typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) }), new object[] { bullet }, TimeManager.CurrentTime + expireTime));

                    bullet.Position = mCollisions[Ship].Position;
                    // Bullet speed is 120 to 170 units per second in a random direction,
                    // independent of the ship's own motion.
                    float Move = (float)FlatRedBallServices.Random.NextDouble() * 50f + 120f;
                    float Direction = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);

                    bullet.XVelocity = (float)(Math.Cos(Direction) * Move);
                    bullet.YVelocity = (float)(Math.Sin(Direction) * Move);

                    mBullets.Add(bullet);
                }
            }

        }

        private void ClearLists()
        {
            iBaseUnderAttack.Clear();
            iBaseUnderAttack.TrimExcess();

            bIsAttackingBase.Clear();
            bIsAttackingBase.TrimExcess();

            fAttackTimer.Clear();
            fAttackTimer.TrimExcess();

            fFireTimer.Clear();
            fFireTimer.TrimExcess();

            fMoveTimer.Clear();
            fMoveTimer.TrimExcess();
        }
        
        /// <summary>
        /// Every ship gets a sprite, a radar dot and a 16-by-16 collision rectangle, and starts
        /// with 10 hit points, not attacking.
        /// </summary>
        private void CreateSprite(string contentManagerName)
        {
	        ClearLists();

            float fRate = fFireRate / (GlobalData.GameWave + 1);
            float Speed2Change = fMoveRate / (GlobalData.GameWave + 1);

            for (int i = 0; i < GlobalData.NumberOfAttackersInWave; i++)
            {
                Sprite Sprite = SpriteManager.AddSprite(@"Content/Textures/EnemyAttacker", contentManagerName);
                Sprite RadarSprite = SpriteManager.AddSprite(@"Content/Textures/RadarAttackerDot", contentManagerName + "RadarDot");

                AxisAlignedRectangle Shape = ShapeManager.AddAxisAlignedRectangle();
                Shape.ScaleX = 16f;
                Shape.ScaleY = 16f;

                // X is spread uniformly across the full world width, from -WorldWidth to
                // WorldWidth.
                Shape.X = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldWidth * 2 - GlobalData.WorldWidth;
                // Places ships in the upper part of the world. Example: with WorldHight 300 the
                // range is 0 to 100 plus about 171.4 minus 16, so Y falls between about 155.4 and
                // 255.4.
                Shape.Y = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldHight / 3f + GlobalData.WorldHight / 1.75f - Shape.ScaleY;
                Shape.Visible = false;

                RadarSprite.PixelSize = 0.5f;
                mRadarSprites.Add(RadarSprite);

                Sprite.PixelSize = 0.5f;

                Sprite.X = Shape.X;
                Sprite.Y = Shape.Y;

                Sprite.AttachTo(Shape,false);

                mSprites.Add(Sprite);

                mCollisions.Add(Shape);

                fAttackTimer.Add((float)TimeManager.CurrentTime + fAttackDelay);

                // The first direction change comes a quarter of the wave-scaled move rate after
                // spawning.
                fMoveTimer.Add((float)TimeManager.CurrentTime + Speed2Change/4f);

                // The first shot is delayed by half to one and a half times the wave-scaled fire
                // rate.
                fFireTimer.Add((float)TimeManager.CurrentTime + fRate/2f + (float)FlatRedBallServices.Random.NextDouble() * fRate);

                iHitPoints.Add(10);

                fAttackTimer.Add(0f);
                iBaseUnderAttack.Add(4);

                bIsAttackingBase.Add(false);
                bIsDoneAttackingBase.Add(false);
            }
        }

        #endregion
    }
}
