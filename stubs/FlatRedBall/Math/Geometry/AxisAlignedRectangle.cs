// Stand-in for the FlatRedBall engine (see README): a rectangle that ignores rotation; ScaleX and
// ScaleY are its half-width and half-height around Position.
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class AxisAlignedRectangle : ShapeBase, IScalable
    {
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;

        public AxisAlignedRectangle() { }
        public AxisAlignedRectangle(float scaleX, float scaleY) { ScaleX = scaleX; ScaleY = scaleY; }

        public float Width { get => ScaleX * 2; set => ScaleX = value / 2; }
        public float Height { get => ScaleY * 2; set => ScaleY = value / 2; }
        public float Left => Position.X - ScaleX;
        public float Right => Position.X + ScaleX;
        public float Top => Position.Y + ScaleY;
        public float Bottom => Position.Y - ScaleY;

        public void SetScale(IScalable scalable)
        {
            ScaleX = scalable.ScaleX;
            ScaleY = scalable.ScaleY;
        }

        internal override Vector2[] Outline() => new[]
        {
            new Vector2(Left, Top), new Vector2(Right, Top), new Vector2(Right, Bottom), new Vector2(Left, Bottom)
        };
    }
}
