// Stand-in for the FlatRedBall engine (see README): what a screen asks of the back stack when it is left.
namespace FlatRedBall.Utilities
{
    public enum BackStackBehavior { Move, GoToNextScreen, Ignore, ReplaceTopWithNewEntry }
}
