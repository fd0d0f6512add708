namespace Base_Defender.Enitities
{
    using Base_Defender.Data;
    using Base_Defender.Screens;
    using FlatRedBall;    
    using Microsoft.Xna.Framework.Graphics;
    using System;

    /// <summary>
    /// This missile steers toward the player's ship at random intervals.
    /// </summary>
    class Missile : Shot
    {
        // Hunt Timer //
        float fHuntTimer;

        // Parameters //
        public int MoveSpeed { get; set; }
        public float HuntRate { get; set; }
        public int Damage { get; set; }
        public Texture2D MissileTexture { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Missile()
        {
        }
        
        /// <summary>
        /// Activity
        /// </summary>
        public override void Activity()
        {
            DoWeSeePlayer();
            base.Activity();
        }

        /// <summary>
        /// Check if it's time to "look" for the player
        /// </summary>
        private void DoWeSeePlayer()
        {
            // fHuntTimer starts at 0, so a missile hunts on its first Activity.
            if ((float)TimeManager.CurrentTime > fHuntTimer)
            {
                // The next hunt comes a random 0 to HuntRate seconds later. A HuntRate of 0 means
                // a hunt every frame.
                fHuntTimer = (float)TimeManager.CurrentTime +  (float)FlatRedBallServices.Random.NextDouble() * HuntRate;
                HuntPlayer();
            }
        }

        /// <summary>
        /// Missile will accelerate to arbitrary speed, calculate the angle to the player ship and hunter 
        /// </summary>
        private void HuntPlayer()
        {
            // MoveSpeed / 4 uses integer division. With MoveSpeed 10, the speed is 2 plus a random
            // 0 to 5, so 2 up to just under 7.
            float fSpeed = (float)FlatRedBallServices.Random.NextDouble() * MoveSpeed / 2f + (MoveSpeed / 4);
            float fRotation = Global.Functions.AngleInRadians(this.X, this.Y, GameScreen.PlayerShip.X, GameScreen.PlayerShip.Y);
            // Vertical pull is a quarter of horizontal pull, so missiles mostly chase along the X
            // axis.
            this.YAcceleration = (float)(Math.Sin((double)fRotation) * fSpeed * .25);
            this.XAcceleration =(float)( Math.Cos((double)fRotation) * fSpeed);
            CheckMissileSpeed();
            SpriteTextureFlip();
        }

        /// <summary>
        /// Flips the sprite to face the X Axis based on its acceleration
        /// </summary>
        public void SpriteTextureFlip()
        {
            if (this.XAcceleration < 0)
            {
                spriteMain.FlipHorizontal = true;
            }
            else
            {
                spriteMain.FlipHorizontal = false;
            }
        }

        /// <summary>
        /// X velocity is capped at ±MoveSpeed and Y at ±10% of it. The caps only apply on hunt
        /// frames.
        /// </summary>
        private void CheckMissileSpeed()
        {
            if (this.XVelocity > MoveSpeed)
            {
                this.XVelocity = MoveSpeed;
            }
            if (this.XVelocity < -MoveSpeed)
            {
                this.XVelocity = -MoveSpeed;
            }
            if (this.YVelocity > MoveSpeed * .1f)
            {
                this.YVelocity = MoveSpeed * .1f;
            }
            if (this.YVelocity < -MoveSpeed * .1f)
            {
                this.YVelocity = -MoveSpeed * .1f;
            }
        }
    }
}
