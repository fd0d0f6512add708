/*
 * Shows a grid of selectable cells with a cursor sprite that the arrow keys move between cells.
 * Enter is reported through a selection event. The constructor builds a SpriteGrid and, when given
 * a template, fills cells with clones of it. It then snaps the cursor to the current row and
 * column, which start at zero.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using System.Xml.Serialization;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Collision;
using System.Runtime.CompilerServices;
using FlatRedBall.AI.Pathfinding;
using DraggoFury.Entities;
using DraggoFury.AI;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Content.AI.SteeringBehaviors;
using FlatRedBall.Audio;
using FlatRedBall.TileCollisions;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

internal sealed class LevelGrid
{
    public SpriteGrid Grid;
    Sprite cursor;
    int row;
    int column;
    private System.EventHandler selectionChosen;
    Sprite cellTemplate;
    List<Sprite> cellSprites = new List<Sprite>();
    public LevelGrid(List<Texture2D> nineGridTextures, Sprite selector, Sprite template)
    {
        // The selector is detached from any parent before being used as the cursor. It sits at Z
        // 10, above the cell sprites placed at Z 9.
        selector.Detach();
        cursor = selector;
        selector.Z = 10;
        cellTemplate = template;

        Grid = new SpriteGrid(nineGridTextures, 3, 3, 10);
        if (cellTemplate != null)
        {
            CreateCellSprites();
            // Clones cover rows from index 1 onward. Row 0 gets only the template itself, moved to
            // cell (0,0) and not added to cellSprites.
            PlaceSprite(Grid.GetSprite(0, 0).X, Grid.GetSprite(0, 0).Y, cellTemplate);
        }
        RefreshCursor();
    }

    public void AddSelectionListener(System.EventHandler handler)
    {
        selectionChosen += handler;
    }

    public void RemoveSelectionListener(System.EventHandler handler)
    {
        selectionChosen -= handler;
    }

    private void CreateCellSprites()
    {
        for (int x = 1; x < Grid.RowCount; x++)
        {
            for (int y = 0; y < Grid.ColumnCount; y++)
            {
                GridCell cell = Grid.GetSprite(x, y);
                Sprite spriteToAdd = cellTemplate.Clone();
                PlaceSprite(cell.X, cell.Y, spriteToAdd);
                cellSprites.Add(spriteToAdd);
                FlatRedBall.SpriteManager.AddSprite(spriteToAdd);
            }
        }
    }

    private static void PlaceSprite(float x, float y, Sprite spriteToAdd)
    {
        spriteToAdd.Detach();
        spriteToAdd.X = x;
        spriteToAdd.Y = y;
        spriteToAdd.Z = 9;
    }


    /// <summary>
    /// Down and Up change the row, Right and Left change the column, each clamped to the grid. The
    /// cursor is refreshed even when a move was clamped. Enter raises selectionChosen only if a
    /// listener is attached. Passing true re-snaps the cursor first.
    /// </summary>
    public void UpdateInput(bool autoTextureChange)
    {
        if (autoTextureChange)
        {
            RefreshCursor();
        }

        if (InputManager.Keyboard.KeyPushed(Keys.Down))
        {
            if (this.row + 1 < Grid.RowCount)
            {
                this.row++;
            }
            RefreshCursor();
        }
        if (InputManager.Keyboard.KeyPushed(Keys.Up))
        {
            if (this.row > 0)
            {
                this.row--;
            }
            RefreshCursor();

        }
        if (InputManager.Keyboard.KeyPushed(Keys.Right))
        {
            if (this.column + 1 < Grid.ColumnCount)
            {
                this.column++;
            }
            RefreshCursor();
        }
        if (InputManager.Keyboard.KeyPushed(Keys.Left))
        {
            if (this.column > 0)
            {
                this.column--;
            }
            RefreshCursor();
        }
        if (InputManager.Keyboard.KeyPushed(Keys.Enter) && selectionChosen != null)
        {
            selectionChosen(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Removes only the clones from SpriteManager; the template and the cursor are not removed
    /// here.
    /// </summary>
    public void DestroyCells()
    {
        Grid.DestroyAll();

        cellSprites.ForEach(SpriteManager.RemoveSprite);
    }

    public void RefreshCursor()
    {
        this.MoveCursorTo(row, column);
    }
    /// <summary>
    /// Indices at or past the row or column count are ignored, leaving the cursor and the selection
    /// unchanged.
    /// </summary>
    public void MoveCursorTo(int x, int y)
    {
        if (x >= Grid.RowCount || y >= Grid.ColumnCount)
        {
            return;
        }
        this.row = x;
        this.column = y;
        this.cursor.X = Grid.GetSprite(x, y).X;
        this.cursor.Y = Grid.GetSprite(x, y).Y;
    }

    /// <summary>
    /// Reads from the grid's own sprite at the selected cell, not from any template clone placed
    /// over it.
    /// </summary>
    public string GetSelectedTextureName()
    {
        Sprite sprite = Grid.GetSprite(row, column).GetVisual();
        return sprite.Texture.Name;
    }
}
