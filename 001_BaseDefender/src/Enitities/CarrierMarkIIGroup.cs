/*
 * Owns a squadron of CarrierMarkII ships, sized by Global.CarrierMarkIIData.NumberOf at
 * construction. The textures and fire sound are loaded once into the group and then handed to each
 * ship as it is created and placed. Activity runs full ship logic once the game has started, and
 * only radar updates before that. The group also passes smart bomb checks to every ship, counts
 * living ships for wave tracking, and destroys all ships.
 */
namespace Base_Defender.Enitities
{
	internal class CarrierMarkIIGroup:Base_Defender.Enitities.Groups.GroupBase
	{
		#region Fields

		private FlatRedBall.Math.PositionedObjectList<CarrierMarkII> listEnemy;

		#endregion


		#region Constructor

		public CarrierMarkIIGroup(string contentManagerName)
		{
			this.NumberOf=Base_Defender.Data.Global.CarrierMarkIIData.NumberOf;
			this.listEnemy=new FlatRedBall.Math.PositionedObjectList<Base_Defender.Enitities.CarrierMarkII> ();

			// Loading has to come first, because the per-ship setters below read ShipTexture,
			// RadarTexture, ShotTexture and FireSound.
			this.LoadTextures(contentManagerName);
			this.LoadSounds(contentManagerName);

			// With NumberOf at zero or below, the list stays empty and every loop over it does
			// nothing.
			for (int x=0; x < this.NumberOf; ++x)
			{
				this.SetupEnemy(x);
				this.SetEnemyTextures(x);
				this.SetEnemySounds(x);
			}
		}

		#endregion


		#region Methods - Used by the Player in the Screen

		public void SmartBombActivated()
		{

			for (int x=this.listEnemy.Count - 1; x > - 1; x--)
			{
				this.listEnemy[x].SmartBombCheck();
			}
			return;
		}

		#endregion


		#region Method - Return how many active squadron members

		/// <summary>
		/// GameEnemyControl.CountEnemies stores this result in the CarrierMII tally.
		/// </summary>
		public int CountActive()
		{
			int AliveCount=0;

			for (int x=this.listEnemy.Count - 1; x > - 1; --x)
			{
				if (this.listEnemy[x].IsAlive){AliveCount++;}
			}

			return AliveCount;
		}


		#region Activity

		public void Activity(bool GameStarted)
		{
			if (GameStarted==true)
			{
				// The single-ship branch does the same work as the loop. An empty list does
				// nothing.
				if (this.listEnemy.Count > 1)
				{
					for (int x=this.listEnemy.Count - 1; x > - 1; x--)
					{
						this.listEnemy[x].Activity();
					}
				}
				else if (this.listEnemy.Count == 1)
				{
					this.listEnemy[0].Activity();
				}
			}
			else
			{
				if (this.listEnemy.Count > 1)
				{
					for (int x=this.listEnemy.Count - 1; x > - 1; x--)
					{
						this.listEnemy[x].RadarActivity();
					}
				}
				else if (this.listEnemy.Count == 1)
				{
					this.listEnemy[0].RadarActivity();
				}
			}
		}

		#endregion

		#endregion


		#region Destroy

		public void Destroy()
		{
			for (int x=this.listEnemy.Count - 1; x > - 1; x--)
			{
				this.listEnemy[x].Destroy();
			}

			// After this the list is null, so Destroy must be the last call made on the group.
			this.listEnemy=null;
		}

		#endregion

		#region Communal Methods - Not defined in parents

		private void SetupEnemy(int Ship)
		{
			this.listEnemy.Add(new CarrierMarkII());
			// The index matches the ship just added, because ships are appended in order starting
			// at 0.
			this.listEnemy[Ship].Position=PlaceEachShip();
		}


		private void SetEnemyTextures(int Ship)
		{
			this.listEnemy[Ship].SetShipTexture(this.ShipTexture);
			this.listEnemy[Ship].SetShipCollision();
			this.listEnemy[Ship].SetRadarTexture(this.RadarTexture);
			this.listEnemy[Ship].SetShotTexture(this.ShotTexture);
		}


		private void SetEnemySounds(int Ship)
		{
			this.listEnemy[Ship].SetShotSound(this.FireSound);
		}

		#endregion


		#region Load Textures

		private void LoadTextures(string ContentManager)
		{

			this.ShipTexture=FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Content/Textures/EnemyCarrierMarkII",ContentManager);
			this.RadarTexture=FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Content/Textures/RadarCarrierMarkIIDot",ContentManager);
			this.ShotTexture=FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Content/Textures/Bullet",ContentManager);
		}

		#endregion

		#region Load Sounds

		private void LoadSounds(string ContentManager)
		{
			this.FireSound=FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"Content/Sounds/AlienShot",ContentManager);
		}

		#endregion
	}
}
