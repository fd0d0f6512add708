// Stand-in for the StateInterpolationPlugin library (see README): a game aliases this type in a using
// line but calls nothing in it.
namespace FlatRedBall.Utilities.StateInterpolationPlugin
{
    public class VariableDictionary<T> { }
}
