using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup.GameObjects.Effects
{
    /// <summary>
    /// Provides functionality for a 'blood splash' effect.
    /// </summary>
    public class BloodSplash
    {
        /// <summary>
        /// At exactly this damage the ratio is 1 and the emitter's own particle count is used
        /// unchanged.
        /// </summary>
        private int iDamageBasicBlood = 20; // Damage at which the emitter's default particle count is used
        private float fParticleScaleFactor = 2f; // Exponent applied to the damage ratio

        /// <summary>
        /// Creates a blood splash emission at the given position, in the given direction, scaled by the damage dealt.
        /// </summary>
        /// <param name="fX">The X-coordinate to spawn the blood splash at.</param>
        /// <param name="fY">The Y-coordinate to spawn the blood splash at.</param>
        /// <param name="fDirection">The direction in which to emit the blood splash (in angles/rads/pi).</param>
        /// <param name="iDamage">The damage dealt (capped at 50).</param>
        public BloodSplash(scrGame AObjScrGame, float fX, float fY, float fDirection, int iDamage)
        {
            #region BloodSplash emitter setup
            Emitter objEmitterBlood = NonGameObjects.Info.objContent.objEmitterList.FindByName("emitBloodSplash");
            objEmitterBlood.X = fX;
            objEmitterBlood.Y = fY;
            objEmitterBlood.Z = 2f / 1000f;
            objEmitterBlood.RotationZ = fDirection;
            #endregion
            #region BloodSplash emitter emit
            int iDefaultNumberPerEmission = objEmitterBlood.NumberPerEmission; // Remember the default amount
            // Damage is clamped to 50, so the ratio is at most 2.5 and the count at most 6.25
            // times the default.
            double dDamageRatio = (float)System.Math.Min(iDamage, 50) / (float)iDamageBasicBlood;
            // Quadratic scaling with a floor of zero. With a default of 10: damage 10 gives
            // 10*0.25 = 2.5, rounded to 2; 40 gives 40; 50 or more gives 62.5, rounded to 62. Zero
            // or negative damage gives no particles.
            objEmitterBlood.NumberPerEmission = (int)System.Math.Max(
                System.Math.Round(iDefaultNumberPerEmission * System.Math.Pow(dDamageRatio, fParticleScaleFactor)), 0d);
            objEmitterBlood.Emit();
            // Restored because the emitter is shared, so the next splash starts again from the
            // default count.
            objEmitterBlood.NumberPerEmission = iDefaultNumberPerEmission; // Restore the default amount
            #endregion
        }
    }
}
