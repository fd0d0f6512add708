// Stand-in for the FlatRedBall engine (see README): the tile-map layers the sprite manager holds for
// drawing (the stand-in draws nothing; the list only records which layers are shown).
using System.Collections.Generic;
using FlatRedBall.TileGraphics;

namespace FlatRedBall
{
    public static partial class SpriteManager
    {
        public static List<MapDrawableBatch> DrawableBatches { get; } = new List<MapDrawableBatch>();

        public static void AddDrawableBatch(MapDrawableBatch batch)
        {
            if (!DrawableBatches.Contains(batch)) DrawableBatches.Add(batch);
        }

        public static void RemoveDrawableBatch(MapDrawableBatch batch) => DrawableBatches.Remove(batch);
    }
}
