/*
 * One row of a sprite layout CSV, filled field by field by CsvDeserializeList in SceneObject. The
 * eight corner floats are used only when CustomPolygon is true.
 */
using System;
using FlatRedBall.IO;
using FlatRedBall.IO.Csv;

namespace FRBCytelor.DataTypes
{
    public class SpriteLocation
    {
        public float X;
        public float Y;
        public bool Flip;
        public string Image;
        public int Layer = 0;
        
        public bool CustomPolygon = false;
        public float x1 = 0;
        public float y1 = 0;
        public float x2 = 0;
        public float y2 = 0;
        public float x3 = 0;
        public float y3 = 0;
        public float x4 = 0;
        public float y4 = 0;

        public float Limit = 0;
        public float Rect = 0;
        public string Text = string.Empty;
        public string Type = string.Empty;
    }
}
