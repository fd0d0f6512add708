/*
 * Owns and drives one wave's list of Bomber enemies. The constructor reads the count from
 * BomberData and loads the bomber textures and fire sound once into the shared GroupBase fields.
 * It then creates each bomber at a position from PlaceEachShip and hands it those assets. Each
 * frame, Activity runs full ship behavior once the game has started and only radar updates before
 * that. SmartBombActivated and CountActive sweep the whole list. Destroy releases every ship and
 * sets the list to null, so no other method may be called after it.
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
    class BomberGroup : GroupBase
	{
		PositionedObjectList<Bomber> listEnemy;

		/// <summary>
		/// Set after the first started frame so the one-time movement setup below does not repeat.
		/// </summary>
		bool bRunOnce = false;

		public BomberGroup(string contentManagerName)
		{
			NumberOf = BomberData.NumberOf;

			listEnemy = new PositionedObjectList<Bomber>();

			LoadTextures(contentManagerName);
			LoadSounds(contentManagerName);
			
			// The assets must already be loaded here, because each setup step hands the shared
			// texture and sound fields to the new ship.
			for(int i = 0; i < NumberOf; i++)
			{
				SetupEnemy(i);
				SetEnemyTextures(i);
				SetEnemySounds(i);
			}
		}//BomberGroup()
		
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
				// Both branches do the same thing, and an empty list does nothing.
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
				// Runs once, on the first started frame and after the ships' first Activity call:
				// each bomber gets its three setup calls, then the flag stops them from repeating.
				if (bRunOnce == false)
				{
					for (int i = listEnemy.Count - 1; i > -1; i--)
					{
						listEnemy[i].ChangeSpriteMove();
						listEnemy[i].CheckNotStrait();
						listEnemy[i].CheckSpriteSpeedY();
					}
					bRunOnce = true;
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

		void LoadTextures(string ContentManager)
		{
			ShipTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/EnemyBomber", ContentManager);
			RadarTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/RadarBomberDot", ContentManager);
			ShotTexture = FlatRedBallServices.Load<Texture2D>(@"Content/Textures/Bomb", ContentManager);
		}//LoadTextures()
		void LoadSounds(string ContentManager)
		{
			FireSound = FlatRedBallServices.Load<SoundEffect>(@"Content/Sounds/BomberFire", ContentManager);
		}//LoadSounds()
		void SetupEnemy(int Ship)
		{
				// This assumes Ship equals the list's count before the add. That holds because the
				// constructor calls it with 0, 1, 2 and so on in order.
				listEnemy.Add(new Bomber());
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
			listEnemy[Ship].SetShotSound(FireSound);
		}//SetEnemySounds()
	}//class
}//namespace
