/*
 * Owns and drives one wave's list of Carrier enemies. The count comes from CarrierData, and the
 * ship and radar textures are loaded once, then handed to each carrier created at a PlaceEachShip
 * position. LoadSounds and SetEnemySounds are empty, so carriers get no sounds. Activity runs full
 * behavior after the game starts and radar only before that. Unlike the bomber group, there is no
 * one-time setup pass. Destroy releases every ship and sets the list to null.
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
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;

using static Base_Defender.Data.Global;
#endregion

namespace Base_Defender.Enitities.Groups
{
    class CarrierGroup : GroupBase
	{
		PositionedObjectList<Carrier> listEnemy;

		public CarrierGroup(string contentManagerName)
		{
			NumberOf = CarrierData.NumberOf;

			listEnemy = new PositionedObjectList<Carrier>();

			LoadTextures(contentManagerName);
			LoadSounds(contentManagerName);
			
			for(int i = 0; i < NumberOf; i++)
			{
				SetupEnemy(i);
				SetEnemyTextures(i);
				SetEnemySounds(i);
			}

		}//CarrierGroup()
		public void SmartBombActivated()
        {
            for (int i = listEnemy.Count - 1; i > -1; i--)
			{                
				listEnemy[i].SmartBombCheck();
			}
        }//SmartBombActivated();
		public int CountActive()
		{
			int ActiveCount = 0;

			for (int i = listEnemy.Count - 1; i > -1; i--)
			{
				if(listEnemy[i].IsAlive)
				{
					ActiveCount++;
				}
			}

			return ActiveCount;
		}//int CountActive

		public void Activity(bool GameStarted)
		{
			if(GameStarted)
			{
				// Both branches behave the same, and zero carriers means nothing runs.
				if (listEnemy.Count > 1)
				{
					for (int i = listEnemy.Count - 1; i > -1; i--)
					{
						listEnemy[i].Activity();
					}
				}
				else if (listEnemy.Count == 1)
				{
					listEnemy[0].Activity();
				}
			}
			else
			{
				if (listEnemy.Count > 1)
				{
					for (int i = listEnemy.Count - 1; i > -1; i--)
					{
						listEnemy[i].RadarActivity();
					}
				}
				else if (listEnemy.Count == 1)
				{
					listEnemy[0].RadarActivity();
				}
			}
		}//void Activity()
		/// <summary>
		/// After this call the list is null, so calling Activity, CountActive or SmartBombActivated
		/// again would throw.
		/// </summary>
		public void Destroy()
		{
			for (int i = listEnemy.Count - 1; i > -1; i--)
			{
				listEnemy[i].Destroy();
			}

			listEnemy = null;
		}

		void LoadTextures(string ContentManager)
		{
			ShipTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/EnemyCarrier", ContentManager);
			RadarTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarCarrierDot", ContentManager);
		}//LoadTextures()
		void LoadSounds(string ContentManager)
		{
			// don't have any yet.
		}//LoadSounds()
		/// <summary>
		/// Relies on being called with indexes 0, 1, 2 in order, so Ship matches the index of the
		/// carrier just added.
		/// </summary>
		void SetupEnemy(int Ship)
		{
				listEnemy.Add(new Carrier());
				listEnemy[Ship].Position = PlaceEachShip();
		}//SetupEnemy()
		void SetEnemyTextures(int Ship)
		{
				listEnemy[Ship].SetShipTexture(ShipTexture);
				listEnemy[Ship].SetShipCollision();
				listEnemy[Ship].SetRadarTexture(RadarTexture);
				listEnemy[Ship].SetShotTexture(ShotTexture);
		}//SetEnemyTextures()
		void SetEnemySounds(int Ship)
		{
			// don't have any yet.
		}//SetEnemySounds()
	}//class
}//namespace
