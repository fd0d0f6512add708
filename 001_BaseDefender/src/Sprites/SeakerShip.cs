/*
 * Runs a group of enemy ships that spawn around a carrier, wander, now and then steer toward the
 * player, and fire randomly aimed bullets while on screen. Each ship is one index shared by
 * parallel lists: a hidden rectangle that carries the motion, a sprite attached to it, a radar
 * dot, and three timers holding the absolute times of its next move, hunt and fire events. Spawn
 * builds the ships, and Activity must then be called each frame to age the bullets and step every
 * ship. OneDistroyed drops one ship by index, and Destroy removes the sprites and shapes.
 * Intervals shrink as GlobalData.GameWave grows, because each base rate is divided by wave + 1.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Input;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Content;
using FlatRedBall.Content.Math.Geometry;
using FlatRedBall.Math.Attributes;
using FlatRedBall.Content.Particle;




namespace Base_Defender.Sprites
{
    /// <summary>
    /// These ships hunt down the player's ship.
    /// </summary>
    public class SeakerShip : FlatRedBall.PositionedObject
    {

    #region Fields
        /// <summary>
        /// Loaded once per instance in the constructor and played for every shot any ship fires.
        /// </summary>
        private Microsoft.Xna.Framework.Audio.SoundEffect soundFire;

        /// <summary>
        /// Visible ship sprites, each attached to the rectangle at the same index, so they move
        /// with it.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mSprites;
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mRadarSprites;
        /// <summary>
        /// One hidden rectangle per ship; all velocity, acceleration, wrapping and collision work
        /// is done on these, and their count drives the per-ship loop.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle> mCollisions;
        /// <summary>
        /// Live bullets from all ships; they are removed at the top or bottom edge or 2.5 seconds
        /// after firing.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle> mBullets;
        /// <summary>
        /// Set by Spawn from the wave and read only by CreateCollision.
        /// </summary>
        private int iNumberToSpawn;

        /// <summary>
        /// Absolute TimeManager times, one per ship, kept in step with mCollisions by index.
        /// </summary>
        private List<float> fMoveTimer = new List<float>();
        private List<float> fHuntTimer = new List<float>();
        private List<float> fFireTimer = new List<float>();

        /// <summary>
        /// Base intervals in seconds; each use divides them by GameWave + 1, so at wave 1 firing
        /// averages 2 seconds and moving 1 second.
        /// </summary>
        private float fFireRate = 4f;

        private float fMoveRate = 2;
        private float fHuntRate = 2;

        /// <summary>
        /// Caps horizontal speed at 300 and vertical speed at 300 / 4 = 75, and sets the 75 to 225
        /// range of random speeds.
        /// </summary>
        private int iMoveSpeed = 300;

        /// <summary>
        /// Player position cached by Activity after the ships are stepped, so hunting uses the
        /// previous frame's position, and 0,0 on the first frame.
        /// </summary>
        private float fPlayerX;
        private float fPlayerY;

    #endregion


    #region Properties
        public FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle> Bullets
        {
            get { return mBullets; }
        }
        public FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }

    #endregion


        public SeakerShip()
        {
            soundFire = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"Content/Sounds/AlienShot", "Sound");
            
            this.mCollisions = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>();
            this.mSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            this.mRadarSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            this.mBullets = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Math.Geometry.AxisAlignedRectangle>();
        }

    #region Methods
        public void Activity()
        {
            // Bullets are aged before ships fire, so a new bullet is not edge-checked until the
            // next frame.
            FiringBulletActivity();
            CheckAllShips();
            fPlayerX = Base_Defender.Data.GlobalData.PlayerX;
            fPlayerY = Base_Defender.Data.GlobalData.PlayerY;
            
        }
    /// <summary>
    /// END the sprite and remove its collision
    /// </summary>
        public void OneDistroyed(int Ship)
        {
            // Removing the ship from the managers also takes it out of the ship, sprite and radar
            // lists, so its timer entries are removed too to keep the indices aligned.
            FlatRedBall.Math.Geometry.ShapeManager.Remove(mCollisions[Ship]);
            // Ship must be a current index; after this call, every later ship moves down one index
            // in the timer lists.
            fMoveTimer.RemoveAt(Ship);
            fHuntTimer.RemoveAt(Ship);
            fFireTimer.RemoveAt(Ship);
            FlatRedBall.SpriteManager.RemoveSprite(mSprites[Ship]);
            FlatRedBall.SpriteManager.RemoveSprite(mRadarSprites[Ship]);
        }
        public void Spawn(string contentManagerName, int CarrierX, int CarrierY)
        {
            // Waves up to 5 spawn 4 ships, waves 6 to 11 spawn 8, and later waves spawn 12; the
            // new ships are appended to any that are still alive.
            iNumberToSpawn = 4;
            if (Base_Defender.Data.GlobalData.GameWave > 5) iNumberToSpawn = 8;
            if (Base_Defender.Data.GlobalData.GameWave > 11) iNumberToSpawn = 12;
            CreateCollision(contentManagerName, CarrierX, CarrierY);
        }
        public void Destroy()
        {
            SpriteManager.RemoveSpriteList(mSprites);
            SpriteManager.RemoveSpriteList(mRadarSprites);
            // Each call must take Last out of mBullets, or the loop would never end; the same
            // holds for mCollisions below.
            while (mBullets.Count != 0)
            {
                this.mBullets.Last.RemoveSelfFromListsBelongingTo();
            }


            while (mCollisions.Count != 0)
            {
                this.mCollisions.Last.RemoveSelfFromListsBelongingTo();
            }
            SpriteManager.RemovePositionedObject(this);

        }

        private void CheckAllShips()
        {
            // The index i refers to the same ship in every parallel list, so these lists must only
            // ever change together, as in CreateCollision and OneDistroyed.
            for (int i = mCollisions.Count - 1; i > -1; i--)
            {
                // Speed is capped and the edges are handled before new movement is chosen, and the
                // radar dot is placed last, so it shows the wrapped position.
                CheckSpriteSpeed(i);
                CheckSpriteEdge(i);
                DoesShipSeePlayer(i);
                DoesShipFire(i);
                RadarDot(i);
            }
        }
        private void RadarDot(int Ship)
        {
            // Radar position is derived from the rectangle, not the sprite, because the rectangle
            // is what moves.
            mRadarSprites[Ship].X = Base_Defender.Data.GlobalData.RadarDotX(mCollisions[Ship].X);
            mRadarSprites[Ship].Y = Base_Defender.Data.GlobalData.RadarDotY(mCollisions[Ship].Y);
        }
        private void DoesShipSeePlayer(int Ship)
        {
            // Hunting is tested only on a move tick, and the hunt timer is redrawn on every move
            // tick, so a ship hunts only when the hunt interval drawn at the last tick was shorter
            // than the move interval that followed it.
            if (TimeManager.CurrentTime > fMoveTimer[Ship])
            {
                float fMove = fMoveRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
                // Next tick falls between half and one and a half times fMove; at wave 1 fMove = 2
                // / 2 = 1, so 0.5 to 1.5 seconds.
                fMoveTimer[Ship] = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fMove) + (fMove / 2);
                // A random acceleration is set first; if the ship then hunts, HuntPlayer replaces
                // its velocity but keeps this acceleration.
                ChangeSpriteMove(Ship);
                if (TimeManager.CurrentTime > fHuntTimer[Ship])
                    HuntPlayer(Ship);
                float fHunt = fHuntRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
                fHuntTimer[Ship] = (float)TimeManager.CurrentTime + ((float)FlatRedBallServices.Random.NextDouble() * fHunt) + (fHunt / 2);
            }
        }
        private void ChangeSpriteMove(int Ship)
        {
            // Speed ranges from 75 to 225 and is applied as acceleration in a uniformly random
            // direction.
            float fspeed = ((float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2) + (iMoveSpeed / 4);
            double angle = FlatRedBallServices.Random.NextDouble() * 2 * Math.PI;

            mCollisions[Ship].XAcceleration = (float)(Math.Cos(angle) * fspeed);
            mCollisions[Ship].YAcceleration = (float)(Math.Sin(angle) * fspeed);
            
        }
        private void CheckSpriteSpeed(int Ship)
        {
            // Above the cap, speed is cut by a factor of 1.1 each frame and acceleration is
            // cleared, so an overshoot decays over several frames instead of being clamped.
            if (mCollisions[Ship].XVelocity < -iMoveSpeed || mCollisions[Ship].XVelocity > iMoveSpeed)
            {
                mCollisions[Ship].XVelocity = mCollisions[Ship].XVelocity / 1.1f;
                mCollisions[Ship].XAcceleration = 0;
            }
            if (mCollisions[Ship].YVelocity > iMoveSpeed / 4 || mCollisions[Ship].YVelocity < (-iMoveSpeed / 4) )
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity / 1.1f;
                mCollisions[Ship].YAcceleration = 0;
            }
        }
        private void CheckSpriteEdge(int Ship)
        {
            // X wraps between -WorldWidth and WorldWidth, so the world is 2 * WorldWidth wide.
            if (mCollisions[Ship].X > Base_Defender.Data.GlobalData.WorldWidth)
                mCollisions[Ship].X = -Base_Defender.Data.GlobalData.WorldWidth;
            if (mCollisions[Ship].X < -Base_Defender.Data.GlobalData.WorldWidth)
                mCollisions[Ship].X = Base_Defender.Data.GlobalData.WorldWidth;
            // ScaleY is half the rectangle's height, so the ship bounces when its edge reaches the
            // top or bottom: vertical velocity is reversed and acceleration cleared.
            if (mCollisions[Ship].Y > Base_Defender.Data.GlobalData.WorldHight - mCollisions[Ship].ScaleY || mCollisions[Ship].Y < -Base_Defender.Data.GlobalData.WorldHight + mCollisions[Ship].ScaleY)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity * -1;
                mCollisions[Ship].YAcceleration = 0;
            }

        }
        private void HuntPlayer(int Ship)
        {
            float fspeed = ((float)FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2) + (iMoveSpeed / 4);
            // Speed uses the same 75 to 225 range as a random move, but is set directly as
            // velocity along the angle from the ship to the cached player position.
            double angle = Base_Defender.Data.GlobalData.AngleInRadians(mCollisions[Ship].X, mCollisions[Ship].Y, fPlayerX, fPlayerY);

            mCollisions[Ship].YVelocity = (float)(Math.Sin(angle) * fspeed);
            // A horizontal gap over WorldWidth is more than half the wrapped width, so the shorter
            // way is across the wrap edge and the X direction is reversed.
            if (mCollisions[Ship].X - fPlayerX > Base_Defender.Data.GlobalData.WorldWidth || fPlayerX - mCollisions[Ship].X > Base_Defender.Data.GlobalData.WorldWidth)
                mCollisions[Ship].XVelocity = (float)(Math.Cos(angle) * fspeed) * -1;
            else
                mCollisions[Ship].XVelocity = (float)(Math.Cos(angle) * fspeed);
            
        }
        private void FiringBulletActivity()
        {
            // Iterates backwards so that a bullet leaving the list during the pass does not skip
            // the next one.
            for (int i = mBullets.Count - 1; i > -1; i--)
            {
                if (mBullets[i].X > Base_Defender.Data.GlobalData.WorldWidth)
                    mBullets[i].X = -Base_Defender.Data.GlobalData.WorldWidth;
                if (mBullets[i].X < -Base_Defender.Data.GlobalData.WorldWidth)
                    mBullets[i].X = Base_Defender.Data.GlobalData.WorldWidth;
                // Bullets wrap in X like ships, but at the top or bottom edge they are removed
                // instead of bouncing.
                if (mBullets[i].Y > Base_Defender.Data.GlobalData.WorldHight - mBullets[i].ScaleY || mBullets[i].Y < -Base_Defender.Data.GlobalData.WorldHight + mBullets[i].ScaleY)
                {
                    FlatRedBall.Math.Geometry.ShapeManager.Remove(mBullets[i]);
                }
            }
        }
        private void DoesShipFire(int Ship)
        {
            // Ships fire only while inside the horizontal view span, CameraX plus or minus
            // ViewWidth / 2; the timer is not checked or advanced while a ship is off screen.
            if (mCollisions[Ship].X > -Base_Defender.Data.GlobalData.ViewWidth / 2 + Base_Defender.Data.GlobalData.CameraX && mCollisions[Ship].X < Base_Defender.Data.GlobalData.ViewWidth / 2 + Base_Defender.Data.GlobalData.CameraX)
            {
                if (TimeManager.CurrentTime > fFireTimer[Ship])
                {
                    // At wave 3, fFire = 4 / 4 = 1, so the next shot comes 0.5 to 1.5 seconds later.
                    float fFire = fFireRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
                    fFireTimer[Ship] = (float)TimeManager.CurrentTime + ((float)(FlatRedBallServices.Random.NextDouble() * fFire) + (fFire / 2));
                    soundFire.Play();
                    AxisAlignedRectangle bullet = ShapeManager.AddAxisAlignedRectangle();
                    bullet.ScaleX = 2;
                    bullet.ScaleY = 2;
                    float removeTime = 2.5f;
                    // Schedules a reflective call to ShapeManager.Remove on the bullet at fire
                    // time + 2.5 seconds, so each bullet expires even if it never reaches an edge.
                    bullet.Instructions.Add(new FlatRedBall.Instructions.StaticMethodInstruction(typeof(FlatRedBall.Math.Geometry.ShapeManager).GetMethod("Remove", new Type[1] { typeof(FlatRedBall.Math.Geometry.AxisAlignedRectangle) }), new object[1] {bullet}, TimeManager.CurrentTime + removeTime));
                    // Offset by one unit along this container object's Right axis from the firing
                    // ship's center.
                    bullet.Position = mCollisions[Ship].Position + RotationMatrix.Right;
                    // Shots are not aimed: speed is 120 to 170 in a uniformly random direction.
                    float speed = ((float)FlatRedBallServices.Random.NextDouble() * 50) + 120;
                    double angle = FlatRedBallServices.Random.NextDouble() * 2 * Math.PI;

                    bullet.XVelocity = (float)(Math.Cos(angle) * speed);
                    bullet.YVelocity = (float)(Math.Sin(angle) * speed);
                    mBullets.Add(bullet);
                }
            }
        }
        private void CreateCollision(string contentManagerName, int CarrierX, int CarrierY)
        {
            // The first timers use wave + 1 as the divisor for all three rates, as the later
            // intervals do.
            float fHunt = fHuntRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
            float fMove = fMoveRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
            float fFire = fFireRate / ((Base_Defender.Data.GlobalData.GameWave) + 1);
            // Each pass appends to every parallel list exactly once, which keeps the shared index
            // valid.
            for (int i = 0; i < iNumberToSpawn; i++)
            {
                AxisAlignedRectangle rectCollision = ShapeManager.AddAxisAlignedRectangle();
                rectCollision.ScaleX = 8;
                rectCollision.ScaleY = 8;
                // Ships start within 30 units of the carrier on each axis, with a speed of 60 to
                // 120 in a random direction.
                rectCollision.X = CarrierX + ((float)FlatRedBallServices.Random.NextDouble() * 60) - 30;
                rectCollision.Y = CarrierY + ((float)FlatRedBallServices.Random.NextDouble() * 60) - 30;
                float fSpeed = ((float)FlatRedBallServices.Random.NextDouble() * 60) + 60;
                double angle = FlatRedBallServices.Random.NextDouble() * 2 * Math.PI;

                rectCollision.XVelocity = (float)(Math.Cos(angle) * fSpeed);
                rectCollision.YVelocity = (float)(Math.Sin(angle) * fSpeed);
                rectCollision.Visible = false;

                Sprite shipSprite = SpriteManager.AddSprite(@"Content/Textures/EnemySeaker", contentManagerName);
                // Radar dots load through a separate content manager name, formed by appending
                // RadarDot.
                Sprite shipRadarSprite = SpriteManager.AddSprite(@"Content/Textures/RadarSeakerDot", contentManagerName + "RadarDot");
                shipRadarSprite.PixelSize = .5f;
                mRadarSprites.Add(shipRadarSprite);
                shipSprite.PixelSize = .5f;
                shipSprite.X = rectCollision.X;
                shipSprite.Y = rectCollision.Y;
                // Sprite is placed on the rectangle before attaching, so it starts at the ship's
                // position and then follows the rectangle.
                shipSprite.AttachTo(rectCollision, false);
                mSprites.Add(shipSprite);
                mCollisions.Add(rectCollision);
                // The first move tick comes after a fixed quarter interval, while the first fire
                // and hunt times are drawn in the range from half to one and a half intervals.
                fMoveTimer.Add((float)TimeManager.CurrentTime + (fMove / 4));
                fFireTimer.Add((float)TimeManager.CurrentTime + (fFire / 2) + ((float)FlatRedBallServices.Random.NextDouble() * fFire));
                fHuntTimer.Add((float)TimeManager.CurrentTime + (fHunt / 2) + ((float)FlatRedBallServices.Random.NextDouble() * fHunt));
            }
        }
    #endregion
    }
}
