// Stand-in for the FlatRedBall engine (see README): objects with a half-width and half-height
// (sprites, rectangles), whose scale a rectangle can copy.
namespace FlatRedBall.Math.Geometry
{
    public interface IScalable
    {
        float ScaleX { get; set; }
        float ScaleY { get; set; }
    }
}
