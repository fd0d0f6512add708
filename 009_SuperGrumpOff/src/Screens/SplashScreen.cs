/*
 * Shows the splash until its pause-adjusted time reaches SecondsToShow, then moves to the level
 * select. The IsActivityFinished check keeps the move from being requested on later frames.
 */
using FlatRedBall.Screens;

namespace SuperGrumpOff.Screens
{
    /// <summary>The first screen: shown for SecondsToShow, then the level select.</summary>
    public class SplashScreen : Screen
    {
        private const double SecondsToShow = 2;

        public SplashScreen()
            : base("Global")
        {
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished && PauseAdjustedSecondsSince(0) >= SecondsToShow)
            {
                MoveToScreen(typeof(LevelSelectScreen));
            }
        }
    }
}
