/*
 * Configures a hunter with the global Raptor settings, 10 hit points and 15 experience; Activity
 * and Destroy just pass through to the base. These setters run after the base constructors, so the
 * first fire and hunt times were scheduled from the default rates. MoveRate and HuntRate use the
 * wave current at creation.
 */
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Utilities;
using Base_Defender.Data;

namespace Base_Defender.Enitities
{
    class Raptor : BaseEnemyHunter
    {
        public Raptor()
        {
            FireRate = Global.RaptorData.FireRate;
            MoveRate = Global.RaptorData.MoveRate;
            MoveSpeed = Global.RaptorData.MoveSpeed;
            HuntRate = Global.RaptorData.HuntRate;
            HitPoints = 10;
            ExpPoints = 15;
        }

        public override void Activity()
        {
            base.Activity();
        }

        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
