/*
 * Player creation works like EntityFactory, with a pool added. Initialize stores the content
 * manager name and the screen list, and CreateNew needs both. CreateNew first asks the pool for a
 * free player and builds a new one only when every pooled player is in use. MakeUnused returns a
 * player to the pool so that a later CreateNew can hand it out again. Destroy clears the stored
 * state and empties the pool, so CreateNew throws again until the next Initialize call.
 */
using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using SuperGrumpOff.Entities;
using SuperGrumpOff.Performance;

namespace SuperGrumpOff.Factories
{
    /// <summary>
    /// Creates players into the managers and into the screen's list, reusing a pooled player that was
    /// made unused before building a new one.
    /// </summary>
    public class PlayerFactory
    {
        private static string mContentManagerName;
        private static PositionedObjectList<Player> mScreenListReference;
        /// <summary>
        /// Every player this factory builds stays in this pool until Destroy clears it.
        /// </summary>
        private static PoolList<Player> mPool = new PoolList<Player>();

        public static Player CreateNew()
        {
            return CreateNew(null);
        }

        public static Player CreateNew(Layer layer)
        {
            // An empty name means Initialize has not run, or Destroy ran after it.
            if (string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            // GetNextAvailable already marks a returned player Used, so only a newly built player
            // needs marking.
            Player toReturn = mPool.GetNextAvailable();
            if (toReturn == null)
            {
                toReturn = new Player(mContentManagerName, false);
                // AddToPool sets Used to false, so the next line marks the player as taken;
                // otherwise a second CreateNew could hand out the same player.
                mPool.AddToPool(toReturn);
                toReturn.Used = true;
            }
            // A reused player is added to the managers again on each CreateNew, because it was
            // taken out of them when it was last destroyed.
            toReturn.AddToManagers(layer);
            if (mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            return toReturn;
        }

        public static void Initialize(PositionedObjectList<Player> listFromScreen, string contentManager)
        {
            mContentManagerName = contentManager;
            mScreenListReference = listFromScreen;
        }

        public static void Destroy()
        {
            mContentManagerName = null;
            mScreenListReference = null;
            // Dropping the pooled players means the next screen builds fresh ones rather than
            // reusing players from this one.
            mPool.Clear();
        }

        /// <summary>Player.Destroy calls this with callDestroy false: the player is only handed back.</summary>
        public static void MakeUnused(Player objectToMakeUnused, bool callDestroy)
        {
            mPool.MakeUnused(objectToMakeUnused);
            if (callDestroy)
            {
                objectToMakeUnused.Destroy();
            }
        }
    }
}
