using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Utilities;
using FlatRedBall.Audio;
using Microsoft.Xna.Framework.Audio;
using Base_Defender.Data;
using FlatRedBall.Screens;

namespace Base_Defender.Sprites
{
    /// <summary>
    /// Runs the enemy raptor ships as a group. Ship i's rectangle, sprite, radar dot and three
    /// timers all sit at index i of six parallel lists, which CreateSprite fills together.
    /// </summary>
    public class RaptorShip
    {
        #region Fields

        SoundEffect soundFire;

        /// <summary>
        /// Per-ship deadlines in TimeManager.CurrentTime seconds: when the next random steering
        /// happens, when a hunt is allowed, and when the next shot is allowed.
        /// </summary>
        private List<float> fMoveTimer = new List<float>();
        private List<float> fHuntTimer = new List<float>();
        private List<float> fFireTimer = new List<float>();
        /// <summary>
        /// Base periods in seconds, each divided by (GameWave + 1) wherever it is used. At wave 3
        /// the move rate of 4 becomes 1 second.
        /// </summary>
        private float fFireRate = 3;
        private float fMoveRate = 4;
        private float fHuntRate = 4;
        /// <summary>
        /// Speed cap. X velocity is held near ±650, and Y near ±162, because 650 / 4 uses integer
        /// division.
        /// </summary>
        private int iMoveSpeed = 650;

        private PositionedObjectList<Sprite> mSprites;
        private PositionedObjectList<Sprite> mRadarSprites;
        private PositionedObjectList<AxisAlignedRectangle> mCollisions;
        private PositionedObjectList<AxisAlignedRectangle> mBulletsAddedThisFrame;

        private float fPlayerX;
        private float fPlayerY;

        /// <summary>
        /// Absolute time of the next spawn. ResetTimer schedules it from fRaptorDelay.
        /// </summary>
        float fRapterTimer = 0;
        float fRaptorDelay = 60.5f;

        #endregion

        #region Properties

        public PositionedObjectList<AxisAlignedRectangle> BulletsAddedThisFrame
        {
            get { return mBulletsAddedThisFrame; }
        }

        public PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }

        #endregion

        #region Initialize

