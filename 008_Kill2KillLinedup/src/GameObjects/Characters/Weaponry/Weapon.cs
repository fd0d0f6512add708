using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

using StateInterpolationPlugin;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.GameObjects.Characters;
using Kill2Kill_Linedup.NonGameObjects.CollisionShapes;
using Kill2Kill_Linedup.Screens;

using Point = FlatRedBall.Math.Geometry.Point;

namespace Kill2Kill_Linedup.GameObjects.Characters.Weaponry
{
    /// <summary>
    /// Base for all guns: subclasses set the stats, arm offsets and graphics in their constructor,
    /// and the shotgun graphics below are only the defaults.
    /// </summary>
    abstract class Weapon
    {
        #region Members

        protected String strName = "Unknown"; // The weapon's name
        protected bool bAutomatic; // If automatic or not
        protected float fAccuracy = 1.0f;
        /// <summary>
        /// Set by the subclasses but never read in this class.
        /// </summary>
        protected float fChargeTime; // Necessary time until the weapon can shoot after pressing the fire button
        protected float fRecoverTime; // Necessary time between shots after pressing the fire button

        protected int iPower; // Effect this weapon has on the player (used for recoil)

        // Arm position to make this weapon look right in your hand
        protected float fRelativeX;
        protected float fRelativeY;

        // The graphics this weapon uses
        protected Texture2D texFrontArm = Info.objContent.texChaFrontArmShotgun;
        protected Texture2D texBackArm = Info.objContent.texChaBackArmShotgun;
        protected Texture2D texWeapon = Info.objContent.texChaShotgun;

        protected AnimationChain[] aniFrontArmFire = Info.objContent.aniChaFrontArmShotgunFire;
        protected AnimationChain[] aniBackArmFire = Info.objContent.aniChaBackArmShotgunFire;
        protected AnimationChain[] aniWeaponFire = Info.objContent.aniChaShotgunFire;

        /// <summary>
        /// Cleared by a successful Fire and set again by RecoverTimerHandler after fRecoverTime
        /// seconds; a shot stopped by a wall leaves it unchanged.
        /// </summary>
        private bool bWeaponReady = true; // Is the weapon loaded and ready to fire? (Used to implement recovery time)

        #endregion

        #region Properties

        public string strName_
        {
            get { return strName; }
        }

        public bool bAutomatic_
        {
            get { return bAutomatic; }
        }

        public bool bWeaponReady_
        {
            get { return bWeaponReady; }
        }

        public float fRelativeX_
        {
            get { return fRelativeX; }
        }

        public float fRelativeY_
        {
            get { return fRelativeY; }
        }

        public int iPower_
        {
            get { return iPower; }
        }

        public Texture2D texFrontArm_
        {
            get { return texFrontArm; }
        }

        public Texture2D texBackArm_
        {
            get { return texBackArm; }
        }

        public Texture2D texWeapon_
        {
            get { return texWeapon; }
        }

        public AnimationChain[] aniFrontArmFire_
        {
            get { return aniFrontArmFire; }
        }

        public AnimationChain[] aniBackArmFire_
        {
            get { return aniBackArmFire; }
        }

        public AnimationChain[] aniWeaponFire_
        {
            get { return aniWeaponFire; }

        }

        #endregion


        /// <summary>
        /// Fires the weapon and checks for collisions with walls. Returns the position of the end of the fired weapon or null, if the shot was stopped.
        /// </summary>
        /// <param name="objScrGame">The game.</param>
        /// <param name="fX">The x origin.</param>
        /// <param name="fY">The y origin.</param>
        /// <param name="fDirection">The relative direction.</param>
        /// <param name="_bLookRight">The left or right look of the player carrying this weapon.</param>
        /// <param name="fWeaponDirection">The current angle of the player's weapon.</param>
        /// <param name="objPlayer">The player.</param>
        /// <returns>Position of end of projectile if shot was not stopped; null, if the shot was stopped</returns>
        public virtual Point? Fire(scrGame objScrGame, float fX, float fY, float fDirection, bool _bLookRight, float fWeaponDirection, Player objPlayer)
        {
            // Calculate position of end of projectile
            Point PointProjectileEnd = new Point(fRelativeX, fRelativeY);
            // Mirror the muzzle offset when facing left, before rotating, so the rotation acts on
            // the mirrored point.
            if (!_bLookRight)
            {
                PointProjectileEnd.X = PointProjectileEnd.X * -1.0f;
            }
            // Rotation is skipped only when fDirection is exactly zero, yet the angle applied is
            // fWeaponDirection, not fDirection.
            if (fDirection != 0.0f)
            {
                MathFunctions.RotatePointAroundPoint(new Point(0.0f, 0.0f), ref PointProjectileEnd, fWeaponDirection);
            }
            // Up to here the point is relative to the origin; this moves it into world space.
            PointProjectileEnd.X += fX;
            PointProjectileEnd.Y += fY;

            // Check if there's a wall
            CollisionShapeLine CollisionShapeProjectile = new CollisionShapeLine();

            // The line runs from the origin to the muzzle, so a wall between hand and muzzle
            // blocks the shot.
            CollisionShapeProjectile.RelativePoint1 = new Point3D(fX, fY, 0.0f);
            CollisionShapeProjectile.RelativePoint2 = new Point3D(PointProjectileEnd.X, PointProjectileEnd.Y, 0.0f);

            // Grid cell of the midpoint of the line; stepping back 2 cells and checking a 5 by 5
            // block centres the search on that cell, e.g. midpoint cell (10, 7) checks cells 8 to
            // 12 and 5 to 9.
            Vector2 Center = objScrGame.objGridController_.PixelToGrid((float)(CollisionShapeProjectile.RelativePoint1.X + CollisionShapeProjectile.RelativePoint2.X) / 2, (float)(CollisionShapeProjectile.RelativePoint1.Y + CollisionShapeProjectile.RelativePoint2.Y) / 2);
            Center.X -= 2.0f;
            Center.Y -= 2.0f;
            if (objScrGame.CollisionWithWall(CollisionShapeProjectile, (int)Center.X, (int)Center.Y, 5, 5) != null)
            {
                // Apparently there is
                return null;
            }

            // Ok, no wall. Shoot and return position
            bWeaponReady = false;
            // One-shot timer; the weapon stays not ready until it fires, so fRecoverTime bounds
            // the fire rate.
            Info.objTimerController.SubscribeTimer(new TimerController.delTimerFinished(RecoverTimerHandler), fRecoverTime, false);
            return PointProjectileEnd;
        }

        private void RecoverTimerHandler()
        {
            bWeaponReady = true;
        }
    }
}
