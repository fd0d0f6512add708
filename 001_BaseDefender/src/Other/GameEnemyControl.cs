/*
 * Owns every enemy group. The constructor builds each group against the EnemyGameContent content
 * manager. Activity, SmartBombActivated, CountEnemies and Destroy each pass the call on to the
 * groups. Groups that take GameStarted run full logic only once the game has started, while the
 * attacker-bomber, attacker-fighter, seeker and raptor groups are stepped on every call.
 * CountEnemies totals the living counted enemies into a static EnemyCount and sets WaveOver when
 * that total is zero.
 */
using FlatRedBall;

using Base_Defender.Enitities;
using Base_Defender.Enitities.Groups;
using Base_Defender.Screens;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Base_Defender.Other
{
	public class GameEnemyControl
	{
		#region Group Instances

		AttackerGroup AttackerManager;
		AttackerBomberGroup AttackerBomberManager;
		AttackerFighterGroup AttackerFighterManager;
		BomberGroup BomberManager;
		CarrierGroup CarrierManager;
		SeekerGroup SeekerManager;
		RaptorGroup RaptorManager;

		CarrierMarkIIGroup CarrierMarkIIManager;
		BomberMarkIIGroup BomberMarkIIManager;

		FalkenGroup FalkenManager;

		#endregion

		#region Fields

		/// <summary>
		/// This is static, so it is shared by all instances, and each constructor replaces it with
		/// a zeroed count.
		/// </summary>
		static Base_Defender.Data.EnemyCount EnemyCounter;

		bool bGameStarted;
		float fGameOverTimer;

		bool bGameOver;
		bool bWaveOver;

		#endregion


		#region Properties

		public bool GameStarted
		{
			get{return this.bGameStarted;}
			set{this.bGameStarted=value;}
		}

		public float GameOverTimer
		{
			get{return this.fGameOverTimer;}
			set{this.fGameOverTimer=value;}
		}
		public bool GameOver
		{
			get{return this.bGameOver;}
			set{this.bGameOver=value;}
		}
		public bool WaveOver
		{
			get{return this.bWaveOver;}
			set{this.bWaveOver=value;}
		}

		#endregion


		#region Constructor

		public GameEnemyControl()
		{
			GameEnemyControl.EnemyCounter=new Base_Defender.Data.EnemyCount();

			string ContentManager="EnemyGameContent";

			this.AttackerBomberManager=new AttackerBomberGroup(ContentManager);
			this.AttackerManager=new AttackerGroup(ContentManager);
			this.AttackerFighterManager=new AttackerFighterGroup(ContentManager);
			this.BomberManager=new BomberGroup(ContentManager);
			this.BomberMarkIIManager=new BomberMarkIIGroup(ContentManager);
			this.CarrierManager=new CarrierGroup(ContentManager);
			this.CarrierMarkIIManager=new CarrierMarkIIGroup(ContentManager);
			this.FalkenManager=new FalkenGroup(ContentManager);
			this.RaptorManager=new RaptorGroup(ContentManager);
			this.SeekerManager=new SeekerGroup(ContentManager);
		}

		#endregion


		public void GameOverMan()
		{
			this.GameOver=true;
			// Stores the absolute time ten seconds after game over.
			this.GameOverTimer=(float)TimeManager.CurrentTime + 10.0f;
			GameScreen.PlayerShip.Destroy();
		}

		public void SmartBombActivated()
		{
			this.AttackerBomberManager.SmartBombActivated();
			this.AttackerFighterManager.SmartBombActivated();
			this.AttackerManager.SmartBombActivated();
			this.BomberManager.SmartBombActivated();
			this.BomberMarkIIManager.SmartBombActivated();
			this.CarrierManager.SmartBombActivated();
			this.CarrierMarkIIManager.SmartBombActivated();
			this.FalkenManager.SmartBombActivated();
			this.RaptorManager.SmartBombActivated();
			this.SeekerManager.SmartBombActivated();
		}

		public void CountEnemies()
		{
			// The Attacker tally combines the plain, attacker-bomber and attacker-fighter groups.
			// Seekers and raptors are not counted, so a wave can end while they remain. Boss is
			// never set here.
			GameEnemyControl.EnemyCounter.Attacker=this.AttackerManager.CountActive() + this.AttackerBomberManager.CountActive() + this.AttackerFighterManager.CountActive();
			GameEnemyControl.EnemyCounter.Bomber=this.BomberManager.CountActive();
			GameEnemyControl.EnemyCounter.Carrier=this.CarrierManager.CountActive();
			GameEnemyControl.EnemyCounter.CarrierMII=this.CarrierMarkIIManager.CountActive();
			GameEnemyControl.EnemyCounter.BomberMII=this.BomberMarkIIManager.CountActive();
			GameEnemyControl.EnemyCounter.Falken=this.FalkenManager.CountActive();

			if (GameEnemyControl.EnemyCounter.Attacker + GameEnemyControl.EnemyCounter.Bomber + GameEnemyControl.EnemyCounter.Carrier + GameEnemyControl.EnemyCounter.CarrierMII + GameEnemyControl.EnemyCounter.BomberMII + GameEnemyControl.EnemyCounter.Falken==0) // if no counted enemies are left
			{
				// This method only sets WaveOver to true and never clears it.
				this.WaveOver=true;
			}
		}

		#region Special Spawns: cannot be contained within a group as they will be spawning it.

		/// <summary>
		/// Base is the index of a city base. Attacker.SearchForCity passes the index of the base it
		/// overlapped, together with its own position.
		/// </summary>
		public void SpawnAttackerBomber(int Base, float SpawnX, float SpawnY)
		{
			this.AttackerBomberManager.Spawn(Base, SpawnX, SpawnY);
		}

		public void SpawnAttackerFighter(float SpawnX, float SpawnY)
		{
			this.AttackerFighterManager.Spawn(SpawnX, SpawnY);
		}

		public void SpawnSeeker(int NumberToSpawn, float SpawnX, float SpawnY)
		{
			this.SeekerManager.Spawn(NumberToSpawn, SpawnX, SpawnY);
		}

		#endregion

		#region Activity

		public void Activity()
		{
			this.AttackerManager.Activity(this.bGameStarted);
			this.BomberManager.Activity(this.bGameStarted);
			this.CarrierManager.Activity(this.bGameStarted);

			this.AttackerBomberManager.Activity();
			this.AttackerFighterManager.Activity();
			this.SeekerManager.Activity();
			this.RaptorManager.Activity();

			this.CarrierMarkIIManager.Activity(this.bGameStarted);
			this.BomberMarkIIManager.Activity(this.bGameStarted);

			this.FalkenManager.Activity(this.bGameStarted);
		}

		#endregion

		#region Destroy

		/// <summary>
		/// This nulls the CarrierMarkII group's list, so Activity must not run after Destroy.
		/// </summary>
		public void Destroy()
		{
			this.AttackerManager.Destroy();
			this.BomberManager.Destroy();
			this.CarrierManager.Destroy();

			this.AttackerBomberManager.Destroy();
			this.AttackerFighterManager.Destroy();
			this.SeekerManager.Destroy();
			this.RaptorManager.Destroy();

			this.CarrierMarkIIManager.Destroy();
			this.BomberMarkIIManager.Destroy();

			this.FalkenManager.Destroy();
		}

		#endregion

	}
}
