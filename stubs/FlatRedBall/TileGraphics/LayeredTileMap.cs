// Stand-in for the FlatRedBall engine (see README): a tile map of named layers. The stand-in reads a
// plain text file in place of the binary reduced map (.tilb):
//   tilesize 16            side of a square tile in world units
//   tile # Brick           a character and the tile name it stands for
//   layer Ground           starts a layer; the rows below it are its tiles, top row first,
//   ##....##               one character a tile; '.' or any character not declared is no tile
// The top-left corner of every layer is at world (0, 0); rows go down (-Y), columns right (+X).
// Lines starting with // are comments.
using System;
using System.Collections.Generic;
using System.IO;

namespace FlatRedBall.TileGraphics
{
    public class LayeredTileMap : PositionedObject
    {
        public List<MapDrawableBatch> MapLayers { get; } = new List<MapDrawableBatch>();

        /// <summary>Reads the map (see the top of this file); a missing file gives a map with no layers.</summary>
        public static LayeredTileMap FromReducedTileMapInfo(string fileName, string contentManagerName)
        {
            var map = new LayeredTileMap { ContentManagerName = contentManagerName, Name = fileName };
            string file = Content.ContentLoader.ResolvePath(fileName);
            if (file == null) return map;
            float tileSize = 16;
            var names = new Dictionary<char, string>();
            string layerName = null;
            var tiles = new List<(float, float, string)>();
            int row = 0;
            void EndLayer()
            {
                if (layerName != null) map.MapLayers.Add(new MapDrawableBatch(layerName, tiles, tileSize));
                tiles = new List<(float, float, string)>();
                row = 0;
            }
            foreach (var line in File.ReadAllLines(file))
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("//")) continue;
                if (words[0] == "tilesize" && words.Length > 1) tileSize = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
                else if (words[0] == "tile" && words.Length > 2) names[words[1][0]] = words[2];
                else if (words[0] == "layer" && words.Length > 1) { EndLayer(); layerName = line.Trim().Substring(6).Trim(); }
                else
                {
                    string rowText = line.Trim();
                    for (int column = 0; column < rowText.Length; column++)
                        if (names.TryGetValue(rowText[column], out var tileName))
                            tiles.Add((column * tileSize, -(row + 1) * tileSize, tileName));
                    row++;
                }
            }
            EndLayer();
            return map;
        }

        public void AddToManagers()
        {
            foreach (var layer in MapLayers) SpriteManager.AddDrawableBatch(layer);
        }

        public void Destroy()
        {
            foreach (var layer in MapLayers) SpriteManager.RemoveDrawableBatch(layer);
        }
    }
}
