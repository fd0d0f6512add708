/*
 * An enemy that checks, at random intervals, whether it overlaps a city base. On overlap it marks
 * that base UnderAttack, asks GameScreen.EnemyControl to spawn an attacker-bomber at its own
 * position with that base's index, and deactivates itself. Its hit points, fire rate, move rate
 * and move speed are copied from Global.AttackerData when it is built.
 */
using Base_Defender.Data;
using Base_Defender.Screens;
using FlatRedBall;

namespace Base_Defender.Enitities
{
	internal class Attacker : BaseEnemy
	{
		private float fCitySearchTimer;

		#region Properties

		public float CitySearchRate
		{
			get{return this.fCitySearchRate;}
			set{this.fCitySearchRate=value;}
		}

		#endregion

		/// <summary>
		/// This initializer runs before the constructor body, so the first timer is drawn against
		/// 30 unless the rate is changed later.
		/// </summary>
		private float fCitySearchRate=30;

		public Attacker()
		{
			// The first check falls at a random absolute time between 0 and CitySearchRate, which
			// is 0 to 30 seconds by default.
			this.fCitySearchTimer=(float)FlatRedBallServices.Random.NextDouble() * this.fCitySearchRate;

			this.HitPoints=Global.AttackerData.HP;
			this.FireRate=Global.AttackerData.FireRate;
			this.MoveRate=Global.AttackerData.MoveRate;
			this.MoveSpeed=Global.AttackerData.MoveSpeed;

			ExpPoints=10;
		}

		#region Deactivate

		public override void Deactivate()
		{
			base.Deactivate();
		}

		#endregion

		#region Activity

		public override void Activity()
		{
			// The city search and the inherited behaviour both run only while the ship is alive.
			if (this.IsAlive==true)
			{
				SearchForCity();
				base.Activity();
			}
		}

		#endregion


		#region Destroy

		public override void Destroy()
		{
			base.Destroy();
		}

		#endregion

		private void SearchForCity()
		{
			if (TimeManager.CurrentTime > this.fCitySearchTimer)
			{
				// The next check comes 0 to CitySearchRate seconds from now. For example, at
				// CurrentTime 100 with rate 30 it lands somewhere in [100, 130).
				this.fCitySearchTimer=(float)TimeManager.CurrentTime + (float)FlatRedBallServices.Random.NextDouble() * this.fCitySearchRate;
				for (int x=0; x < GameScreen.GroupofCityBases.CityBases.Length; x++)
				{
					if (this.Collision.CollideAgainst(GameScreen.GroupofCityBases.CityBases[x].Collision))
					{
						GameScreen.GroupofCityBases.CityBases[x].UnderAttack=true;
						GameScreen.EnemyControl.SpawnAttackerBomber(x, this.X, this.Y);
						Deactivate();
					}
				}
			}
		}
	}
}
