// Stand-in for the FlatRedBall engine (see README): game time, advanced once a frame from MonoGame's GameTime.
using System;
using Microsoft.Xna.Framework;

namespace FlatRedBall
{
    public static class TimeManager
    {
        public static double CurrentTime { get; private set; }
        public static float SecondDifference { get; private set; }
        public static float LastSecondDifference { get; private set; }
        public static double SecondDifferenceSquaredDividedByTwo => SecondDifference * SecondDifference / 2.0;
        public static float TimeFactor { get; set; } = 1;
        public static double CurrentSystemTime { get; private set; }
        /// <summary>Seconds the engine has spent paused, so screens can leave paused time out.</summary>
        internal static double TotalPausedTime { get; private set; }
        static double mPauseStarted = -1;

        public static double SecondsSince(double absoluteTime) => CurrentTime - absoluteTime;

        internal static void Update(GameTime gameTime)
        {
            LastSecondDifference = SecondDifference;
            SecondDifference = (float)gameTime.ElapsedGameTime.TotalSeconds * TimeFactor;
            CurrentTime += SecondDifference;
            CurrentSystemTime = gameTime.TotalGameTime.TotalSeconds;
        }

        internal static void OnPause() => mPauseStarted = CurrentTime;
        internal static void OnUnpause()
        {
            if (mPauseStarted >= 0) TotalPausedTime += CurrentTime - mPauseStarted;
            mPauseStarted = -1;
        }
        internal static double PausedTimeNow => TotalPausedTime + (mPauseStarted >= 0 ? CurrentTime - mPauseStarted : 0);
    }
}
