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
using Kill2Kill_Linedup.GameObjects.Projectiles;
using Kill2Kill_Linedup.NonGameObjects.CollisionShapes;
using Kill2Kill_Linedup.Screens;
using Point = FlatRedBall.Math.Geometry.Point;

namespace Kill2Kill_Linedup.GameObjects.Characters.Weaponry
{
    /// <summary>
    /// Automatic gun firing one bullet per shot with a random spread.
    /// </summary>
    class Machinegun : Weapon
    {
        #region Members

        private int iDamage = 13; // Bullet damage

        #endregion


        /// <summary>
        /// With fRecoverTime 0.1 the weapon is ready at most ten times a second.
        /// </summary>
        public Machinegun()
        {
            // Machinegun stats
            strName = "Sub-Machinegun";
            bAutomatic = true;
            fAccuracy = 0.97f;
            fChargeTime = 0.0f;
            fRecoverTime = 0.1f;
            iPower = 15;
            fRelativeX = 1.6f;
            fRelativeY = 0.1f;
            texFrontArm = Info.objContent.texChaFrontArmMachinegun;
            texBackArm = Info.objContent.texChaBackArmMachinegun;
            texWeapon = Info.objContent.texChaMachinegun;
            aniFrontArmFire = Info.objContent.aniChaFrontArmMachinegunFire;
            aniBackArmFire = Info.objContent.aniChaBackArmMachinegunFire;
            aniWeaponFire = Info.objContent.aniChaMachinegunFire;
        }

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
        public override Point? Fire(scrGame objScrGame, float fX, float fY, float fDirection, bool _bLookRight, float fWeaponDirection, Player objPlayer)
        {
            // The base call does the wall test and starts the recovery timer; a null result means
            // nothing was fired and no sound is played.
            Point? NullableEnd = base.Fire(objScrGame, fX, fY, fDirection, _bLookRight, fWeaponDirection, objPlayer);

            if (NullableEnd.HasValue)
            {
                // The bullet spawns at the muzzle point, not at the shooter's origin.
                Point PointEnd = NullableEnd.Value;

                // SWEET! It didn't hit any wall
                // Add a spread
                fDirection += Info.GetNormalRandom(0.0f, (1.0f - fAccuracy) * 360.0f) - (1.0f - fAccuracy) * 360.0f / 2.0f;
                // Create the bullet
                Bullet objBullet = new Bullet(objScrGame, (float)PointEnd.X, (float)PointEnd.Y, 100.0f, fDirection, objPlayer.PlayerNumber_, iDamage);
                // Donner!
                AudioManager.PlaySound("ThompsonFire");

                // Spread is added to fDirection, which is the bullet's heading only; the returned
                // muzzle point does not change.
                return NullableEnd;
            }
            return null;
        }

    }
}
