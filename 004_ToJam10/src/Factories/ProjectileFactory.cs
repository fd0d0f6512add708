using ToJam10.Entities;
using ToJam10.Performance;
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace ToJam10.Factories
{
	/// <summary>
	/// The Factory used to create Projectile Entities and put them in the screen's list.
	/// </summary>
	public class ProjectileFactory : IEntityFactory
	{
		private static string mContentManagerName;
		private static PositionedObjectList<Projectile> mScreenListReference;
		private static ProjectileFactory mSelf;

		public static ProjectileFactory Self
		{
			get { return mSelf ?? (mSelf = new ProjectileFactory()); }
		}

		public static Projectile CreateNew()
		{
			return CreateNew(null);
		}

		public static Projectile CreateNew(Layer layer)
		{
			if (string.IsNullOrEmpty(mContentManagerName))
			{
				throw new Exception("You must first initialize the factory to use it.");
			}
			Projectile toReturn = new Projectile(mContentManagerName, false);
			toReturn.AddToManagers(layer);
			if (mScreenListReference != null)
			{
				mScreenListReference.Add(toReturn);
			}
			return toReturn;
		}

		public static void Initialize(PositionedObjectList<Projectile> listFromScreen, string contentManager)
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
			return ProjectileFactory.CreateNew();
		}

		object IEntityFactory.CreateNew(Layer layer)
		{
			return ProjectileFactory.CreateNew(layer);
		}
	}
}
