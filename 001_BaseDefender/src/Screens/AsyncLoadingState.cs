/*
 * Stages of asynchronous loading: not started, loading screen, done.
 */
namespace Base_Defender.Screens
{
	public enum AsyncLoadingState
	{
		NotStarted,
		LoadingScreen,
		Done
	}
}
