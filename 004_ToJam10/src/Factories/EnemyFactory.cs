using ToJam10.Entities;
using ToJam10.Performance;
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace ToJam10.Factories
{
	/// <summary>
	/// The Factory used to create Enemy Entities and put them in the screen's list.
	/// </summary>
	public class EnemyFactory : IEntityFactory
	{
		private static string mContentManagerName;
		private static PositionedObjectList<Enemy> mScreenListReference;
		private static EnemyFactory mSelf;

		public static EnemyFactory Self
		{
			get { return mSelf ?? (mSelf = new EnemyFactory()); }
		}

		public static Enemy CreateNew()
		{
			return CreateNew(null);
		}

		public static Enemy CreateNew(Layer layer)
		{
			if (string.IsNullOrEmpty(mContentManagerName))
			{
				throw new Exception("You must first initialize the factory to use it.");
			}
			Enemy toReturn = new Enemy(mContentManagerName, false);
			toReturn.AddToManagers(layer);
			if (mScreenListReference != null)
			{
				mScreenListReference.Add(toReturn);
			}
			return toReturn;
		}

		public static void Initialize(PositionedObjectList<Enemy> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		public static void Destroy()
		{
			mContentManagerName = null;
			mScreenListReference = null;
		}

		object IEntityFactory.CreateNew()
		{
			return EnemyFactory.CreateNew();
		}

		object IEntityFactory.CreateNew(Layer layer)
		{
			return EnemyFactory.CreateNew(layer);
		}
	}
}
