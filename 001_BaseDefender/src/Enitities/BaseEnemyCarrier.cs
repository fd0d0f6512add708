/*
 * Base class for carrier enemies. When a carrier is deactivated while still alive, it asks the
 * game screen's enemy control to spawn four seekers at its current position, then runs the normal
 * deactivation.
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
#endregion

namespace Base_Defender.Enitities
{
    class BaseEnemyCarrier : BaseEnemy
	{
		public BaseEnemyCarrier()
		{

		}
		public override void Deactivate()
		{
			if(IsAlive)
				Base_Defender.Screens.GameScreen.EnemyControl.SpawnSeeker(4, X, Y);

			base.Deactivate();
		}
	}
}
