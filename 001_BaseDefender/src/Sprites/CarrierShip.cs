/*
 * Runs a wave of carrier ships, each an invisible rectangle in the ShapeManager with an attached
 * sprite and a separate radar dot. Spawn creates GlobalData.NumberOfCarriersInWave ships. Activity
 * then updates each ship in turn: it places the radar dot, picks a new random acceleration when
 * the ship's timer expires, damps speed above the cap, and wraps or bounces the ship at the world
 * edges. Ships are kept in four parallel collections addressed by the same index.
 */
using FlatRedBall.Math.Geometry;
using Base_Defender.Data;

namespace Base_Defender.Sprites
{
    public class CarrierShip
    {
        /// <summary>
        /// Index i in these three lists and in fMoveTimer refers to the same ship.
        /// </summary>
        FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mSprites;
        FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> mCollisions;
        FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mRadarSprites;

        public FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle> Collisions
        {
            get { return mCollisions; }
        }

        /// <summary>
        /// For each ship, the TimeManager time after which its acceleration is chosen again.
        /// </summary>
        System.Collections.Generic.List<float> fMoveTimer = new System.Collections.Generic.List<float>();

        /// <summary>
        /// Base interval between direction changes, divided by GameWave + 1 so that later waves
        /// turn more often.
        /// </summary>
        float fMoveRate = 45F;
        /// <summary>
        /// Speed cap on each axis, and also the scale of the random acceleration.
        /// </summary>
        int iMoveSpeed = 40;

        public CarrierShip()
        {
            mCollisions = new FlatRedBall.Math.PositionedObjectList<AxisAlignedRectangle>();
            mSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            mRadarSprites = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
        }

        public void Activity()
        {
            CheckAllShips();
        }

        /// <summary>
        /// Removes the ship's shape and sprites from the engine managers by index, and its entry
        /// from the move-timer list.
        /// </summary>
        public void Distroyed(int Ship)
        {
            FlatRedBall.Math.Geometry.ShapeManager.Remove(mCollisions[Ship]);          
            FlatRedBall.SpriteManager.RemoveSprite(mSprites[Ship]);
            FlatRedBall.SpriteManager.RemoveSprite(mRadarSprites[Ship]);
            fMoveTimer.RemoveAt(Ship);
        }

        public void Spawn(string contentManagerName)
        {
            CreateCollision(contentManagerName);
        }

        public void Destroy()
        {
            FlatRedBall.SpriteManager.RemoveSpriteList(mSprites);
            FlatRedBall.SpriteManager.RemoveSpriteList(mRadarSprites);
        }

        void CheckAllShips()
        {
            // Walks the ships from the last index to the first and runs the four steps for each
            // ship in this order.
            for (int x = mCollisions.Count - 1; x > -1; x--)
            {
                RadarDot(x);
                DoTheyChangeDirection(x);
                CheckSpriteSpeed(x);
                CheckSpriteEdge(x);
            }
        }

        void RadarDot(int Ship)
        {
            mRadarSprites[Ship].X = Base_Defender.Data.GlobalData.RadarDotX(mCollisions[Ship].X);
            mRadarSprites[Ship].Y = Base_Defender.Data.GlobalData.RadarDotY(mCollisions[Ship].Y);
        }

        void DoTheyChangeDirection(int Ship)
        {
            if (FlatRedBall.TimeManager.CurrentTime > fMoveTimer[Ship])
            {
                float tMoveRate = fMoveRate / (Base_Defender.Data.GlobalData.GameWave + 1);
                // The next change falls between tMoveRate/2 and 1.5·tMoveRate from now. For
                // example, at wave 2, tMoveRate is 45/3 = 15, which gives 7.5 to 22.5.
                fMoveTimer[Ship] = (float)FlatRedBall.TimeManager.CurrentTime + (float)FlatRedBall.FlatRedBallServices.Random.NextDouble() * tMoveRate + tMoveRate / 2;
                ChangeSpriteMove(Ship);
            }
        }

        void CheckSpriteSpeed(int Ship)
        {
            // Above the cap, velocity shrinks by a factor of 1.1 each call (50 → about 45.5), and
            // acceleration is cleared until the next ChangeSpriteMove.
            if (mCollisions[Ship].XVelocity < -iMoveSpeed || mCollisions[Ship].XVelocity > iMoveSpeed)
            {
                mCollisions[Ship].XVelocity = mCollisions[Ship].XVelocity / 1.1F;
                mCollisions[Ship].XAcceleration = 0;
            };
            if (mCollisions[Ship].YVelocity > iMoveSpeed || mCollisions[Ship].YVelocity < -iMoveSpeed)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity / 1.1F;
                mCollisions[Ship].YAcceleration = 0;
            };
        }

