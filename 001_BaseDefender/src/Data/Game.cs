/*
 * Holds game-wide settings and progress as one plain value: whether the wave screen is showing,
 * the difficulty, the radar, view and world sizes, and the current wave. Every property reads or
 * writes its own private field directly, with no range checks, so zero, negative or any other int
 * is stored as given. Because Game is a struct, assigning it to another variable copies all its
 * fields, and setting a property on that copy leaves the original unchanged.
 */
using Base_Defender.Data;
using Base_Defender.Enitities;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Collision;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Particles;

namespace Base_Defender.Data
{
    /// <summary>
    /// A default Game has every int field at zero and OnWaveScreen false until a value is assigned.
    /// </summary>
    struct Game
    {
        private bool bOnWaveScreen;
        private int iDifficulty;

        private int iRadarHeight;
        private int iRadarWidth;
        private int iViewHeight;
        private int iViewWidth;
        private int iWorldHeight;
        private int iWorldWidth;

        private int iWave;

        public bool OnWaveScreen
        {
            get { return bOnWaveScreen; }
            set { bOnWaveScreen = value; }
        }

        public int Difficulty
        {
            get { return iDifficulty; }
            set { iDifficulty = value; }
        }

        public int RadarHeight
        {
            get { return iRadarHeight; }
            set { iRadarHeight = value; }
        }

        public int RadarWidth
        {
            get { return iRadarWidth; }
            set { iRadarWidth = value; }
        }

        public int ViewHeight
        {
            get { return iViewHeight; }
            set { iViewHeight = value; }
        }

        public int ViewWidth
        {
            get { return iViewWidth; }
            set { iViewWidth = value; }
        }

        public int WorldHeight
        {
            get { return iWorldHeight; }
            set { iWorldHeight = value; }
        }

        public int WorldWidth
        {
            get { return iWorldWidth; }
            set { iWorldWidth = value; }
        }

        /// <summary>
        /// SeekerGroup.Spawn reads this through Global.GameData and adds extra seekers once it
        /// passes 5, 10 and 15.
        /// </summary>
        public int Wave
        {
            get { return iWave; }
            set { iWave = value; }
        }
    }
}
