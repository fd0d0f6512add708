/*
 * Declares a class whose only member is a parameterless constructor that does nothing, so
 * instances carry no state or behaviour.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math;

namespace Base_Defender.Sprites
{
    class WeaponAutoFireLaser
    {
        public WeaponAutoFireLaser()
        {
        }
    }
}
