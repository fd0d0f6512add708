// Stand-in for the FlatRedBall engine (see README): a sprite's scale can be copied by a rectangle.
namespace FlatRedBall
{
    public partial class Sprite : Math.Geometry.IScalable { }
}
