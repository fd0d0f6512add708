using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>Creates BombSpawner entities into the managers and into the screen's list.</summary>
    public class BombSpawnerFactory : IEntityFactory
    {
        private static string mContentManagerName;

        public static PositionedObjectList<BombSpawner> ScreenListReference { get; set; }

        public static BombSpawner CreateNew()
        {
            return CreateNew(null);
        }

        public static BombSpawner CreateNew(Layer layer)
        {
            if (string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            var toReturn = new BombSpawner(mContentManagerName, false);
            toReturn.AddToManagers(layer);
            if (ScreenListReference != null)
            {
                ScreenListReference.Add(toReturn);
            }
            return toReturn;
        }

        public static void Initialize(PositionedObjectList<BombSpawner> listFromScreen, string contentManager)
        {
            mContentManagerName = contentManager;
            ScreenListReference = listFromScreen;
        }

        public static void Destroy()
        {
            mContentManagerName = null;
            ScreenListReference = null;
        }

        object IEntityFactory.CreateNew()
        {
            return CreateNew();
        }

        object IEntityFactory.CreateNew(Layer layer)
        {
            return CreateNew(layer);
        }
    }
}
