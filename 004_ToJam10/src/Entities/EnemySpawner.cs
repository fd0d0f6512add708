/*
 * Spawns enemies while active. Each Activity call checks a time, counts the living enemies in the
 * current GameScreen's list against a cap, and creates one through EnemyFactory. The new enemy
 * appears just past the left or right edge of the camera's view at mGroundHeight and faces inward.
 * SetActive(true) makes the next Activity call spawn at once. After that, spawns come at random
 * intervals between MinInterval and MaxInterval.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using ToJam10.Factories;

namespace ToJam10.Entities
{
	/// <summary>
	/// While active, sends enemies in from just outside the view on either side, at ground height.
	/// </summary>
	public partial class EnemySpawner : PositionedObject, IDestroyable
	{
		/// <summary>
		/// Only enemies that are alive count toward the cap, so dying corpses free their slots
		/// right away.
		/// </summary>
		public const int MaxEnemies = 8;
		/// <summary>
		/// The next spawn is spread evenly over [0.8, 2.0) seconds after the last one.
		/// </summary>
		public const double MinInterval = 0.8;
		public const double MaxInterval = 2.0;
		/// <summary>
		/// Chance, from 0 to 1, that a spawned enemy is a thrower.
		/// </summary>
		public const double ThrowerChance = 0.25;

		public string ContentManagerName { get; set; }
		/// <summary>
		/// Y for every spawned enemy. The container sets it, since nothing here assigns it.
		/// </summary>
		public float mGroundHeight;
		protected Layer LayerProvidedByContainer = null;
		bool mActive;
		double mNextSpawnTime;
		int mAliveCount;

		public EnemySpawner(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			LoadStaticContent(ContentManagerName);
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			AssignCustomVariables(false);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			mActive = false;
		}

		public void SetActive(bool active)
		{
			mActive = active;
			// Setting the spawn time to now means the first active Activity call spawns right
			// away.
			mNextSpawnTime = TimeManager.CurrentTime;
		}

		public virtual void Activity()
		{
			if (!mActive || TimeManager.CurrentTime < mNextSpawnTime)
			{
				return;
			}
			// Scheduled before the cap check, so a full screen tries again after the next interval
			// rather than every frame. A random value of 0.5 gives 0.8 + 0.5 × 1.2 = 1.4 seconds.
			mNextSpawnTime = TimeManager.CurrentTime + MinInterval + FlatRedBallServices.Random.NextDouble() * (MaxInterval - MinInterval);
			var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as ToJam10.Screens.GameScreen;
			mAliveCount = 0;
			foreach (Enemy e in screen.mEnemyList)
			{
				if (e.IsAlive()) mAliveCount++;
			}
			if (mAliveCount >= MaxEnemies)
			{
				return;
			}
			Camera camera = SpriteManager.Camera;
			int side = FlatRedBallServices.Random.Next(2) == 0 ? -1 : 1;
			// RelativeXEdgeAt(0) is half the view width at Z 0. With the camera at X 500, an edge
			// of 400 and side -1, x = 500 − 500 = 0, which is 100 units past the left edge.
			float x = camera.X + side * (camera.RelativeXEdgeAt(0) + 100);
			Enemy enemy = EnemyFactory.CreateNew(LayerProvidedByContainer);
			// Direction is set to -side, so an enemy on the left walks right into view.
			enemy.Setup(x, mGroundHeight, -side, FlatRedBallServices.Random.NextDouble() < ThrowerChance);
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
		}

		public virtual void ConvertToManuallyUpdated()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// There is no content to load, so only the name is checked.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
		}
	}
}
