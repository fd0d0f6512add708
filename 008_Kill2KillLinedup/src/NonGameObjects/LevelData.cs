/*
 * Holds a level in a form XmlSerializer can read and write: its size, its name, a background key,
 * and arrays of walls, tiles and named objects, each a struct of public fields.
 */
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Kill2Kill_Linedup.NonGameObjects
{
    /// <summary>
    /// With IsNullable set, a null LevelData is written as an element marked xsi:nil rather than
    /// being left out.
    /// </summary>
    [XmlRoot("LevelData", IsNullable = true)]
    public class LevelData
    {
        #region Structs

        public struct struWall
        {
            public int iX;
            public int iY;
            public int iType;
        }

        public struct struTile
        {
            public int iX;
            public int iY;
            public int iTileX;
            public int iTileY;
            public float fRotation;
            public int iLayer;
        }

        public struct struLevelObject
        {
            public float fX;
            public float fY;
            public string strName;
        }

        #endregion

        #region Variables

        public int iLevelWidth;
        public int iLevelHeight;
        public string strLevelName;
        public string strBackgroundKey; // A key that references to a in-game texture (Info.objContent.dictProperties)

        public struWall[] arrWalls;
        public struTile[] arrTiles;
        public struLevelObject[] arrLevelObjects;

        #endregion
    }
}
