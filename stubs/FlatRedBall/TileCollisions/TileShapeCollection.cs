// Stand-in for the FlatRedBall engine (see README): solid tiles on a grid, one rectangle per tile.
// Solid collision pushes a rectangle out through tile sides that have no neighbouring tile, so a
// rectangle slides along a row of tiles without catching on the seams between them.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

namespace FlatRedBall.TileCollisions
{
    public class TileShapeCollection
    {
        bool mVisible = true;
        Axis mSortAxis = Axis.X;

        public PositionedObjectList<AxisAlignedRectangle> Rectangles { get; } = new PositionedObjectList<AxisAlignedRectangle>();
        public float GridSize { get; set; } = 16;

        /// <summary>The rectangles are kept sorted along this axis.</summary>
        public Axis SortAxis
        {
            get => mSortAxis;
            set { mSortAxis = value; Rectangles.Sort((a, b) => a.X.CompareTo(b.X)); }
        }

        public bool Visible
        {
            get => mVisible;
            set { mVisible = value; foreach (var rectangle in Rectangles) rectangle.Visible = value; }
        }

        /// <summary>Adds a tile filling the grid cell that holds the world point (once per cell).</summary>
        public void AddCollisionAtWorld(float x, float y)
        {
            float left = (float)System.Math.Floor(x / GridSize) * GridSize, bottom = (float)System.Math.Floor(y / GridSize) * GridSize;
            float centerX = left + GridSize / 2, centerY = bottom + GridSize / 2;
            if (TileAt(centerX, centerY) != null) return;
            var tile = new AxisAlignedRectangle(GridSize / 2, GridSize / 2) { X = centerX, Y = centerY };
            tile.Visible = mVisible;
            Rectangles.Add(tile);
        }

        AxisAlignedRectangle TileAt(float x, float y)
        {
            foreach (var tile in Rectangles)
                if (System.Math.Abs(tile.X - x) < GridSize / 4 && System.Math.Abs(tile.Y - y) < GridSize / 4) return tile;
            return null;
        }

        public bool CollideAgainst(AxisAlignedRectangle rectangle)
        {
            foreach (var tile in Rectangles) if (rectangle.CollideAgainst(tile)) return true;
            return false;
        }

        /// <summary>Moves the rectangle (through its top parent) out of every tile it overlaps and stops
        /// its velocity into the tile; LastMoveCollisionReposition holds the whole move.</summary>
        public bool CollideAgainstSolid(AxisAlignedRectangle rectangle)
        {
            rectangle.ForceUpdateDependencies();
            rectangle.LastMoveCollisionReposition = Vector2.Zero;
            bool collided = false;
            foreach (var tile in Rectangles)
            {
                float right = tile.Right - rectangle.Left, left = rectangle.Right - tile.Left;
                float up = tile.Top - rectangle.Bottom, down = rectangle.Top - tile.Bottom;
                if (right <= 0 || left <= 0 || up <= 0 || down <= 0) continue;
                var push = Vector2.Zero;
                float best = float.MaxValue;
                void Consider(float amount, Vector2 direction)
                {
                    if (amount < best && TileAt(tile.X + direction.X * tile.Width, tile.Y + direction.Y * tile.Height) == null)
                    { best = amount; push = direction * amount; }
                }
                Consider(right, Vector2.UnitX);
                Consider(left, -Vector2.UnitX);
                Consider(up, Vector2.UnitY);
                Consider(down, -Vector2.UnitY);
                if (push == Vector2.Zero) continue;
                collided = true;
                ShapeBase.Shift(rectangle, push);
                var owner = ShapeBase.TopParent(rectangle);
                if (push.X != 0 && owner.Velocity.X * push.X < 0) owner.Velocity.X = 0;
                if (push.Y != 0 && owner.Velocity.Y * push.Y < 0) owner.Velocity.Y = 0;
            }
            return collided;
        }
    }
}
