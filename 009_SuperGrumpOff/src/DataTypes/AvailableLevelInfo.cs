/*
 * Holds the level identifiers and, per level, a name, display name and animation chain.
 * OrderedList puts the six level constants in sequence.
 */
using System.Collections.Generic;

namespace SuperGrumpOff.DataTypes
{
    public class AvailableLevelInfo
    {
        public const string Level1 = "Level1";
        public const string Level2 = "Level2";
        public const string Level3 = "Level3";
        public const string Level4 = "Level4";
        public const string Level5 = "Level5";
        public const string Level6 = "Level6";

        public string Name;
        public string DisplayName;
        public string AnimationChain;

        /// <summary>
        /// Static and mutable, so any change made at runtime is seen by every user of the list.
        /// </summary>
        public static List<string> OrderedList = new List<string> {
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6
        };
    }
}
