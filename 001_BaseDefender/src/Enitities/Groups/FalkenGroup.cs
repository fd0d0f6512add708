/*
 * Owns and drives one wave's list of Falken enemies. The count comes from FalkenData. Ship, radar,
 * bullet and missile textures and the shot and missile-launch sounds are loaded once, then handed
 * to each Falken created at a PlaceEachShip position. Activity runs full behavior after the game
 * starts and radar only before that. SmartBombActivated and CountActive sweep the list. Destroy
 * releases every ship and sets the list to null.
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

using Base_Defender.Enitities;
#endregion

namespace Base_Defender.Enitities.Groups
{
    class FalkenGroup : GroupBase
	{
		PositionedObjectList<Falken> listEnemy;

		/// <summary>
		/// Filled by LoadTextures in the constructor and passed to every ship during setup.
		/// </summary>
		public Texture2D MissileTexture { get; set; }
		public SoundEffect MissileFireSound { get; set; }

		public FalkenGroup(string contentManagerName)
		{
			NumberOf = FalkenData.NumberOf;

			listEnemy = new PositionedObjectList<Falken>();

			// Loading must come before the loop, because SetEnemyTextures and SetEnemySounds read
			// these fields, including the missile texture and missile sound.
			LoadTextures(contentManagerName);
			LoadSounds(contentManagerName);
			
			for(int i = 0; i < NumberOf; i++)
			{
				SetupEnemy(i);
				SetEnemyTextures(i);
				SetEnemySounds(i);
			}
		}//FalkenGroup()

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
				// Both branches do the same work, and an empty list does nothing.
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
		public void Destroy()
		{
			for (int i = listEnemy.Count - 1; i > -1; i--)
			{
				listEnemy[i].Destroy();
			}

			listEnemy = null;
		}

		/// <summary>
		/// Expects Ship to match the index of the Falken just added, which holds because the
		/// constructor counts up from 0.
		/// </summary>
		void SetupEnemy(int Ship)
		{
				listEnemy.Add(new Falken());
				listEnemy[Ship].Position = PlaceEachShip();
		}//SetupEnemy()
		void SetEnemyTextures(int Ship)
		{
				listEnemy[Ship].SetShipTexture(ShipTexture);
				listEnemy[Ship].SetShipCollision();
				listEnemy[Ship].SetRadarTexture(RadarTexture);
				listEnemy[Ship].SetShotTexture(ShotTexture);
				listEnemy[Ship].SetMissileTexture(MissileTexture);
		}//SetEnemyTextures()
		void SetEnemySounds(int Ship)
		{
			listEnemy[Ship].SetShotSound(FireSound);
			listEnemy[Ship].SetMissileFireSound(MissileFireSound);
		}//SetEnemySounds()
		void LoadTextures(string ContentManager)
		{
			ShipTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/EnemyFalken", ContentManager);
			RadarTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarFalkenDot", ContentManager);
			ShotTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/Bullet", ContentManager);
			MissileTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/FalkenMissle", ContentManager);
		}//LoadTextures()
		void LoadSounds(string ContentManager)
		{
			FireSound = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/AlienShot", ContentManager);
			MissileFireSound = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/RocketLaunch", ContentManager);
		}//LoadSounds()
	}//class
}//namespace
