using FlatRedBall;
using SuperGrumpOff.Factories;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// A spawn point for unlit bombs: while active it drops one every SpawnIntervalSeconds, unless its
    /// last bomb still lies there unlit.
    /// </summary>
    public class BombSpawner : EntityBase
    {
        public static float SpawnIntervalSeconds = 5;

        private Bomb mSpawnedBomb;
        private double mLastSpawnTime = double.NegativeInfinity;

        public BombSpawner(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public bool IsActive { get; set; } = true;

        public override void Activity()
        {
            bool lastBombWaiting = mSpawnedBomb != null && mSpawnedBomb.CurrentFuseState == Bomb.Fuse.Unlit
                && BombFactory.ScreenListReference.Contains(mSpawnedBomb);
            if (IsActive && !lastBombWaiting && TimeManager.CurrentTime - mLastSpawnTime >= SpawnIntervalSeconds)
            {
                mSpawnedBomb = BombFactory.CreateNew();
                mSpawnedBomb.Position = Position;
                mLastSpawnTime = TimeManager.CurrentTime;
            }
        }
    }
}
