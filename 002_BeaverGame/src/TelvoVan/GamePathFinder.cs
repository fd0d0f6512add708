using Microsoft.Xna.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TelvoVan
{
    public interface IPathFinder
    {
        List<Vector2> FindPath(Vector2 start, Vector2 destination);
        void AddMapBlockade(Vector2 pos);
        void ClearMapBlockades();
    }
    /// <summary>
    /// Maps a world rectangle onto a grid of one cell per world unit, so a 100 by 50 area gives
    /// 5000 cells.
    /// </summary>
    public class GamePathFinder : IPathFinder
    {
        PathFinder finder;

        float left;
        float right;
        float bottom;
        float top;
        int width;
        int height;
        List<Vector2> blockades;

        public GamePathFinder(float left, float right, float bottom, float top)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;

            this.width = (int)Math.Abs(left - right);
            this.height = (int)Math.Abs(top - bottom);
            this.blockades = new List<Vector2>();

            
            BitArray start = new BitArray(width * height, false);
            finder = new PathFinder(start, width, height);
        }


        //Return a list of directions to follow from current position to destination.
        //Null if no valid path found.
        public List<Vector2> FindPath(Vector2 start, Vector2 destination)
        {
            // The blocked map is rebuilt on every call from the stored blockade cells.
            BitArray map = new BitArray(width * height);
            foreach( Vector2 block in blockades)
            {
                // Row-major, as PathFinder.ComputeIndex reads it.
                map.Set( width * (int)block.Y + (int)block.X, true );
            }
            
            finder.Load(map);

            // Positions are truncated to whole cells; the world edge at right or bottom, one past the
            // last cell, is kept on the grid. The goal itself is never blocked: a beaver heads for
            // the spraying section it repairs and stops short of it.
            Vector2 goal = new Vector2(Math.Min((int)convertGrid(destination).X, width - 1), Math.Min((int)convertGrid(destination).Y, height - 1));
            map.Set(width * (int)goal.Y + (int)goal.X, false);
            Stack<Vector2> path = finder.FindPath(new Vector2((int)convertGrid(start).X, (int)convertGrid(start).Y), goal);
            // Returns null when the finder reports no path.
            if (path == null)
                return null;
            List<Vector2> moves = finder.SmoothPath(path);





            List<Vector2> final = new List<Vector2>();
            foreach(Vector2 move in moves)
            {
                final.Add(convertMap(move));
            }

            return final;
        }

        public void AddMapBlockade(Vector2 pos)
        {
            // Stored already converted to grid coordinates, with fractions kept until the map is
            // built.
            blockades.Add(convertGrid(pos));
        }

        public void ClearMapBlockades()
        {
            blockades.Clear();
        }
        
        //convert a map position to grid
        private Vector2 convertGrid(Vector2 pos)
        {
            float x = ((pos.X - left) / (right - left)) * width;
            // The Y axis runs from top toward bottom, so it still works when bottom is less than
            // top.
            float y = ((pos.Y - top) / (bottom - top)) * height;

            return new Vector2(x, y);
        }

        //convert grid position to map
        private Vector2 convertMap(Vector2 pos)
        {
            // Grid cell corners map back to world positions, so cell 0 lands exactly on left.
            float x = ((pos.X / width) * (right - left)) + left;

            float y = ((pos.Y / height) * (bottom - top)) + top;

            return new Vector2(x, y);
        }
    }
}
