using FlatRedBall.Graphics;

namespace BeaverGame.Screens
{
    /// <summary>
    /// The level's HUD (missing from the first commit, written from GameScreenLevel1's calls): dam
    /// health, lives and elapsed time along the top of the screen, and the end results.
    /// TimeElapsed and TimeFinished count frames.
    /// </summary>
    public class gameGUI
    {
        private const int START_LIVES = 3;

        private int mDamHealth = 100;
        private int mTimeElapsed;
        private Text mStatus;
        private Text mResults;

        public int DamHealth
        {
            get { return mDamHealth; }
            set { mDamHealth = value; UpdateStatus(); }
        }

        public int TimeElapsed
        {
            get { return mTimeElapsed; }
            set { mTimeElapsed = value; UpdateStatus(); }
        }

        public int TimeFinished { get; set; }

        public int Lives { get; private set; }

        public gameGUI()
        {
            Lives = START_LIVES;
        }

        public void loadContent()
        {
            mStatus = new Text();
            mStatus.X = 40;
            mStatus.Y = 700;
            TextManager.AddText(mStatus);

            mResults = new Text();
            mResults.X = 640;
            mResults.Y = 360;
            mResults.HorizontalAlignment = HorizontalAlignment.Center;
            mResults.Visible = false;
            TextManager.AddText(mResults);
            UpdateStatus();
        }

        public void loseLife()
        {
            Lives--;
            UpdateStatus();
        }

        /// <summary>
        /// The dam is down when its health reached 0 (victory); otherwise Wally ran out of lives.
        /// </summary>
        public void DisplayEndResults()
        {
            if (DamHealth <= 0)
                mResults.DisplayText = "The dam is down! Time: " + (TimeFinished / 60) + " s\nPress Space";
            else
                mResults.DisplayText = "Out of lives. Dam health: " + DamHealth + "\nPress Space";
            mResults.Visible = true;
        }

        public void DestroyContent()
        {
            TextManager.RemoveText(mStatus);
            TextManager.RemoveText(mResults);
        }

        private void UpdateStatus()
        {
            if (mStatus != null)
                mStatus.DisplayText = "Dam health: " + DamHealth + "   Lives: " + Lives + "   Time: " + (TimeElapsed / 60);
        }
    }
}
