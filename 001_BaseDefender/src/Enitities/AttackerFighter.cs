/*
 * Builds an enemy hunter whose hit points, fire rate, move rate, move speed and hunt rate are
 * copied from the shared AttackerFighterData settings at construction.
 */
#region Using


using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using static Base_Defender.Data.Global;

#endregion

namespace Base_Defender.Enitities
{
    class AttackerFighter : BaseEnemyHunter
    {
        public AttackerFighter() : base()
        {
            HitPoints = AttackerFighterData.HP;
            FireRate = AttackerFighterData.FireRate;
            MoveRate = AttackerFighterData.MoveRate;
            MoveSpeed = AttackerFighterData.MoveSpeed;
            HuntRate = AttackerFighterData.HuntRate;
            // The experience award is a fixed literal, unlike the other stats, which are read from
            // AttackerFighterData.
            ExpPoints = 40;
        }
    }
}
