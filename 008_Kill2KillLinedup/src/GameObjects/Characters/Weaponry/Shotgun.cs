using System;
using System.Linq;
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

using Point = FlatRedBall.Math.Geometry.Point;

using StateInterpolationPlugin;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.GameObjects.Projectiles;
using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup.GameObjects.Characters.Weaponry
{
    /// <summary>
    /// Fires a fan of iNumberOfBullets pellets per shot, not automatic.
    /// </summary>
    class Shotgun : Weapon
    {
        #region Members

        private int iDamage = 17; // Bullet damage
        int iNumberOfBullets = 5; // Number of bullets fired at once
        /// <summary>
        /// With 5 bullets and 3 degrees the fan spans -6 to +6 degrees around the aim.
        /// </summary>
        float fBulletSpread = 3.0f; // Degrees bullets differ from each other (when fired once)

        #endregion

        public Shotgun()
        {
            // Shotgun stats
            strName = "Shotgun";
            bAutomatic = false;
            fAccuracy = 0.982f;
            fChargeTime = 0.0f;
            fRecoverTime = 0.9f;
            iPower = 25;
            fRelativeX = 1.5f;
            fRelativeY = -0.45f;
            texFrontArm = Info.objContent.texChaFrontArmShotgun;
            texBackArm = Info.objContent.texChaBackArmShotgun;
            texWeapon = Info.objContent.texChaShotgun;
            aniFrontArmFire = Info.objContent.aniChaFrontArmShotgunFire;
            aniBackArmFire = Info.objContent.aniChaBackArmShotgunFire;
            aniWeaponFire = Info.objContent.aniChaShotgunFire;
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
            Point? NullableEnd = base.Fire(objScrGame, fX, fY, fDirection, _bLookRight, fWeaponDirection, objPlayer);

            if (NullableEnd.HasValue)
            {
                Point PointEnd = NullableEnd.Value;

                // Create bullets
                float fDirTemp = fDirection; // Backup just in case
                for (int i = 0; i < iNumberOfBullets; i++)
                {
                    // Point line around its center by adding a factor of the spread onto the bullet
                    // (-(iNumberOfBullets - 1) / 2) is a value in the middle of the is values
                    // i    iNumberOfBullets    Value
                    // 0    5                   -2
                    // 1    5                   -1
                    // 2    5                   0
                    // 3    5                   1
                    // 4    5                   2
                    float fFactor = (float)(i - (iNumberOfBullets - 1) / 2.0);
                    // Give bullet its direction + a portion of the spread
                    fDirection = fDirTemp + fFactor * fBulletSpread;

                    // Add spread that depends on accuracy
                    fDirection += Info.GetNormalRandom(0.0f, (1.0f - fAccuracy) * 360.0f) - (1.0f - fAccuracy) * 360.0f / 2.0f;

                    Bullet objBullet = new Bullet(objScrGame, (float)PointEnd.X, (float)PointEnd.Y, 100.0f, fDirection, objPlayer.PlayerNumber_, iDamage);
                }
                // BOOM!
                AudioManager.PlaySound("ShotgunFire");

                return NullableEnd;
            }
            return null;
        }
    }
}
