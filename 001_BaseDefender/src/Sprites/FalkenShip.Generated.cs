/*
 * Runs a wave of enemy ships and the missiles they fire. Each ship is an invisible axis-aligned
 * rectangle that carries its sprite, and each ship has a radar dot; its hit points and its move,
 * hunt and fire timers sit in lists that use the same index as the rectangle list. Spawn builds
 * the wave. Activity is called each frame: it steers and bounds the missiles, then for each ship
 * it limits speed, handles the world edges, retargets on timers, fires while on screen and moves
 * its radar dot, and finally stores the player position for the next frame. Missiles are
 * rectangles paired by index with sprites and are removed after three seconds, at the vertical
 * bounds, or through MissileHit.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;   
using FlatRedBall.Math.Geometry;

namespace Base_Defender.Sprites
{
	public class FalkenShip
	{
        #region Fields
        /// <summary>
        /// Played each time a ship launches a missile; loaded once in the constructor.
        /// </summary>
        private Microsoft.Xna.Framework.Audio.SoundEffect soundFire;
        /// <summary>
        /// Ship sprites, each attached to the rectangle at the same index in mCollisions.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mSprites;
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mRadarSprites;
        /// <summary>
        /// One rectangle per ship; ship movement, speed limits and edge checks all act on these,
        /// and the attached sprite follows.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> mCollisions;
        /// <summary>
        /// Missile rectangles, paired by index with mMissileSprite, so outside code that tests a
        /// missile by index can pass that same index to MissileHit.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> mMissileCollisions;
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mMissileSprite;
        
        public FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> MissileCollisions
        {
            get { return mMissileCollisions; }
        }

        /// <summary>
        /// Ship index in this list is the Ship argument expected by HitbyPlayer and Distroyed.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Walks the ships from last to first, so a ship that is removed during the pass does not
        /// shift the indices of ships not yet visited.
        /// </summary>
        private void CheckAllShips()
        {
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                CheckSpriteSpeed(i);
                CheckSpriteEdge(i);
                DoesShipSeePlayer(i);
                DoesShipFire(i);
                RadarDot(i);
            }
        }
        private void RadarDot(int Ship)
        {
            // GlobalData maps the ship's world position into radar coordinates.
            mRadarSprites[Ship].X = Data.GlobalData.RadarDotX(mCollisions[Ship].X);
            mRadarSprites[Ship].Y = Data.GlobalData.RadarDotY(mCollisions[Ship].Y);
        }
        /// <summary>
        /// Limits missile velocity to ±600 on X and ±100 on Y; for example, a YVelocity of 140
        /// becomes 100.
        /// </summary>
        private void CheckMissleSpeed()
        {
            for (int i = mMissileCollisions.Count - 1; i > -1; i--)
            {
                if (mMissileCollisions[i].XVelocity > 600f)
                    mMissileCollisions[i].XVelocity = 600f;
                if (mMissileCollisions[i].XVelocity < -600f)
                    mMissileCollisions[i].XVelocity = -600f;
                if (mMissileCollisions[i].YVelocity > 100f)
                    mMissileCollisions[i].YVelocity = 100f;
                if (mMissileCollisions[i].YVelocity < -100f)
                    mMissileCollisions[i].YVelocity = -100f;
            }
        }
        /// <summary>
        /// The four lists below have one entry per ship, in the same order as mCollisions. The
        /// timer lists hold absolute TimeManager times.
        /// </summary>
        List<int> iHitPoints = new List<int>();
        List<float> fMoveTimer = new List<float>();
        List<float> fHuntTimer = new List<float>();
        List<float> fFireTimer = new List<float>();
        /// <summary>
        /// Base periods in seconds. Spawning divides them by GameWave + 1 and the in-play timers
        /// divide them by GameWave - 3, so later waves act more often.
        /// </summary>
        float fFireRate = 6.0f;
        float fMoveRate = 3.0f;
        float fHuntRate = 2.0f;
        int iMoveSpeed = 300;
        int iMissileMoveSpeed = 600;
        /// <summary>
        /// When the move timer expires, picks a new random heading, and also heads toward the
        /// player if the hunt timer has expired. Both timers are then rescheduled. For GameWave 5,
        /// moveRate = 3 / 2 = 1.5, so the next move falls between 0.75 and 2.25 seconds from now.
        /// </summary>
        private void DoesShipSeePlayer(int Ship)
        {
            if (TimeManager.CurrentTime > fMoveTimer[Ship])
            {
                float moveRate = fMoveRate / (Data.GlobalData.GameWave - 3);
                fMoveTimer[Ship] = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * moveRate + moveRate / 2f;
                ChangeSpriteMove(Ship);

                if (TimeManager.CurrentTime > fHuntTimer[Ship])
                    HuntPlayer(Ship);

                float huntRate = fHuntRate / (Data.GlobalData.GameWave - 3);
                fHuntTimer[Ship] = (float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * huntRate + huntRate / 2f;
            }

            // Faces the ship the way it is moving: rotating by pi about Y mirrors it to face left.
            if (mCollisions[Ship].XVelocity > 0f)
                mCollisions[Ship].RotationY = 0f;
            else
                mCollisions[Ship].RotationY = (float)System.Math.PI;
        }
        private void ChangeSpriteMove(int Ship)
        {
            // Magnitude in 75–225 (random * 150 + 300/4, with integer division), applied as
            // acceleration in a random direction.
            float speed = (float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2f + iMoveSpeed / 4;
            float angle = (float)(FlatRedBallServices.Random.NextDouble() * 2 * System.Math.PI);
            mCollisions[Ship].XAcceleration = (float)(System.Math.Cos(angle) * speed);
            mCollisions[Ship].YAcceleration = (float)(System.Math.Sin(angle) * speed);
        }
        /// <summary>
        /// Beyond ±300 on X or ±75 on Y, the velocity is reduced by a factor of 1.1 and that axis's
        /// acceleration is cleared. For example, 330 becomes 300 on the next frame, so speed
        /// settles back under the limit rather than being clipped.
        /// </summary>
        private void CheckSpriteSpeed(int Ship)
        {
            if (mCollisions[Ship].XVelocity < -iMoveSpeed || mCollisions[Ship].XVelocity > iMoveSpeed)
            {
                mCollisions[Ship].XVelocity = mCollisions[Ship].XVelocity / 1.1f;
                mCollisions[Ship].XAcceleration = 0f;
            }
            if (mCollisions[Ship].YVelocity > iMoveSpeed / 4 || mCollisions[Ship].YVelocity < -iMoveSpeed / 4)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity / 1.1f;
                mCollisions[Ship].YAcceleration = 0f;
            }
        }
        /// <summary>
        /// X wraps around the world span -WorldWidth..WorldWidth. Y does not wrap: within ScaleY of
        /// the top or bottom, the vertical velocity is reversed and the vertical acceleration is
        /// dropped.
        /// </summary>
        private void CheckSpriteEdge(int Ship)
        {
            if (mCollisions[Ship].X > Data.GlobalData.WorldWidth)
                mCollisions[Ship].X = -Data.GlobalData.WorldWidth;
            if (mCollisions[Ship].X < -Data.GlobalData.WorldWidth)
                mCollisions[Ship].X = Data.GlobalData.WorldWidth;

            if (mCollisions[Ship].Y > Data.GlobalData.WorldHight - mCollisions[Ship].ScaleY ||
                mCollisions[Ship].Y < -Data.GlobalData.WorldHight + mCollisions[Ship].ScaleY)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity * -1f;
                mCollisions[Ship].YAcceleration = 0f;
            }
        }
        /// <summary>
        /// Accelerates toward the last stored player position at a random magnitude of 75–225.
        /// </summary>
        private void HuntPlayer(int Ship)
        {
            float speed = (float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2f + iMoveSpeed / 4;
            float angle = Data.GlobalData.AngleInRadians(mCollisions[Ship].X, mCollisions[Ship].Y, fPlayerX, fPlayerY);
            mCollisions[Ship].YAcceleration = (float)(System.Math.Sin(angle) * speed);

            // The world wraps over a width of 2 * WorldWidth, so a gap larger than WorldWidth
            // means the shorter route crosses the edge. In that case the X acceleration is flipped
            // to take that route.
            if (mCollisions[Ship].X - fPlayerX > Data.GlobalData.WorldWidth || fPlayerX - mCollisions[Ship].X > Data.GlobalData.WorldWidth)
                mCollisions[Ship].XAcceleration = (float)(System.Math.Cos(angle) * speed) * -1f;
            else
                mCollisions[Ship].XAcceleration = (float)(System.Math.Cos(angle) * speed);
        }
        /// <summary>
        /// Only the vertical velocity is re-aimed each frame, at a speed of 150–450. The horizontal
        /// velocity set at launch is kept.
        /// </summary>
        private void MissleHuntsPlayer(int Missile)
        {
            float speed = (float)FlatRedBallServices.Random.NextDouble() * iMissileMoveSpeed / 2f + iMissileMoveSpeed / 4;
            float angle = Data.GlobalData.AngleInRadians(mMissileCollisions[Missile].X, mMissileCollisions[Missile].Y, fPlayerX, fPlayerY);
            mMissileCollisions[Missile].YVelocity = (float)(System.Math.Sin(angle) * speed);
        }
        /// <summary>
        /// Iterates backward because missiles can be removed inside the loop. Missiles wrap on X
        /// like ships but are removed, not bounced, at the vertical bounds.
        /// </summary>
        private void MissileActivity()
        {
            for (int i = mMissileCollisions.Count - 1; i > -1; i--)
            {
                MissleHuntsPlayer(i);

                if (mMissileCollisions[i].X > Data.GlobalData.WorldWidth)
                    mMissileCollisions[i].X = -Data.GlobalData.WorldWidth;
                if (mMissileCollisions[i].X < -Data.GlobalData.WorldWidth)
                    mMissileCollisions[i].X = Data.GlobalData.WorldWidth;

                if (mMissileCollisions[i].Y > Data.GlobalData.WorldHight - mMissileCollisions[i].ScaleY ||
                    mMissileCollisions[i].Y < -Data.GlobalData.WorldHight + mMissileCollisions[i].ScaleY)
                {
                    ShapeManager.Remove(mMissileCollisions[i]);
                    SpriteManager.RemoveSprite(mMissileSprite[i]);
                }
            }
        }
        public FalkenShip()
        {
            soundFire = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("Content/Sounds/RocketLaunch", "Sound");
            mCollisions = new FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            mMissileCollisions = new FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle>();
            mMissileSprite = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            mRadarSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
        }
        
        /// <summary>
        /// Fires only while the ship's X lies within ViewWidth/2 of CameraX, meaning it is on
        /// screen horizontally, and only after its fire timer has expired.
        /// </summary>
        private void DoesShipFire(int Ship)
        {
            if (mCollisions[Ship].X > -Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX &&
                mCollisions[Ship].X < Data.GlobalData.ViewWidth / 2 + Data.GlobalData.CameraX)
            {
                if (TimeManager.CurrentTime > fFireTimer[Ship])
                {
                    // For GameWave 5, fireRate = 6 / 2 = 3, so the next shot falls 1.5–4.5 seconds
                    // later.
                    float fireRate = fFireRate / (Data.GlobalData.GameWave - 3);
                    fFireTimer[Ship] = (float)TimeManager.CurrentTime + (float)(FlatRedBallServices.Random.NextDouble() * fireRate + fireRate / 2f);
                    soundFire.Play();

                    FlatRedBall.Sprite missileSprite = SpriteManager.AddSprite("Content/Textures/FalkenMissle", "FalkenMissles");
                    AxisAlignedRectangle missileCollision = ShapeManager.AddAxisAlignedRectangle();
                    missileSprite.PixelSize = 0.5f;
                    missileCollision.ScaleX = 7.5f;
                    missileCollision.ScaleY = 3.5f;

                    float lifeTime = 3f;
                    // The manager removal overloads are looked up by reflection so they can be
                    // scheduled as instructions. Both the sprite and the rectangle are removed
                    // three seconds after launch, unless something removes them earlier.
                    MethodInfo removeRectangle = typeof(ShapeManager).GetMethod("Remove", new Type[] { typeof(AxisAlignedRectangle) });
                    MethodInfo removeSprite = typeof(SpriteManager).GetMethod("RemoveSprite", new Type[] { typeof(FlatRedBall.Sprite) });
                    missileCollision.Instructions.Add(new StaticMethodInstruction(removeRectangle, new object[] { missileCollision }, TimeManager.CurrentTime + lifeTime));
                    missileSprite.Instructions.Add(new StaticMethodInstruction(removeSprite, new object[] { missileSprite }, TimeManager.CurrentTime + lifeTime));

                    // Launches one unit along the ship's facing direction instead of exactly at
                    // its centre.
                    missileCollision.Position = mCollisions[Ship].Position + mCollisions[Ship].RotationMatrix.Right;
                    // Launch speed is 600/1.3 ≈ 461.5 plus up to 600, aimed at the current player
                    // position from GlobalData.
                    float speed = (float)FlatRedBallServices.Random.NextDouble() * iMissileMoveSpeed + iMissileMoveSpeed / 1.3f;
                    float angle = Data.GlobalData.AngleInRadians(mCollisions[Ship].X, mCollisions[Ship].Y, Data.GlobalData.PlayerX, Data.GlobalData.PlayerY);
                    missileCollision.XVelocity = (float)(System.Math.Cos(angle) * speed);
                    missileCollision.YVelocity = (float)(System.Math.Sin(angle) * speed);

                    if (missileCollision.XVelocity > 0f)
                        missileCollision.RotationY = 0f;
                    else
                        missileCollision.RotationY = (float)System.Math.PI;

                    // The rectangle stays hidden and the attached missile sprite is what shows on
                    // screen.
                    missileCollision.Visible = false;
                    missileSprite.AttachTo(missileCollision, false);
                    mMissileCollisions.Add(missileCollision);
                    mMissileSprite.Add(missileSprite);
                }
            }
        }
        /// <summary>
        /// Replaces the ship and sprite lists with new ones. The radar and per-ship lists are added
        /// to.
        /// </summary>
        private void CreateCollision(string contentManagerName)
        {
            mCollisions = new FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();

            // Initial rates use GameWave + 1. For wave 2, fireRate = 6 / 3 = 2, so the first shot
            // comes 1–3 seconds after spawn.
            float huntRate = fHuntRate / (Data.GlobalData.GameWave + 1);
            float moveRate = fMoveRate / (Data.GlobalData.GameWave + 1);
            float fireRate = fFireRate / (Data.GlobalData.GameWave + 1);

            for (int i = 0; i < Data.GlobalData.NumberOfFalkensInWave; i++)
            {
                AxisAlignedRectangle collision = ShapeManager.AddAxisAlignedRectangle();
                collision.ScaleX = 36f;
                collision.ScaleY = 30f;
                collision.X = (float)FlatRedBallServices.Random.NextDouble() * Data.GlobalData.WorldWidth * 2f - Data.GlobalData.WorldWidth;
                // Places ships in the upper part of the world. For a WorldHight of 600, Y runs
                // from about 312.9 to 512.9 (0–200 + 342.9 - 30).
                collision.Y = (float)FlatRedBallServices.Random.NextDouble() * Data.GlobalData.WorldHight / 3f + Data.GlobalData.WorldHight / 1.75f - collision.ScaleY;
                collision.Visible = false;

                FlatRedBall.Sprite shipSprite = SpriteManager.AddSprite("Content/Textures/EnemyFalken", contentManagerName);
                FlatRedBall.Sprite radarSprite = SpriteManager.AddSprite("Content/Textures/RadarFalkenDot", contentManagerName + "RadarDot");
                radarSprite.PixelSize = 0.5f;
                mRadarSprites.Add(radarSprite);

                shipSprite.PixelSize = 0.5f;
                // The sprite is moved onto the rectangle before attaching, so it starts on top of
                // it.
                shipSprite.X = collision.X;
                shipSprite.Y = collision.Y;
                shipSprite.AttachTo(collision, false);

                // Every ship starts with 60 hit points.
                iHitPoints.Add(60);
                mSprites.Add(shipSprite);
                mCollisions.Add(collision);
                // The first random move comes soon after spawn, a quarter of moveRate later.
                fMoveTimer.Add((float)TimeManager.CurrentTime + moveRate / 4f);
                fFireTimer.Add((float)TimeManager.CurrentTime + fireRate / 2f + (float)FlatRedBallServices.Random.NextDouble() * fireRate);
                fHuntTimer.Add((float)TimeManager.CurrentTime + huntRate / 2f + (float)FlatRedBallServices.Random.NextDouble() * huntRate);
            }
        }
        /// <summary>
        /// fPlayerX/fPlayerY are stored after the ships update, so ship and missile steering in a
        /// frame uses the player position from the previous frame.
        /// </summary>
        public void Activity()
        {
            MissileActivity();
            CheckAllShips();
            fPlayerX = Data.GlobalData.PlayerX;
            fPlayerY = Data.GlobalData.PlayerY;
            

        }
        /// <summary>
        /// Subtracts Damage and destroys the ship at 0 or below, awarding 150 experience. With 60
        /// hit points, three hits of 20 leave 40, 20 and then 0, so the third hit destroys it.
        /// </summary>
        public void HitbyPlayer(int Ship, int Damage)
        {
            iHitPoints[Ship] -= Damage;

            if (iHitPoints[Ship] < 1)
            {
                Data.GlobalData.PlayerExpPoints += 150;
                Distroyed(Ship);
            }
        }
        public void MissileHit(int Missile)
        {
            SpriteManager.RemoveSprite(mMissileSprite[Missile]);
            ShapeManager.Remove(mMissileCollisions[Missile]);
        }
        /// <summary>
        /// Removes the ship's rectangle, sprite and radar dot from the managers, and deletes its
        /// entries at the same index from the hit-point and timer lists.
        /// </summary>
        public void Distroyed(int Ship)
        {
            ShapeManager.Remove(mCollisions[Ship]);
            SpriteManager.RemoveSprite(mSprites[Ship]);
            SpriteManager.RemoveSprite(mRadarSprites[Ship]);
            iHitPoints.RemoveAt(Ship);
            iHitPoints.TrimExcess();
            fMoveTimer.RemoveAt(Ship);
            fHuntTimer.RemoveAt(Ship);
            fFireTimer.RemoveAt(Ship);
        }
        
        float fPlayerX;
        float fPlayerY;
        public void Spawn(string contentManagerName)
        {
            CreateCollision(contentManagerName);
        }
        /// <summary>
        /// Removes all sprites, then pops rectangles from the end. RemoveSelfFromListsBelongingTo
        /// also takes each one out of these lists, which is what lets the while loops end.
        /// </summary>
        public void Destroy()
        {
            SpriteManager.RemoveSpriteList<FlatRedBall.Sprite>(mSprites);
            SpriteManager.RemoveSpriteList<FlatRedBall.Sprite>(mRadarSprites);
            SpriteManager.RemoveSpriteList<FlatRedBall.Sprite>(mMissileSprite);

            while (mMissileCollisions.Count != 0)
                mMissileCollisions.Last.RemoveSelfFromListsBelongingTo();

            while (mCollisions.Count != 0)
                mCollisions.Last.RemoveSelfFromListsBelongingTo();
        }
        #endregion
    }
}
