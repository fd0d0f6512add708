/*
 * A missile-firing hunter enemy whose stats are copied from Global.FalkenData when it is built. If
 * that shared data holds zero for missile damage, missile hunt rate or missile fire rate, the
 * values 15, 1.0 and 3.0 are written back into Global.FalkenData, so every later Falken uses them
 * too. Each ship sets ExpPoints to 75.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Args;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Texture;
using FlatRedBall.Collision;
using FlatRedBall.Graphics.Model;
using Base_Defender.Data;

namespace Base_Defender.Enitities
{
	internal class Falken : BaseEnemyMissile
	{
		#region Constructor

		public Falken()
		{
			this.FireRate=Global.FalkenData.FireRate;
			this.MoveRate=Global.FalkenData.MoveRate;
			this.HuntRate=Global.FalkenData.HuntRate;
			this.MoveSpeed=Global.FalkenData.MoveSpeed;
			this.MissileMoveSpeed=Global.FalkenData.MissileMoveSpeed;
			this.MissileSecondsToLast=Global.FalkenData.MissileSecondsToLast;

			if (Global.FalkenData.MissileDamage==0){Global.FalkenData.MissileDamage=15;}

			this.MissileDamage=Global.FalkenData.MissileDamage;

			if (Global.FalkenData.MissileHuntRate==0){Global.FalkenData.MissileHuntRate=1.0f;}

			this.MissileHuntRate=Global.FalkenData.MissileHuntRate;

			if (Global.FalkenData.MissileFireRate==0){Global.FalkenData.MissileFireRate=3.0f;}

			this.MissileFireRate=Global.FalkenData.MissileFireRate;

			this.HitPoints=Global.FalkenData.HP;

			this.ExpPoints=75;
		}

		#endregion
	}
}
