using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.Factories
{
    /// <summary>Creates Bomb entities, falling by Bomb.Gravity, into the managers and into the screen's list.</summary>
    public class BombFactory
    {
        private static string mContentManagerName;

        public static PositionedObjectList<Bomb> ScreenListReference { get; set; }

        public static Bomb CreateNew()
        {
            return CreateNew(null);
        }

        public static Bomb CreateNew(Layer layer)
        {
            if (string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            var toReturn = new Bomb(mContentManagerName, false);
            toReturn.AddToManagers(layer);
            toReturn.YAcceleration = -Bomb.Gravity;
            if (ScreenListReference != null)
            {
                ScreenListReference.Add(toReturn);
            }
            return toReturn;
        }

        public static void Initialize(PositionedObjectList<Bomb> listFromScreen, string contentManager)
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
