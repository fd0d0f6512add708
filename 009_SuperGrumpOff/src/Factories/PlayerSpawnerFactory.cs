using SuperGrumpOff.Entities;
using SuperGrumpOff.Performance;
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Performance.Measurement;


namespace SuperGrumpOff.Factories
{
	#region XML Docs
	/// <summary>
	/// The Factory used to pool and create PlayerSpawner Entities.
	/// </summary>
	#endregion

    public class PlayerSpawnerFactory : IEntityFactory
    {
        #region Fields
        private static string mContentManagerName;
		private static PositionedObjectList<PlayerSpawner> mScreenListReference;
		public static Action<PlayerSpawner> EntitySpawned;
        #endregion

        public static PositionedObjectList<PlayerSpawner> ScreenListReference
        {
            get { return mScreenListReference; }
			set { mScreenListReference = value; }
        }
		
		#region Methods

		#region XML Docs
		/// <summary>
		/// Creates an object and adds it to the relevant managers, or pulls one from the
		/// pool if the pool has unused objects ready to go.
		/// </summary>
		/// <returns>The object that was created or pulled from the pool.</returns>
		#endregion
		public static PlayerSpawner CreateNew()
		{
			return CreateNew(null);
		}

		#region XML Docs
		/// <summary>
		/// Creates an object and adds it to the relevant managers, or pulls one from the
		/// pool if the pool has unused objects ready to go.
		/// </summary>
		/// <returns>The object that was created or pulled from the pool.</returns>
		#endregion
		public static PlayerSpawner CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Throws until Initialize has set a non-empty content manager name, and again after
            // Destroy until Initialize runs again.
            if (string.IsNullOrEmpty(mContentManagerName))
			{
				throw new Exception("You must first initialize the factory to use it.");
			}
            
			PlayerSpawner toReturn = null;
			toReturn = new PlayerSpawner(mContentManagerName, false);
            
			toReturn.AddToManagers(layer);
			// The screen list is optional; with none set, the spawner is still added to the
			// managers, and only the caller holds a reference to it.
			if (mScreenListReference != null)
			{
				mScreenListReference.Add(toReturn);
			}
            
			// Subscribers are called only after the spawner is in the managers and in the screen
			// list.
			if (EntitySpawned != null)
			{
				EntitySpawned(toReturn);
			}

			return toReturn;
		}
		
		public static void Initialize(PositionedObjectList<PlayerSpawner> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}
		
		/// <summary>
		/// Clears all static state, including EntitySpawned subscribers, so the next screen must
		/// call Initialize and subscribe again.
		/// </summary>
		public static void Destroy()
		{
			mContentManagerName = null;
			mScreenListReference = null;
			mPool.Clear();
            EntitySpawned = null;
        }
        

        private static void FactoryInitialize()
        {
            for (int i = 0; i < 20; i++)
            {
                PlayerSpawner instance = new PlayerSpawner(mContentManagerName, false);

                mPool.AddToPool(instance);
            }
        }

		#region XML Docs
		/// <summary>
		/// Destroys the argument and either returns it to the pool if poolable or
		/// removes it from the managers
		/// </summary>
		#endregion
		public static void MakeUnused (PlayerSpawner objectToMakeUnused )
		{
			MakeUnused(objectToMakeUnused, true);
		}

		#region XML Docs
		/// <summary>
		/// Destroys the argument and either returns it to the pool if poolable or
		/// removes it from the managers
		/// </summary>
		#endregion
		public static void MakeUnused (PlayerSpawner objectToMakeUnused, bool callDestroy )
		{

			objectToMakeUnused.Destroy();
		}

        /// <summary>
        /// These explicit interface members let code that holds only an IEntityFactory create
        /// spawners through the static methods.
        /// </summary>
        object ToJam10.Performance.IEntityFactory.CreateNew()
        {
            return CreateNew();
        }
        object ToJam10.Performance.IEntityFactory.CreateNew(FlatRedBall.Graphics.Layer layer)
        {
            return CreateNew(layer);
        }

		#endregion

        /// <summary>
        /// A static field initializer runs before any static member is used, so Destroy can clear
        /// the pool even though it is declared last.
        /// </summary>
        private static PoolList<PlayerSpawner> mPool = new PoolList<PlayerSpawner>();
        /// <summary>
        /// Created on first access; the instance holds no state of its own, since all factory state
        /// is static.
        /// </summary>
        public static PlayerSpawnerFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new PlayerSpawnerFactory();
                }
                return mSelf;
            }
        }

        static PlayerSpawnerFactory mSelf;
    }
}
