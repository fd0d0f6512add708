using Microsoft.Xna.Framework;

using FlatRedBall;
using FlatRedBall.Audio;

using Kill2Kill_Linedup.GameObjects.Characters;
using Kill2Kill_Linedup.GameObjects.Effects;
using Kill2Kill_Linedup.GameObjects.World;
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.GameObjects.Projectiles
{
    /// <summary>
    /// Normal bullet
    /// </summary>
    public class Bullet : Projectile
    {
        private int iDamage;

        /// <summary>
        /// Constructor for a bullet
        /// </summary>
        /// <param name="AObjScrGame"></param>
        /// <param name="fX"></param>
        /// <param name="fY"></param>
        /// <param name="a_fVelocity"></param>
        /// <param name="a_fDirection"></param>
        /// <param name="a_iOwner"></param>
        /// <param name="a_iDamage"></param>
        public Bullet(scrGame AObjScrGame, float fX, float fY, float a_fVelocity, float a_fDirection, int a_iOwner, int a_iDamage)
            : base(AObjScrGame, fX, fY, 0.05f, 0.05f, Info.objContent.texBullet, false, a_fVelocity, a_fDirection, a_iOwner)
        {
            NewBullet(a_iDamage);
        }

        /// <summary>
        /// Creates a new bullet
        /// </summary>
        /// <param name="a_iDamage"></param>
        private void NewBullet(int a_iDamage)
        {
            // Moves the collision box half of the 0.05 scale down from the sprite's centre.
            SetBBoxOffset(new Vector3(0f, -0.025f, 0f)); // collision with bullets kinda sucks
            iDamage = a_iDamage;

            // A bullet can move further in one frame than its own small size, so ray checks along
            // its path keep it from passing through thin walls.
            EnableLineCollisionCheck(4);        // four raycasts are used for collision detection
            SetPreciseCollisionCheck(true);     // use raytracing

            // Matches the sprite to the flight angle, converted from degrees to radians just as
            // UpdateVelocityToDirection does.
            RotationZ = (float)(fDirection * (System.Math.PI / 180f)); // directs the bullet to the correct direction
        }

        /// <summary>
        /// Collisions for a bullet
        /// </summary>
        /// <param name="objOther">other object that this object is colliding with</param>
        public override void Collision(WorldObject objOther)
        {
            // if colliding with player
            if (objOther as Player != null)
            {
                // conduct damage to player, and report back destruction of this bullet
                // if so inform player that he's ded
                if (((Player)objOther).ReportHit(this))
                {
                    // The bullet stays alive when ReportHit returns false, so it can keep flying
                    // past that player.
                    AudioManager.PlaySound("BulletImpactBody");
                    bDestroyMe = true;
                }
            }
            // else if ging with a wall
            else if (objOther as Wall != null)
            {
                // calculate which side this projectile hit the object at
                int iSideCollideWith = objScrGame.DetermineCollisionSide((Wall)objOther, Position, Velocity);
                
                // spawn some dust
                new DustBurst(objScrGame, X, Y, MathHelper.ToRadians(
                    (iSideCollideWith + (iSideCollideWith - (fDirection + 180f))) ));
                // The impact sound plays on about half of wall hits, while the dust always
                // appears.
                if (FlatRedBallServices.Random.Next(2) == 0)    // randomize sound
                    AudioManager.PlaySound("BulletImpactWall");
                bDestroyMe = true;
            }

            // The base Collision is empty, but calling it keeps any later logic in Projectile
            // running.
            base.Collision(objOther);
        }

        #region Accessors

        /// <summary>
        /// DAMAGE STATISTIC
        /// </summary>
        /// <returns>amount of damage</returns>
        public int GetDamage()
        {
            return iDamage;
        }

        #endregion
    }
}
