using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Math;

namespace Kill2Kill_Linedup.NonGameObjects
{
    /// <summary>
    /// Holds at most one tile sprite per grid cell, with array bounds equal to the grid size.
    /// </summary>
    public class TileGrid
    {
        #region Members and properties

		private GridController objGridController;
        private float fGridZ; // The z-position of the grid of tiles

        // Grid of sprite references
        private Sprite[,] arrTileGrid;

        // Defaults
        private Texture2D texDefault = Info.objContent.texTileSet;
        public Texture2D texDefault_
        {
            get { return texDefault; }
        }

        #endregion

        public TileGrid(GridController AObjGridController, float fZ)
        {
            objGridController = AObjGridController;
            this.fGridZ = fZ;

            arrTileGrid = new Sprite[objGridController.iGridWidth_, objGridController.iGridHeight_];
        }

        /// <summary>
        /// Destroys the tile grid by removing every tile.
        /// </summary>
        public void Destroy()
        {
            for (int x = 0; x < objGridController.iGridWidth_; x++)
            {
                for (int y = 0; y < objGridController.iGridHeight_; y++)
                {
                    DeleteTile(x, y);
                }
            }
        }

        /// <summary>
        /// Sets the tile at the specified position to the specified texture using the default texture.
        /// </summary>
        /// <param name="iGridX">The grid x coordinate where the tile will be drawn.</param>
        /// <param name="iGridY">The grid y coordinate where the tile will be drawn.</param>
        /// <param name="iTileX">The tile x position (in a tile grid).</param>
        /// <param name="iTileY">The tile y position (in a tile grid).</param>
        /// <param name="fRotation">Tile rotation (in rad).</param>
        public void SetTile(int iGridX, int iGridY, int iTileX, int iTileY, float fRotation)
        {
            SetTile(iGridX, iGridY, iTileX, iTileY, fRotation, texDefault);
        }

        /// <summary>
        /// Sets the tile at the right position to the desired texture.
        /// </summary>
        /// <param name="iGridX">The grid x coordinate where the tile will be drawn.</param>
        /// <param name="iGridY">The grid y coordinate where the tile will be drawn.</param>
        /// <param name="iTileX">The tile x position (in a tile grid).</param>
        /// <param name="iTileY">The tile y position (in a tile grid).</param>
        /// <param name="fRotation">Tile rotation (in rad).</param>
        /// <param name="texTexture">The texture to get the tile from.</param>
        public void SetTile(int iGridX, int iGridY, int iTileX, int iTileY, float fRotation, Texture2D texTexture)
        {
            // Pulls each edge inward so neighbouring tiles of the set do not bleed in through
            // filtering.
            float fTilePadding = 0.00001f; // I had to use a little space to prevent "wrong neighbour" tiles which remained visible when larger scales were used
            // Any tile already in the cell is removed first, so a cell never holds two sprites.
            DeleteTile(iGridX, iGridY);

            // Calculate zoom facor so the tile will have the desired size
            /* Wanted condition:
             * fTilePixelBefore * fScale = fTilePixelAfter
             * float fScale = fTilePixelAfter / fTilePixelBefore
             * 
             * Tile size before scale: 16x16 pixel
             * Desired tile size after scale: ~23x23 pixel (0.4416f)
             */
            float fScale = 0.4416f;

            // Half the size of a tile in texture coordinates
            float fHalfTileTexX = (16.0f / texTexture.Width) / 2;
            // Tiles are 16 pixels square; on a 256 pixel texture half a tile is 0.03125.
            float fHalfTileTexY = (16.0f / texTexture.Height) / 2;

            // Get and set tile's pixel position
            Vector2 vecTile = objGridController.GridToPixel(iGridX, iGridY);

            // Generate sprite
            Sprite objSprite = new Sprite();
            // Basic settings
            objSprite.Texture = texTexture;
            objSprite.Position = new Vector3(vecTile.X, vecTile.Y, fGridZ);
            objSprite.ScaleX = fScale;
            objSprite.ScaleY = fScale;
            // Tile properties
            objSprite.LeftTextureCoordinate = iTileX * fHalfTileTexX * 2.0f + fTilePadding;
            objSprite.RightTextureCoordinate = (iTileX + 1) * fHalfTileTexX * 2.0f - fTilePadding;
            objSprite.TopTextureCoordinate = iTileY * fHalfTileTexY * 2.0f + fTilePadding;
            objSprite.BottomTextureCoordinate = (iTileY + 1) * fHalfTileTexY * 2.0f - fTilePadding;
            // fRotation is in multiples of pi, so 0.5 is a quarter turn.
            objSprite.RotationZ = (float)(fRotation * Math.PI);

            // Add and save sprite
            SpriteManager.AddManualSprite(objSprite);
            // Grid coordinates are not checked; outside the grid the array index throws.
            arrTileGrid[iGridX, iGridY] = objSprite;
        }

        /// <summary>
        /// Deletes the specified tile and resets its resources (does nothing if no tile is present)
        /// </summary>
        /// <param name="iGridX">The x-coordinate of the tile to delete.</param>
        /// <param name="iGridY">The y-coordinate of the tile to delete.</param>
        public void DeleteTile(int iGridX, int iGridY)
        {
            // Empty cells are skipped, so Destroy can visit every cell.
            if (arrTileGrid[iGridX, iGridY] != null)
            {
                SpriteManager.RemoveSprite(arrTileGrid[iGridX, iGridY]);
                arrTileGrid[iGridX, iGridY] = null;
            }
        }

        /// <summary>
        /// Gets the sprite (tile) at the specified position.
        /// </summary>
        /// <param name="iGridX">The x-coordinate of the tile to get.</param>
        /// <param name="iGridY">The y-coordinate of the tile to get.</param>
        /// <returns>Sprite with desired coordinates.</returns>
        public Sprite GetSpriteAt(int iGridX, int iGridY)
        {
            return arrTileGrid[iGridX, iGridY];
        }

        /// <summary>
        /// Sets the default tile, which is used when tile textures are not specified.
        /// </summary>
        /// <param name="texToSet">The new default texture</param>
        public void setDefaultTexture(Texture2D texToSet)
        {
            // Null is ignored, so the default texture is never null.
            if (texToSet != null)
            {
                texDefault = texToSet;
            }
        }

    }
}
