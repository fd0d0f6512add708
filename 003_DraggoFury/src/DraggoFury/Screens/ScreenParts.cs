using System;

namespace DraggoFury.Screens
{
    public partial class SplashScreen
    {
        enum SequenceStep { Beginning, FadingIn, Leveling, FadingOut }
    }

    public partial class TelviLiaScreen
    {
        enum FadeStage { Start, FadingIn, Showing, FadingOut }
    }

    public partial class ChooseLevelScreen
    {
        private sealed partial class LevelFilter
        {
            /// <summary>A level screen matches when its name ends in the target number ("Screen11").</summary>
            public bool Matches(Type type)
            {
                return type.Name == "Screen" + TargetNumber;
            }
        }
    }
}
