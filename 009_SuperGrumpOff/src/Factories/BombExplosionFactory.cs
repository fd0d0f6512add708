using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>Creates BombExplosion entities into the managers and into the screen's list.</summary>
    public class BombExplosionFactory
    {
        private static string mContentManagerName;

        public static PositionedObjectList<BombExplosion> ScreenListReference { get; set; }

        public static BombExplosion CreateNew()
        {
            return CreateNew(null);
        }

        public static BombExplosion CreateNew(Layer layer)
        {
            if (string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            var toReturn = new BombExplosion(mContentManagerName, false);
            toReturn.AddToManagers(layer);
            if (ScreenListReference != null)
            {
                ScreenListReference.Add(toReturn);
            }
            return toReturn;
        }

        public static void Initialize(PositionedObjectList<BombExplosion> listFromScreen, string contentManager)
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
