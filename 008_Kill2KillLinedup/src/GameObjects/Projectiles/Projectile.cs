/*
 * Base for moving shots. Every constructor passes its sprite or animation setup to the base class
 * and then runs NewProjectile, which stores the speed, the heading in degrees and the owner, and
 * turns them into XVelocity and YVelocity. Each frame, Update lets the base class act and then
 * sets bDestroyMe once the object leaves the grid, which is centred on the origin. Collision does
 * nothing here, so subclasses such as Bullet decide what a hit means.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Audio;

using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup.GameObjects.Projectiles
{
    /// <summary>
    /// Base Projectile Class
    /// </summary>
    public class Projectile : ComplexWorldObject
    {
        /// <summary>
        /// Speed along the heading; it only reaches the real X and Y velocity through
        /// UpdateVelocityToDirection.
        /// </summary>
        protected float fVelocity;
        /// <summary>
        /// 0 points along +X and 90 along +Y, since UpdateVelocityToDirection uses cos for X and
        /// sin for Y.
        /// </summary>
        protected float fDirection; // in Degrees

        /// <summary>
        /// Get direction in degrees
        /// </summary>
        public float fDirection_
        {
            get { return fDirection; }
        }
        
        public int Owner_ { get { return iOwner; } }
        
        /// <summary>
        /// Starts at -1, but NewProjectile overwrites it in every constructor; Owner_ and GetOwner
        /// both return it.
        /// </summary>
        private int iOwner = -1;

        #region Construction

        public Projectile(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, float a_fVelocity, 
            float a_fDirection, int a_iOwner)
            : base(AObjScrGame, fX, fY, fScaleX, fScaleY)
        {
            NewProjectile(a_fVelocity, a_fDirection, a_iOwner);
        }

        public Projectile(scrGame AObjScrGame, float fX, float fY, Texture2D texTexture, bool bMirror, float a_fVelocity, 
            float a_fDirection, int a_iOwner)
            : base(AObjScrGame, fX, fY, texTexture, bMirror)
        {
            NewProjectile(a_fVelocity, a_fDirection, a_iOwner);
        }

        public Projectile(scrGame AObjScrGame, float fX, float fY, AnimationChain[] aniAnimation, float a_fVelocity, 
            float a_fDirection, int a_iOwner)
            : base(AObjScrGame, fX, fY, aniAnimation)
        {
            NewProjectile(a_fVelocity, a_fDirection, a_iOwner);
        }

        public Projectile(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, Texture2D texTexture, 
            bool bMirror, float a_fVelocity, float a_fDirection, int a_iOwner)
            : base(AObjScrGame, fX, fY, fScaleX, fScaleY, texTexture, bMirror)
        {
            NewProjectile(a_fVelocity, a_fDirection, a_iOwner);
        }

        public Projectile(scrGame AObjScrGame, float fX, float fY, float fScaleX, float fScaleY, 
            AnimationChain[] aniAnimation, float a_fVelocity, float a_fDirection, int a_iOwner)
            : base(AObjScrGame, fX, fY, fScaleX, fScaleY, aniAnimation)
        {
            NewProjectile(a_fVelocity, a_fDirection, a_iOwner);
        }

        private void NewProjectile(float a_fVelocity, float a_fDirection, int a_iOwner)
        {
            fVelocity = a_fVelocity;
            fDirection = a_fDirection;

            // Runs after both fields are set because it reads them; later changes to either field
            // have no effect until this method runs again.
            UpdateVelocityToDirection();

            iOwner = a_iOwner;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        #endregion

        #region Logic

        public override void Update()
        {
            base.Update();

            // Skips the bounds test for a projectile that is already marked, for example by a
            // collision.
            if (!bDestroyMe)
            {
                // if it's out of bounds, destroy the projectile
                if (X < -objScrGame.objGridController_.fGridWithUnits_ * 0.5f ||
                    X > objScrGame.objGridController_.fGridWithUnits_ * 0.5f ||
                    Y < -objScrGame.objGridController_.fGridHeightUnits_ * 0.5f ||
                    Y > objScrGame.objGridController_.fGridHeightUnits_ * 0.5f)
                {
                    // For example, with a grid 20 units wide, any X beyond -10 or 10 marks it;
                    // this only sets the flag and leaves removal to whatever reads bDestroyMe.
                    bDestroyMe = true;
                }
            }
        }

        /// <summary>
        /// Modifies physical velocity to adhere to direction and desired velocity
        /// </summary>
        protected void UpdateVelocityToDirection()
        {
            double dAngle = fDirection * (System.Math.PI / 180f); // convert direction in degrees to radians

            XVelocity = (float)(System.Math.Cos(dAngle)) * fVelocity; // amt x
            // For example, direction 90 and speed 10 give cos of about 6e-17, so XVelocity is
            // about 6e-16 before the cut-off below, and YVelocity is 10.
            YVelocity = (float)(System.Math.Sin(dAngle)) * fVelocity; // amt y

            // if velocities are REALLY low, zero out
            if (XVelocity < 0.0001 && XVelocity > -0.0001)
                XVelocity = 0;
            // The ±0.0001 cut-off removes such rounding leftovers, so straight horizontal or
            // vertical shots do not drift sideways.
            if (YVelocity < 0.0001 && YVelocity > -0.0001)
                YVelocity = 0;
        }

        /// <summary>
        /// Collisions for projectile
        /// </summary>
        /// <param name="objOther">other object that this object is colliding with</param>
        public override void Collision(WorldObject objOther)
        {
        }

        /// <summary>
        /// Get owner of this projectile
        /// </summary>
        /// <returns>owner</returns>
        public int GetOwner()
        {
            return iOwner;
        }

        #endregion
    }
}
