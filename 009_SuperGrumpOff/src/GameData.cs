/*
 * Holds the chosen level and four player-joined flags; the static constructor reads
 * GlobalContent's "Level1" entry, so GlobalContent.Initialize must run before first use.
 */
using SuperGrumpOff.DataTypes;
using FlatRedBall.IO.Csv;

namespace SuperGrumpOff
{
    public static class GameData
    {
        static GameData()
        {
            AvailableLevelInfo = GlobalContent.AvailableLevelInfo["Level1"];
            Joined = new bool[] { true, true, true, true };
        }

        public static AvailableLevelInfo AvailableLevelInfo
        {
            get;
            set;
        }

        public static bool[] Joined
        {
            get;
            private set;
        }
    }
}
