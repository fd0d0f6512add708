/*
 * A tougher carrier with eight hit points and fire, move and speed values taken from
 * CarrierMarkIIData; it is worth 15 experience. Unlike the basic carrier, it keeps the inherited
 * firing hooks, and it still releases seekers when deactivated alive.
 */
#region Using Statements

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.AI.Pathfinding;

using static Base_Defender.Data.Global;

using Base_Defender.Screens;

#endregion

namespace Base_Defender.Enitities
{
    class CarrierMarkII : BaseEnemyCarrier
    {
        public CarrierMarkII()
        {
            HitPoints = 8;

            FireRate = CarrierMarkIIData.FireRate;
            MoveRate = CarrierMarkIIData.MoveRate;
            MoveSpeed = CarrierMarkIIData.MoveSpeed;

            ExpPoints = 15;
        }
    }
}
