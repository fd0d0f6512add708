// Stand-in for the FlatRedBall engine (see README): a coordinate axis.
namespace FlatRedBall.Math
{
    public enum Axis { X }
}
