/*
 * Declares an empty class with no fields or methods in the Sprites namespace.
 */
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;
using Base_Defender.Data;

namespace Base_Defender.Sprites
{
    class WeaponHeatSeakingMissile
    {
    }
}
