/*
 * Its default value, zero, is NotStarted, the first listed state.
 */
namespace BeaverGame.Screens
{
    public enum AsyncLoadingState { NotStarted, LoadingScreen, Done };
}
