// Stand-in for the FlatRedBall engine (see README): one layer of a tile map, a batch of square
// quads (four vertices each: bottom-left, bottom-right, top-right, top-left), drawn by nothing.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.TileGraphics
{
    public class MapDrawableBatch : PositionedObject
    {
        public VertexPositionTexture[] Vertices { get; }

        /// <summary>The tile name of each quad, by ordered tile index.</summary>
        public List<string> TileNames { get; } = new List<string>();

        public int QuadCount => TileNames.Count;

        internal MapDrawableBatch(string name, List<(float left, float bottom, string tileName)> tiles, float tileSize)
        {
            Name = name;
            Vertices = new VertexPositionTexture[tiles.Count * 4];
            for (int i = 0; i < tiles.Count; i++)
            {
                var (left, bottom, tileName) = tiles[i];
                TileNames.Add(tileName);
                Vertices[i * 4] = new VertexPositionTexture(new Vector3(left, bottom, 0), new Vector2(0, 1));
                Vertices[i * 4 + 1] = new VertexPositionTexture(new Vector3(left + tileSize, bottom, 0), new Vector2(1, 1));
                Vertices[i * 4 + 2] = new VertexPositionTexture(new Vector3(left + tileSize, bottom + tileSize, 0), new Vector2(1, 0));
                Vertices[i * 4 + 3] = new VertexPositionTexture(new Vector3(left, bottom + tileSize, 0), new Vector2(0, 0));
            }
        }

        public void GetBottomLeftWorldCoordinateForOrderedTile(int orderedTileIndex, out float x, out float y)
        {
            var corner = Vertices[orderedTileIndex * 4].Position;
            x = corner.X + Position.X;
            y = corner.Y + Position.Y;
        }
    }
}