        void CheckSpriteEdge(int Ship)
        {
            // Horizontal wrap: passing +WorldWidth jumps to -WorldWidth, and the reverse.
            if (mCollisions[Ship].X > Base_Defender.Data.GlobalData.WorldWidth) mCollisions[Ship].X = -Base_Defender.Data.GlobalData.WorldWidth;
            if (mCollisions[Ship].X < -Base_Defender.Data.GlobalData.WorldWidth) mCollisions[Ship].X = Base_Defender.Data.GlobalData.WorldWidth;
            // Vertical bounce: once the centre comes within ScaleY of the top or bottom, the Y
            // velocity is reversed and the acceleration cleared.
            if (mCollisions[Ship].Y > Base_Defender.Data.GlobalData.WorldHight - mCollisions[Ship].ScaleY || mCollisions[Ship].Y < -Base_Defender.Data.GlobalData.WorldHight + mCollisions[Ship].ScaleY)
            {
                mCollisions[Ship].YVelocity = mCollisions[Ship].YVelocity * -1;
                mCollisions[Ship].YAcceleration = 0;
            };
        }

        void ChangeSpriteMove(int Ship)
        {
            // Magnitude is uniform in [10, 30): a random value times 40/2, plus 40/4.
            float Acceleration = (float)FlatRedBall.FlatRedBallServices.Random.NextDouble() * iMoveSpeed / 2 + iMoveSpeed / 4;
            // The direction is uniform over the full circle and is split into X and Y components.
            float Angle = (float)(FlatRedBall.FlatRedBallServices.Random.NextDouble() * 2 * System.Math.PI);           
            mCollisions[Ship].XAcceleration = (float)(System.Math.Cos(Angle) * Acceleration);
            mCollisions[Ship].YAcceleration = (float)(System.Math.Sin(Angle) * Acceleration);
        }

        void CreateCollision(string contentManagerName)
        {
            float tMoveRate = fMoveRate / (Base_Defender.Data.GlobalData.GameWave + 1);         
            for (int x = 0; x < Base_Defender.Data.GlobalData.NumberOfCarriersInWave; x++)
            {
                FlatRedBall.Math.Geometry.AxisAlignedRectangle tCollision = FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle();
                tCollision.ScaleX = 21;
                tCollision.ScaleY = 21;
                // Starting X is uniform across [-WorldWidth, WorldWidth).
                tCollision.X = (float)FlatRedBall.FlatRedBallServices.Random.NextDouble() * Base_Defender.Data.GlobalData.WorldWidth * 2 - Base_Defender.Data.GlobalData.WorldWidth;
                // Starting Y lies in the upper part of the world, from WorldHight/1.75 - 21 up to
                // a third of WorldHight above that.
                tCollision.Y = (float)FlatRedBall.FlatRedBallServices.Random.NextDouble() * Base_Defender.Data.GlobalData.WorldHight / 3 + Base_Defender.Data.GlobalData.WorldHight / 1.75f - tCollision.ScaleY;
                // Only the attached sprite is drawn; the rectangle serves for movement and
                // collision.
                tCollision.Visible = false;
                FlatRedBall.Sprite tSprite = FlatRedBall.SpriteManager.AddSprite(@"Content/Textures/EnemyCarrier", contentManagerName);
                // The radar dot uses its own content manager name and is not attached, so RadarDot
                // repositions it on every update.
                FlatRedBall.Sprite RadarDot = FlatRedBall.SpriteManager.AddSprite(@"Content/Textures/RadarCarrierDot", contentManagerName+"RadarDot");
                RadarDot.PixelSize = .5f;
                mRadarSprites.Add(RadarDot);
                tSprite.PixelSize = .5f;
                tSprite.X = tCollision.X;
                tSprite.Y = tCollision.Y;
                // Once attached, the sprite follows the rectangle's motion.
                tSprite.AttachTo(tCollision, false);
                mSprites.Add(tSprite);
                mCollisions.Add(tCollision);
                // The first direction change comes after only a quarter of the interval. For
                // example, at wave 0 it comes after 11.25.
                fMoveTimer.Add((float)FlatRedBall.TimeManager.CurrentTime + tMoveRate / 4);
            }

        }
    }
}
