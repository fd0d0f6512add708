using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>
    /// What BombFactory, BombExplosionFactory and BombSpawnerFactory share: CreateNew builds a T with the
    /// screen's content manager and adds it to the managers and to the screen's list.
    /// </summary>
    public class EntityFactory<T> where T : EntityBase
    {
        private static string mContentManagerName;

        public static PositionedObjectList<T> ScreenListReference { get; set; }

        public static T CreateNew()
        {
            return CreateNew(null);
        }

        public static T CreateNew(Layer layer)
        {
            if (string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            var toReturn = (T)Activator.CreateInstance(typeof(T), mContentManagerName, false);
            toReturn.AddToManagers(layer);
            if (ScreenListReference != null)
            {
                ScreenListReference.Add(toReturn);
            }
            return toReturn;
        }

        public static void Initialize(PositionedObjectList<T> listFromScreen, string contentManager)
        {
            mContentManagerName = contentManager;
            ScreenListReference = listFromScreen;
        }

        public static void Destroy()
        {
            mContentManagerName = null;
            ScreenListReference = null;
        }
    }
}
