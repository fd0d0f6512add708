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
    /// Provides functionality for a 'dust burst' effect.
    /// </summary>
    public class DustBurst
    {
        /// <summary>
        /// Creates a dust burst emission at the given position, in the given direction.
        /// </summary>
        /// <param name="fX">The X-coordinate to spawn the dust burst at.</param>
        /// <param name="fY">The Y-coordinate to spawn the dust burst at.</param>
        /// <param name="fDirection">The direction in which to emit the dust burst (in angles/rads/pi).</param>
        public DustBurst(scrGame AObjScrGame, float fX, float fY, float fDirection)
        {
            #region DustBurst emitter setup
            // Uses the shared emitter from the loaded emitter list, so the position and direction
            // set here stay on it for the next caller.
            Emitter objEmitterDust = NonGameObjects.Info.objContent.objEmitterList.FindByName("emitDustBurst");
            objEmitterDust.X = fX;
            objEmitterDust.Y = fY;
            // A small positive Z puts the particles slightly in front of objects at Z = 0.
            objEmitterDust.Z = 2f / 1000f;
            objEmitterDust.RotationZ = fDirection;
            #endregion
            #region DustBurst emitter emit
            objEmitterDust.Emit();
            #endregion
        }
    }
}
