/*
 * Runs a group of enemy fighters kept in parallel lists, one entry per ship at the same index: a
 * hidden collision rectangle that carries the physics, a sprite attached to it, a radar dot
 * sprite, hit points and move, hunt and fire timers. Spawn appends to every list and OneDistroyed
 * removes the same index from each, so the lists must stay the same length and order. Each
 * Activity call copies the player position from GlobalData, moves stray bullets, then steers,
 * limits, wraps and fires every ship. Timer intervals shrink as GlobalData.GameWave rises.
 */
using System;
using System.Collections.Generic;

using Base_Defender.Data;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Base_Defender.Sprites
{
    public class FighterShip
    {
        SoundEffect soundFire;

        /// <summary>
        /// Parallel to mCollisions: index i in each of these lists belongs to the same ship.
        /// </summary>
        List<int> iHitPoints = new List<int>();
        List<float> fMoveTimer = new List<float>();
        List<float> fHuntTimer = new List<float>();
        List<float> fFireTimer = new List<float>();

        /// <summary>
        /// Base intervals in seconds, each divided by GameWave + 1 before use; at wave 1 the fire
        /// interval base is 5 / 2 = 2.5.
        /// </summary>
        float fFireRate = 5.0f;
        float fMoveRate = 5.0f;
        float fHuntRate = 6.0f;

        /// <summary>
        /// Speed cap: X velocity is held to about ±200 and Y to about ±100 (200 / 2 in integer
        /// math).
        /// </summary>
        int iMoveSpeed = 200;

        float fPlayerX = 0;
        float fPlayerY = 0;

        PositionedObjectList<Sprite> mSprites;
        PositionedObjectList<Sprite> mRadarSprites;
        PositionedObjectList<AxisAlignedRectangle> mCollisions;
        PositionedObjectList<AxisAlignedRectangle> mBullets;

        public PositionedObjectList<AxisAlignedRectangle> Bullets
        {
            get { return mBullets; }
        }

        public PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }

        public FighterShip()
        {
            soundFire = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/AlienShot", "Sound");

            mCollisions = new PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new PositionedObjectList<Sprite>();
            mRadarSprites = new PositionedObjectList<Sprite>();
            mBullets = new PositionedObjectList<AxisAlignedRectangle>();
        }

        public void Activity()
        {
            // The player position is copied once per frame so every ship steers toward the same
            // point.
            fPlayerX = Base_Defender.Data.GlobalData.PlayerX;
            fPlayerY = Base_Defender.Data.GlobalData.PlayerY;
            FiringBulletActivity();
            CheckAllShips();
        }

        public void HitbyPlayer(int Ship, int Damage)
        {
            // A ship starts with 40 points, so two hits of 20 bring it to 0 and destroy it.
            iHitPoints[Ship] = iHitPoints[Ship] - Damage;
            if (iHitPoints[Ship] < 1)
            {
                GlobalData.PlayerExpPoints += 25;
                OneDistroyed(Ship);   
            }
        }

        public void Spawn(string contentManagerName, int ShipX, int ShipY)
        {
            CreateSprite(contentManagerName, ShipX, ShipY);
        }

        public void OneDistroyed(int Ship)
        {
            // Removing the same index from every list keeps the other ships' entries aligned.
            ShapeManager.Remove(mCollisions[Ship]);
            SpriteManager.RemoveSprite(mSprites[Ship]);
            SpriteManager.RemoveSprite(mRadarSprites[Ship]);
            iHitPoints.RemoveAt(Ship);
            iHitPoints.TrimExcess();
            fFireTimer.RemoveAt(Ship);
            fFireTimer.TrimExcess();
            fMoveTimer.RemoveAt(Ship);
            fMoveTimer.TrimExcess();
            fHuntTimer.RemoveAt(Ship);
            fHuntTimer.TrimExcess();
        }

        public void Destroy()
        {
            fFireTimer.Clear();
            fFireTimer.TrimExcess();
            fMoveTimer.Clear();
            fMoveTimer.TrimExcess();
            fHuntTimer.Clear();
            fHuntTimer.TrimExcess();
            iHitPoints.Clear();
            iHitPoints.TrimExcess();
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);

            // Each loop ends only because RemoveSelfFromListsBelongingTo takes the shape out of
            // this list, shrinking Count.
            while (mBullets.Count != 0)
                mBullets.Last.RemoveSelfFromListsBelongingTo();

            while (mCollisions.Count != 0)
                mCollisions.Last.RemoveSelfFromListsBelongingTo();
        }

        #region Logic
        //Do Ship Logic Here
        void CheckAllShips()
        {
            // Ship count is taken from mCollisions, which stands for every ship's index in the
            // other lists.
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                DoesShipSeePlayer(i);
                RadarDot(i);
                CheckSpriteSpeed(i);
                CheckSpriteEdge(i);
                DoesShipFire(i);
            }
        }

        void DoesShipSeePlayer(int Ship)
        {
            if (TimeManager.CurrentTime > fMoveTimer[Ship])
            {
                // Next check lands between ftemp/2 and 1.5*ftemp seconds away; at wave 1, ftemp =
                // 5 / 2 = 2.5, so 1.25 to 3.75 s.
                float ftemp = fMoveRate / (GlobalData.GameWave + 1);
                fMoveTimer[Ship] = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * ftemp + (ftemp / 2);
                // A random heading is set first, and HuntPlayer may then overwrite it, so a due
                // hunt wins over the wander.
                ChangeSpriteMove(Ship);
                if (TimeManager.CurrentTime > fHuntTimer[Ship])
                    HuntPlayer(Ship);
                ftemp = fHuntRate / (GlobalData.GameWave + 1);
                fHuntTimer[Ship] = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * ftemp + (ftemp / 2);
            }
        }

        void HuntPlayer(int Ship)
        {
            // Random thrust between 50 and 150 with iMoveSpeed 200.
            float XV = ((float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2) + iMoveSpeed / 4;
            float Angle = GlobalData.AngleInRadians(mCollisions[Ship].X, mCollisions[Ship].Y, fPlayerX, fPlayerY);
            mCollisions[Ship].YAcceleration = (float)(Math.Sin(Angle) * (double)XV);
            // The world runs from -WorldWidth to WorldWidth and wraps, so when the player is more
            // than WorldWidth away horizontally, the shorter way is across the wrap and the X
            // thrust is reversed.
            if (mCollisions[Ship].X - fPlayerX > GlobalData.WorldWidth || fPlayerX - mCollisions[Ship].X > GlobalData.WorldWidth)
                mCollisions[Ship].XAcceleration = (float)(Math.Cos(Angle) * (double)XV) * -1;
            else
                mCollisions[Ship].XAcceleration = (float)(Math.Cos(Angle) * (double)XV);
        }

        /// <summary>
        /// Maps the ship's world position onto radar coordinates each frame.
        /// </summary>
        void RadarDot(int Ship)
        {
            mRadarSprites[Ship].X = GlobalData.RadarDotX(mCollisions[Ship].X);
            mRadarSprites[Ship].Y = GlobalData.RadarDotY(mCollisions[Ship].Y);
        }

        void ChangeSpriteMove(int Ship)
        {
            float XV = ((float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed/2) + iMoveSpeed / 4;
            // Uniform heading over the full circle, same thrust range as HuntPlayer.
            float Angle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
            mCollisions[Ship].XAcceleration = (float)(Math.Cos(Angle) * (double)XV);
            mCollisions[Ship].YAcceleration = (float)(Math.Sin(Angle) * (double)XV);
        }

        void CheckSpriteSpeed(int Ship)
        {
            // Over the limit the velocity is divided by 1.1 and thrust removed, e.g. 220 becomes
            // 200, so speed eases back instead of being clamped.
            if (mCollisions[Ship].XVelocity < -iMoveSpeed || mCollisions[Ship].XVelocity > iMoveSpeed)
            {
                mCollisions[Ship].XVelocity = mCollisions[Ship].XVelocity / 1.1F;
                mCollisions[Ship].XAcceleration = 0;
            }
            if (mCollisions[Ship].YVelocity > iMoveSpeed / 2 || mCollisions[Ship].YVelocity < -iMoveSpeed / 2)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity / 1.1F;
                mCollisions[Ship].YAcceleration = 0;
            }
        }

        void CheckSpriteEdge(int Ship)
        {
            // Horizontal edges wrap to the opposite side.
            if (mCollisions[Ship].X > GlobalData.WorldWidth)
                mCollisions[Ship].X = -GlobalData.WorldWidth;
            if (mCollisions[Ship].X < -GlobalData.WorldWidth)
                mCollisions[Ship].X = GlobalData.WorldWidth;
            // Vertical edges bounce: within ScaleY (the half height) of the top or bottom, Y
            // velocity flips and thrust stops.
            if (mCollisions[Ship].Y > GlobalData.WorldHight - mCollisions[Ship].ScaleY || mCollisions[Ship].Y < -GlobalData.WorldHight + mCollisions[Ship].ScaleY)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity * -1;
                mCollisions[Ship].YAcceleration = 0;
            }
        }

        void FiringBulletActivity()
        {
            // Walking from the end keeps remaining indices valid if a removal takes a bullet out
            // of mBullets.
            for (int i = mBullets.Count - 1; i > -1; i--)
            {
                if (mBullets[i].X > GlobalData.WorldWidth)
                    mBullets[i].X = -GlobalData.WorldWidth;
                if (mBullets[i].X < -GlobalData.WorldWidth)
                    mBullets[i].X = GlobalData.WorldWidth;
                if (mBullets[i].Y > GlobalData.WorldHight - mBullets[i].ScaleY || mBullets[i].Y < -GlobalData.WorldHight + mBullets[i].ScaleY)
                {
                    // Bullets leaving vertically are removed rather than bounced; horizontal ones
                    // wrap like ships.
                    ShapeManager.Remove(mBullets[i]);
                }
            }
        }

        void DoesShipFire(int Ship)
        {
            // Only ships whose X lies inside the camera's visible width fire.
            if (mCollisions[Ship].X > -GlobalData.ViewWidth / 2 + GlobalData.CameraX &&
                mCollisions[Ship].X < GlobalData.ViewWidth / 2 + GlobalData.CameraX)
            {
                if (TimeManager.CurrentTime > fFireTimer[Ship])
                {
                    float ftemp = fFireRate / (GlobalData.GameWave + 1);
                    // Same jitter as movement: the next shot comes between ftemp/2 and 1.5*ftemp
                    // seconds later.
                    fFireTimer[Ship] = (float)TimeManager.CurrentTime + (float)(FlatRedBallServices.Random.NextDouble() * ftemp + (ftemp / 2));
                    soundFire.Play();
                    AxisAlignedRectangle bullet = ShapeManager.AddAxisAlignedRectangle();
                    bullet.ScaleX = 2.0f;
                    bullet.ScaleY = 2.0f;
                    float dieTime = 2.5f;
                    // Schedules ShapeManager.Remove(bullet) via reflection for 2.5 s from now, so
                    // every bullet expires even if it never leaves the screen.
                    bullet.Instructions.Add(new FlatRedBall.Instructions.StaticMethodInstruction(typeof(ShapeManager).GetMethod(@"Remove", new[] { typeof(AxisAlignedRectangle) }), new Object[] { bullet }, TimeManager.CurrentTime + dieTime));
                    // Starts one unit along the ship's right axis from its centre.
                    bullet.Position = mCollisions[Ship].Position + mCollisions[Ship].RotationMatrix.Right;
                    // Bullets are not aimed: the direction is random, at a speed from 120 to 170.
                    float Angle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
                    float Speed = ((float)FlatRedBallServices.Random.NextDouble() * 50.0F) + 120;
                    bullet.XVelocity = (float)(Math.Cos(Angle) * Speed);
                    bullet.YVelocity = (float)(Math.Sin(Angle) * Speed);
                    mBullets.Add(bullet);
                }
            }
        }


        #endregion

        #region Sprite Creation
        //spawn function
        void CreateSprite(string contentManagerName, int X, int Y)
        {
            // Per-wave intervals used to stagger this ship's first timers.
            float huntRate = fHuntRate / (GlobalData.GameWave + 1);
            float moveRate = fMoveRate / (GlobalData.GameWave + 1);
            float fireRate = fFireRate / (GlobalData.GameWave + 1);
            AxisAlignedRectangle Shape = ShapeManager.AddAxisAlignedRectangle();
            // Scale is a half size, so the hitbox is 32 units across; it stays invisible and the
            // sprite draws the ship.
            Shape.ScaleX = 16.0f;
            Shape.ScaleY = 16.0f;
            Shape.X = X;
            Shape.Y = Y;
            // Initial drift of 10 to 20 units per second in a random direction until the first
            // move timer fires.
            float XV = ((float)FlatRedBallServices.Random.NextDouble() * 10.0F) + 10;
            float Angle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * Math.PI);
            Shape.XVelocity = (float)(Math.Cos(Angle) * XV);
            Shape.YVelocity = (float)(Math.Sin(Angle) * XV);
            Shape.Visible = false;
            FlatRedBall.Sprite Sprite = SpriteManager.AddSprite(@"Content/Textures/EnemyFighter", contentManagerName);
            // Radar dots load through their own content manager name, derived from the given one.
            FlatRedBall.Sprite RadarSprite = SpriteManager.AddSprite(@"Content/Textures/RadarFighterDot", contentManagerName + "RadarDot");
            RadarSprite.PixelSize = 0.5f;
            mRadarSprites.Add(RadarSprite);
            Sprite.PixelSize = 0.5f;
            Sprite.X = Shape.X;
            Sprite.Y = Shape.Y;
            // Attached so the sprite follows the rectangle, which holds the velocity and
            // acceleration.
            Sprite.AttachTo(Shape, false);
            mSprites.Add(Sprite);
            // All lists are appended together here so the new ship shares one index across them.
            mCollisions.Add(Shape);
            iHitPoints.Add(40);
            // The first move comes after a quarter interval, while firing and hunting start at a
            // random point between half and one and a half intervals.
            fMoveTimer.Add((float)TimeManager.CurrentTime + moveRate/4);
            fFireTimer.Add((float)TimeManager.CurrentTime + fireRate / 2 + (float)FlatRedBallServices.Random.NextDouble() * fireRate);
            fHuntTimer.Add((float)TimeManager.CurrentTime + huntRate / 2 + (float)FlatRedBallServices.Random.NextDouble() * huntRate);
        }
        #endregion

    }
}
