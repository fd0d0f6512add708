/*
 * Bomber enemy type that differs from BaseEnemy only in its constructor, which sets ShotDamage to
 * 10 so every instance starts with that damage.
 */
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Entities;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Particles;
using Base_Defender.Enitities.Groups;

namespace Base_Defender.Enitities
{
    class BaseEnemyBomber : BaseEnemy
    {
        public BaseEnemyBomber()
        {
            ShotDamage = 10;
        }
    }
}