        public RaptorShip()
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/AlienShot", "Sound");
            mCollisions = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>();
            mSprites = new PositionedObjectList<Sprite>();
            mRadarSprites = new PositionedObjectList<Sprite>();
            mBulletsAddedThisFrame = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>();
            ResetTimer(0);
        }

        #endregion

        #region Activity

        public void Activity()
        {
            // When the deadline passes, Spawn adds a batch and pushes the deadline forward, so
            // this fires once per interval.
            if (TimeManager.CurrentTime > fRapterTimer)
                Spawn("Raptor");

            // Ships and bullets are only updated while at least one raptor exists. Once the last
            // one is gone, its remaining lasers are no longer wrapped or culled here.
            if (Collisions.Count > 0)
            {
                CheckAllShips();
                FiringBulletActivity();
                // The player position is cached after the ships update, so HuntPlayer aims at the
                // previous frame's position.
                fPlayerX = GlobalData.PlayerX;
                fPlayerY = GlobalData.PlayerY;
            }
        }

        public void OneDistroyed(int Ship)
        {
            // Only the three timer lists shrink by RemoveAt here. The rectangle and sprites are
            // handed to their managers rather than removed from mCollisions, mSprites or
            // mRadarSprites directly.
            fFireTimer.RemoveAt(Ship);
            fFireTimer.TrimExcess();
            fMoveTimer.RemoveAt(Ship);
            fMoveTimer.TrimExcess();
            fHuntTimer.RemoveAt(Ship);
            fHuntTimer.TrimExcess();
            ShapeManager.Remove(mCollisions[Ship]);
            SpriteManager.RemoveSprite(mSprites[Ship]);
            SpriteManager.RemoveSprite(mRadarSprites[Ship]);
        }

        public void ResetTimer(int NumberOfRaptors)
        {
            // The next spawn comes after half the delay plus a random share of a span that shrinks
            // with wave and raptor count. At wave 3 with 2 raptors the span is 60.5 - 6 - 20 =
            // 34.5, so the spawn comes 30.25 to 64.75 s from now. If the span goes negative, the
            // random term subtracts, and the spawn can come sooner than half the delay.
            fRapterTimer = (float)TimeManager.CurrentTime + (fRaptorDelay /2) + (float)FlatRedBallServices.Random.NextDouble() * (fRaptorDelay - (GlobalData.GameWave * 2) - (NumberOfRaptors * 10));
        }

        public void Spawn(string contentManagerName)
        {
            // The timer is reset with the count before the new batch is added.
            ResetTimer(Collisions.Count);
               // Batch size grows with the wave: 1 ship up to wave 5, 2 ships for waves 6 to 11, 3
               // ships after that.
               int RaptorCount = 1;
                if (GlobalData.GameWave > 5)
                    RaptorCount = 2;
                if (GlobalData.GameWave > 11)
                    RaptorCount = 3;

                CreateSprite(contentManagerName,
                       RaptorCount);
        }
        public void Destroy()
        {
            fFireTimer.Clear();
            fFireTimer.TrimExcess();
            fMoveTimer.Clear();
            fMoveTimer.TrimExcess();
            fHuntTimer.Clear();
            fHuntTimer.TrimExcess();
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);
            // Bullets and rectangles are detached from every list they belong to, not just cleared
            // from these lists. Each pass removes the last item until the count reaches zero.
            while (mBulletsAddedThisFrame.Count != 0)
                mBulletsAddedThisFrame.Last.RemoveSelfFromListsBelongingTo();
            while (mCollisions.Count != 0)
                mCollisions.Last.RemoveSelfFromListsBelongingTo();
        }

        #endregion

        #region Private Methods

        private void CheckAllShips()
        {
            // Per ship, in this order: the speed is limited, the position wrapped, steering and
            // hunting updated, firing checked, and finally the radar dot placed at the resulting
            // position.
            for (int i = Collisions.Count - 1; i > -1; i--)
            {
                CheckSpriteSpeed(i);
                CheckSpriteEdge(i);
                DoesShipSeePlayer(i);
                DoesShipFire(i);
                RadarDot(i);
            }
        }

        private void DoesShipSeePlayer(int Ship)
        {
            if (TimeManager.CurrentTime > fMoveTimer[Ship])
            {
                // Ticks every L/2 to 1.5L seconds, where L = 4 / (wave + 1). At wave 3 that is
                // every 0.5 to 1.5 s.
                float LocalTime = fMoveRate / (GlobalData.GameWave + 1);
                fMoveTimer[Ship] = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * LocalTime + LocalTime / 2);
                ChangeSpriteMove(Ship);
                if (TimeManager.CurrentTime > fHuntTimer[Ship])
                    HuntPlayer(Ship);
                // The hunt deadline is renewed on every move tick, even when no hunt ran. A hunt
                // only happens when a move tick lands after the previous hunt deadline.
                float HLocalTime = fHuntRate / (GlobalData.GameWave + 1);
                fHuntTimer[Ship] = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * HLocalTime + HLocalTime / 2);
            }
        }

        private void RadarDot(int Ship)
        {
            // The dot is not attached to the ship, so its position is recomputed from the
            // rectangle every frame.
            mRadarSprites[Ship].X = GlobalData.RadarDotX(Collisions[Ship].X);
            mRadarSprites[Ship].Y = GlobalData.RadarDotY(Collisions[Ship].Y);
        }

        private void HuntPlayer(int Ship)
        {
            // Speed ranges from 162 to 487, because iMoveSpeed / 4 is integer 162 and the random
            // part adds up to 325.
            float Speed = (float)(FlatRedBallServices.Random.NextDouble()) * iMoveSpeed / 2 + iMoveSpeed / 4;
            float fAngle =
                GlobalData.AngleInRadians(mCollisions[Ship].X, mCollisions[Ship].Y, fPlayerX, fPlayerY);
            Collisions[Ship].YVelocity = (float)(Math.Sin(fAngle) * Speed);
            // The world wraps across 2 × WorldWidth. When the player is more than WorldWidth away
            // horizontally, flipping X heads the ship the other way, across the wrap.
            if (Collisions[Ship].X - fPlayerX > GlobalData.WorldWidth || fPlayerX - Collisions[Ship].X > GlobalData.WorldWidth)
                Collisions[Ship].XVelocity = (float)(Math.Cos(fAngle) * Speed) * -1;
            else
                Collisions[Ship].XVelocity = (float)(Math.Cos(fAngle) * Speed);
        }

        private void ChangeSpriteMove(int Ship)
        {
            // Steering changes acceleration, not velocity, in a random direction. The magnitude
            // uses the same 162 to 487 range as HuntPlayer.
            float Speed = (float)(FlatRedBallServices.Random.NextDouble()) * iMoveSpeed / 2 + iMoveSpeed / 4;

            float fAngle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
            Collisions[Ship].XAcceleration = (float)(Math.Cos(fAngle) * Speed);
            Collisions[Ship].YAcceleration = (float)(Math.Sin(fAngle) * Speed);
        }

        private void CheckSpriteSpeed(int Ship)
        {
            // Out-of-range velocity is not clamped. It is divided by 1.1 each frame, and
            // acceleration is cleared until it drops back, so 800 becomes about 727 next frame.
            if (Collisions[Ship].XVelocity < -iMoveSpeed || Collisions[Ship].XVelocity > iMoveSpeed)
            {
                Collisions[Ship].XVelocity = Collisions[Ship].XVelocity / 1.1f;
                Collisions[Ship].XAcceleration = 0;
            }

            if (Collisions[Ship].YVelocity > iMoveSpeed / 4 || Collisions[Ship].YVelocity < -iMoveSpeed / 4)
            {
                Collisions[Ship].YVelocity = Collisions[Ship].YVelocity / 1.1f;
                Collisions[Ship].YAcceleration = 0;
            }
        }

        private void CheckSpriteEdge(int Ship)
        {
            // Horizontal exits wrap to the opposite edge.
            if (Collisions[Ship].X > GlobalData.WorldWidth)
                Collisions[Ship].X = -GlobalData.WorldWidth;
            if (Collisions[Ship].X < -GlobalData.WorldWidth)
                Collisions[Ship].X = GlobalData.WorldWidth;

            // ScaleY is the rectangle's half-height, so the ship bounces when its edge would cross
            // the top or bottom. Acceleration is cleared so the old push does not cancel the
            // reversed velocity.
            if (Collisions[Ship].Y > GlobalData.WorldHight - Collisions[Ship].ScaleY ||
                Collisions[Ship].Y < -GlobalData.WorldHight + Collisions[Ship].ScaleY)
            {
                Collisions[Ship].YVelocity = Collisions[Ship].YVelocity * -1;
                Collisions[Ship].YAcceleration = 0;
            }
        }

        private void FiringBulletActivity()
        {
            for (int i = mBulletsAddedThisFrame.Count - 1; i > -1; i--)
            {
                // Lasers wrap horizontally like ships, but are removed from the ShapeManager when
                // they reach the vertical limits.
                if (mBulletsAddedThisFrame[i].X > GlobalData.WorldWidth)
                    mBulletsAddedThisFrame[i].X = -GlobalData.WorldWidth;
                if (mBulletsAddedThisFrame[i].X < -GlobalData.WorldWidth)
                    mBulletsAddedThisFrame[i].X = GlobalData.WorldWidth;

                if (mBulletsAddedThisFrame[i].Y > GlobalData.WorldHight - mBulletsAddedThisFrame[i].ScaleY ||
                    mBulletsAddedThisFrame[i].Y < -GlobalData.WorldHight + mBulletsAddedThisFrame[i].ScaleY)
                {
                    ShapeManager.Remove(mBulletsAddedThisFrame[i]);
                }
            }
        }

        private void DoesShipFire(int Ship)
        {
            // Ships fire only while inside the view's horizontal span around CameraX. Because the
            // fire timer is not checked off screen, a ship whose deadline passed fires as soon as
            // it enters view.
            if (Collisions[Ship].X > -(GlobalData.ViewWidth / 2) + GlobalData.CameraX && 
                Collisions[Ship].X < GlobalData.ViewWidth / 2 + GlobalData.CameraX)
            {
                if (TimeManager.CurrentTime > fFireTimer[Ship])
                {
                    // The next shot comes F/2 to 1.5F seconds later, where F = 3 / (wave + 1). At
                    // wave 2 that is 0.5 to 1.5 s.
                    float fLocalFireTimer = fFireRate / (GlobalData.GameWave + 1);
                    fFireTimer[Ship] = (float)TimeManager.CurrentTime + (float)((FlatRedBallServices.Random.NextDouble() * fLocalFireTimer) + fLocalFireTimer / 2);
                    soundFire.Play();
                    AxisAlignedRectangle laser = ShapeManager.AddAxisAlignedRectangle();
                    laser.ScaleX = 2;
                    laser.ScaleY = 2;
                    float Timer = 2.5f;
                    // Schedules ShapeManager.Remove(AxisAlignedRectangle) to run 2.5 s from now.
                    // The Type array picks that overload by reflection, so each laser also expires
                    // by time.
                    laser.Instructions.Add(new StaticMethodInstruction(
                        typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) }),
                        new object[] { laser }, TimeManager.CurrentTime + Timer));
                    // The laser starts offset by the rectangle's Right vector from the ship's
                    // centre.
                    laser.Position = Collisions[Ship].Position + Collisions[Ship].RotationMatrix.Right;
                    // Lasers fly at 120 to 170 units per second in a random direction, not toward
                    // the player.
                    float LaserRate = (float)FlatRedBallServices.Random.NextDouble() * 50 + 120;
                    float fAngle = (float)(FlatRedBallServices.Random.NextDouble() * 2.0 * Math.PI);
                    laser.XVelocity = (float)(Math.Cos(fAngle) * LaserRate);
                    laser.YVelocity = (float)(Math.Sin(fAngle) * LaserRate);

                    mBulletsAddedThisFrame.Add(laser);
                }
            }
        }
        #endregion

        #region Create Sprite

        private void CreateSprite(string contentManagerName, int NumberToSpawn)
        {
            // Per-wave periods, used only to stagger the first deadlines of each new ship.
            float fHLocalTime = fHuntRate / (GlobalData.GameWave + 1);
            float fLocalTime = fMoveRate / (GlobalData.GameWave + 1);
            float fFLocalTime = fFireRate / (GlobalData.GameWave + 1);
            for (int i = 0; i < NumberToSpawn; i++)
            {
                AxisAlignedRectangle mCollision = ShapeManager.AddAxisAlignedRectangle();
                // Half-sizes, so the hitbox is 36 by 12. It stays invisible, and the attached
                // sprite is what is drawn.
                mCollision.ScaleX = 18;
                mCollision.ScaleY = 6;
                // X is uniform across the whole wrapped width, while Y is limited to the middle
                // half of the height range.
                mCollision.X = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldWidth * 2 - GlobalData.WorldWidth;
                mCollision.Y = (float)FlatRedBallServices.Random.NextDouble() * GlobalData.WorldHight - GlobalData.WorldHight / 2;
                // Initial drift of 10 to 20 units per second in a random direction, well under the
                // steering speeds.
                float fVelocity = (float)FlatRedBallServices.Random.NextDouble() * 10 + 10;
                float fAngle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
                mCollision.XVelocity = (float)(Math.Cos(fAngle) * fVelocity);
                mCollision.YVelocity = (float)(Math.Sin(fAngle) * fVelocity);
                mCollision.Visible = false;
                Sprite mSprite = SpriteManager.AddSprite("Content/Textures/EnemyRaptor", contentManagerName);
                // The radar dot loads under its own content manager name, contentManagerName plus
                // "RadarDot".
                Sprite mRadarSprite = SpriteManager.AddSprite("Content/Textures/RadarRaptorDot", contentManagerName + "RadarDot");
                mSprite.PixelSize = 0.5f;
                mRadarSprite.PixelSize = 0.5f;
                mSprite.X = mCollision.X;
                mSprite.Y = mCollision.Y;
                // Position is copied before attaching, so the sprite starts on the rectangle and
                // then follows it.
                mSprite.AttachTo(mCollision, false);
                mSprites.Add(mSprite);
                mRadarSprites.Add(mRadarSprite);
                mCollisions.Add(mCollision);
                // The first steering tick comes a quarter period after spawning (0.25 s at wave
                // 3). Fire and hunt start at half to one and a half periods.
                fMoveTimer.Add((float)TimeManager.CurrentTime + fLocalTime / 4);
                fFireTimer.Add((float)TimeManager.CurrentTime + (fFLocalTime / 2) + ((float)FlatRedBallServices.Random.NextDouble() * fFLocalTime));
                fHuntTimer.Add((float)TimeManager.CurrentTime + (fHLocalTime / 2) + ((float)FlatRedBallServices.Random.NextDouble() * fHLocalTime));
            }
        }

        #endregion
    }
}
