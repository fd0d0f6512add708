/*
 * The basic carrier has one hit point and a fire rate of 0. Its movement comes from CarrierData
 * and it is worth 10 experience points. DoesShipFire and CreateShot are overridden as empty, so it
 * does not shoot. Its attack comes from the inherited release of seekers when it is deactivated
 * while alive.
 */
#region Using Statements

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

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
	class Carrier : BaseEnemyCarrier
	{
		public Carrier()
		{
			HitPoints = 1;
			FireRate = 0;
			MoveRate = CarrierData.MoveRate;
			MoveSpeed = CarrierData.MoveSpeed;

			ExpPoints = 10;
		}

		public override void Activity()
		{
			base.Activity();
		}
		public override void Destroy()
		{
			base.Destroy();
		}
		protected override void DoesShipFire()
		{
			//Carriers don't shoot....nor do they seek...
		}
		protected override void CreateShot()
		{

		}
	}
}
