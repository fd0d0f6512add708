/*
 * Bomber enemy that takes its stats from BomberData when built and otherwise leaves behaviour to
 * its base class. It adds a push away from near-zero velocity, a decay of vertical speed above
 * MoveSpeed, and a vertical wrap between the world's top and bottom.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.IO;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Debugging;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using Base_Defender.Screens;
using Base_Defender.Data;
using static Base_Defender.Data.Global;

namespace Base_Defender.Enitities
{
    class Bomber : BaseEnemyBomber
    {
        public Bomber()
        {
            HitPoints = BomberData.HP;
            FireRate = BomberData.FireRate;
            MoveSpeed = BomberData.MoveSpeed;
            TimeToLast = BomberData.SecondsToLast;
            
            ExpPoints = 30;
        }

        public override void Deactivate()
        {
            base.Deactivate();
        }

        public override void Activity()
        {
            base.Activity();
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public void CheckNotStrait()
        {
            if (XVelocity < 15 && XVelocity > 15)
            {
                XVelocity = 25;
            }
            // Any horizontal speed strictly between -15 and 15 is replaced by -25, so XVelocity 10
            // becomes -25.
            if (XVelocity > -15 && XVelocity < 15)
            {
                XVelocity = -25;
            }
            if (YVelocity < 5 && YVelocity > 5)
            {
                YVelocity = 15;
            }
            // Same for vertical speed in the band -5 to 5, giving -15; YVelocity 0 becomes -15.
            if (YVelocity > -5 && YVelocity < 5)
            {
                YVelocity = -15;
            }
        }
        public override void CheckSpriteSpeedY()
        {

            // Speed beyond MoveSpeed shrinks by 5% per call, and acceleration is cleared so it
            // cannot rebuild. With MoveSpeed 100, 120 becomes 114 and then 108.3.
            if (YVelocity > MoveSpeed || YVelocity < -MoveSpeed)
            {
                YVelocity = YVelocity * 0.95f;
                YAcceleration = 0;
            }

        }

        public override void ShootSpeed(int ThisShot)
        {
            ShipDoesFire(ThisShot, 0, 0);
        }

        protected override void CheckTopBottom()
        {
            // Wrap keeping half the collision height as a margin: with WorldHight 500 and ScaleY
            // 20, Y 490 moves to -480, and the strict check below leaves -480 alone.
            if (Y > WorldHight - Collision.ScaleY  ) 
            {
                Y = -WorldHight + Collision.ScaleY;
            }
            if (Y < -WorldHight + Collision.ScaleY)
            {
                Y = WorldHight - Collision.ScaleY;
            }
        }

        /// <summary>
        /// An empty override, so the base implementation does not run for bombers.
        /// </summary>
        protected override void DoTheyChangeDirection()
        {
        }


    }
}
