/*
 * Turns a level size in cells into world-unit extents, owns the background and foreground tile
 * grids plus one manually updated background sprite, and converts positions between world units
 * and grid cells. The constructor registers the controller with the game screen and builds all
 * three visuals. ChangeBackground retextures and tiles the sprite from a key, and Destroy removes
 * the grids and the sprite.
 */
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Kill2Kill_Linedup.NonGameObjects
{
    public class GridController : Kill2Kill_Linedup.GameObjects.IGameObject
    {
        //Level properties
        private Screens.scrGame objScrGame;
        private int iGridWidth, iGridHeight; 
        private float fGridWithUnits, fGridHeightUnits; 

        //Groups of pure graphics
        public TileGrid objBackgroundTiles, objForegroundTiles; 
        private Sprite sprBackground;

        //Read-Only accessors
        public int iGridWidth_
        { 
            get { return iGridWidth; } 
        }
        public int iGridHeight_
        { 
            get { return iGridHeight; } 
        }
        public float fGridWithUnits_
        {
            get { return fGridWithUnits; }
        }
        public float fGridHeightUnits_
        {
            get { return fGridHeightUnits; }

        }

        public GridController(Screens.scrGame AObjScrGame, int iLevelWidth, int iLevelHeight)
        {
            //Initialize parameters
            objScrGame = AObjScrGame;
            objScrGame.ReportNewGameObject(this);
            iGridWidth = iLevelWidth;
            iGridHeight = iLevelHeight;
            // Each cell counts as 16 pixels, times the shared scaling factor, times 2; for
            // example, a 20-cell-wide level gives 640 times the scaling factor in units.
            fGridWithUnits = iGridWidth * 16 * Info.fGENERALSCALING * 2;
            fGridHeightUnits = iGridHeight * 16 * Info.fGENERALSCALING * 2;

            //Everything else
            objBackgroundTiles = new TileGrid(this, -0.009f);
            // The two grids sit just behind and just in front of z = 0, so the background tiles
            // draw under the foreground tiles.
            objForegroundTiles = new TileGrid(this, 0.009f);
            sprBackground = new Sprite();
            // As a manual sprite it is not refreshed every frame, which is why ChangeBackground
            // calls ManualUpdate after editing its vertices.
            SpriteManager.AddManualSprite(sprBackground);
            sprBackground.Z = -50;
        }

        public void Destroy()
        {
            objBackgroundTiles.Destroy();
            objForegroundTiles.Destroy();
            SpriteManager.RemoveSprite(sprBackground);
        }

        public void ChangeBackground(string strNewBackgroundKey)
        {
            //Find the corresponding texture
            Texture2D texNewBackground = null;
            // If no key matches, the texture stays null and the current background is left
            // unchanged.
            foreach (string x in Info.hshBackgrounds.Keys)
            {
                if (strNewBackgroundKey.Equals(x))
                {
                    texNewBackground = (Texture2D)Info.hshBackgrounds[x]; 
                }
            }

            //Modify the current texture
            if (texNewBackground != null)
            {
                sprBackground.Texture = texNewBackground;
                // Scale is a half-extent, so half the level's pixel size, converted to units at
                // the sprite's depth of -50, makes the sprite cover the whole level.
                sprBackground.ScaleX = ((iGridWidth*16) / SpriteManager.Camera.PixelsPerUnitAt(sprBackground.Z ))*0.5f;
                sprBackground.ScaleY = ((iGridHeight*16) / SpriteManager.Camera.PixelsPerUnitAt(sprBackground.Z ))*0.5f;
                sprBackground.TextureAddressMode = Microsoft.Xna.Framework.Graphics.TextureAddressMode.Wrap; 
                // With Wrap addressing, X coordinates from -1 to 2 repeat the texture three times
                // across. Y is multiplied by ScaleY/ScaleX to keep the tiles square; at a ratio of
                // 0.5, Y runs from -0.5 to 1.0.
                sprBackground.Vertices[0].TextureCoordinate.X = -1;
                sprBackground.Vertices[0].TextureCoordinate.Y = -1 * (sprBackground.ScaleY / sprBackground.ScaleX); 
                sprBackground.Vertices[1].TextureCoordinate.X = 2;
                sprBackground.Vertices[1].TextureCoordinate.Y = -1 * (sprBackground.ScaleY / sprBackground.ScaleX);
                sprBackground.Vertices[2].TextureCoordinate.X = 2;
                sprBackground.Vertices[2].TextureCoordinate.Y = 2 * (sprBackground.ScaleY / sprBackground.ScaleX);
                sprBackground.Vertices[3].TextureCoordinate.X = -1;
                sprBackground.Vertices[3].TextureCoordinate.Y = 2 * (sprBackground.ScaleY / sprBackground.ScaleX);
                SpriteManager.ManualUpdate(sprBackground);
            }
        }

        /// <summary>
        /// Sort of an inverse of GridToPixel
        /// </summary>
        public Vector2 PixelToGrid(float fX, float fY)
        {
            // Moves the origin from the level centre to its left edge, then converts the result to
            // a fraction of the width in cells and rounds it; fX = 0 gives iGridWidth/2.
            float fNGridX = (fX + (fGridWithUnits / 2)) / fGridWithUnits * iGridWidth;
            float fNGridY = (fY + (fGridHeightUnits / 2)) / fGridHeightUnits * iGridHeight;
            return new Vector2(
                (float)System.Math.Round(fNGridX),
                 (float)System.Math.Round(fNGridY));
        }

        public Vector2 GridToPixel(int iX, int iY)
        {
            Vector2 vectConverted = new Vector2();
            // Cell 0 lands on the level's left edge, and each further cell adds a fixed 0.8832
            // units.
            vectConverted.X = -(fGridWithUnits / 2) + (0.8832f * iX);
            vectConverted.Y = -(fGridHeightUnits / 2) + (0.8832f * iY);
            return vectConverted; 
        }

    }
}
