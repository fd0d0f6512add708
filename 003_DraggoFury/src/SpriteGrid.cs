/*
 * Builds a grid of GridCell tiles with rowCount rows and columnCount columns. The textures come
 * from a flat list read row by row, and the grid is laid out around the origin with fixed spacing.
 * Every cell is sized from the first texture. The static PixelScale must be set before
 * construction because it scales both the cell PixelSize and the layout width.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Math;

using Microsoft.Xna.Framework.Graphics;

internal sealed class SpriteGrid
{
    public List<SpriteRow> Rows;

    private List<Texture2D> _textures;

    public int ColumnCount;

    public int RowCount;

    private int _spacing = 10;

    public static float PixelScale = 1f;

    public SpriteGrid(List<Texture2D> textures, int columnCount, int rowCount, int offsetY = 0)
    {
        ColumnCount = columnCount;
        RowCount = rowCount;
        _textures = textures;

        Rows = new List<SpriteRow>(rowCount);

        for (var index = 0; index < rowCount; index++)
        {

            var textList = new List<Texture2D>(columnCount);

            for (var i = 0; i < columnCount; i++)
            {
                // Row-major indexing: with 3 columns, row 1 column 2 takes textures[5], so the
                // list needs at least columnCount*rowCount entries.
                textList.Add(textures[columnCount*index + i]);
            }

            Rows.Add(new SpriteRow(textList));
            
        }

        PositionSprites(textures, columnCount, rowCount, offsetY);
    }

    private void PositionSprites(List<Texture2D> textures, int columnCount, int rowCount, int offsetY)
    {
        float width = textures[0].Width/PixelScale;
        float height = textures[0].Height/PixelScale;

        // With width 20, 3 columns and spacing 10, the int part 10*3/2 is 15, and startX is
        // (-60-15)/2+10 = -27.5. The columns then land at -27.5, 2.5 and 32.5.
        float startX = (-width*columnCount - _spacing*columnCount/2)/2f;
        startX += width/2f;

        float startY = height*rowCount/2f;
        // offsetY raises the whole grid. With height 20, two rows and offsetY 0, the rows sit at Y
        // 10 and -20.
        startY -= height/2f - offsetY;

        for (var row = 0; row < rowCount; row++)
        {
            for (var column = 0; column < columnCount; column++)
            {
                Rows[row].RowSprites[column].X = startX + column*width + column*_spacing;
                Rows[row].RowSprites[column].Y = startY - row*height - row*_spacing;
            }
        }
    }

    public GridCell GetSprite(int row, int column)
    {
        return Rows[row].RowSprites[column];
    }

    public void DestroyAll()
    {
        foreach (var row in Rows)
        {
            row.RowSprites.ForEach(cell => cell.Destroy());
        }
    }
}


internal sealed class SpriteRow
{
    public List<GridCell> RowSprites;

    public SpriteRow(List<Texture2D> textures)
    {
        var count = textures.Count;

        RowSprites = new List<GridCell>(count);


        for (var i = 0; i < count; i++)

        {
            var tile = new GridCell("TileRuntime");
            tile.GetVisual().PixelSize = 0.5f/SpriteGrid.PixelScale;
            tile.GetVisual().Texture = textures[i];

            RowSprites.Add(tile);
        }
    }

    public void Refresh()
    {
        foreach (var t  in RowSprites)
        {
        }
    }
}
