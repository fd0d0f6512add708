using System.Collections.Generic;
using System.Linq;
using FlatRedBall.TileCollisions;
using FlatRedBall.TileGraphics;
using SuperGrumpOff.DataTypes;

namespace SuperGrumpOff
{
    public static class TileShapeCollectionExtensions
    {
        /// <summary>
        /// Adds a solid tile for every tile of the map whose name is a levelinfo.csv row with
        /// HasCollision; the grid is the size of the map's tiles.
        /// </summary>
        public static void AddCollisionFrom(this TileShapeCollection tileShapeCollection, LayeredTileMap layeredTileMap, List<TileMapInfo> tileMapInfos)
        {
            var solidNames = new HashSet<string>(tileMapInfos.Where(info => info.HasCollision).Select(info => info.Name));
            foreach (var layer in layeredTileMap.MapLayers)
            {
                for (int i = 0; i < layer.QuadCount; i++)
                {
                    if (solidNames.Contains(layer.TileNames[i]))
                    {
                        float dimension = layer.Vertices[i * 4 + 1].Position.X - layer.Vertices[i * 4].Position.X;
                        float worldX, worldY;
                        layer.GetBottomLeftWorldCoordinateForOrderedTile(i, out worldX, out worldY);
                        tileShapeCollection.GridSize = dimension;
                        tileShapeCollection.AddCollisionAtWorld(worldX + dimension / 2f, worldY + dimension / 2f);
                    }
                }
            }
        }
    }
}
