using MarchToTheMoon.Screens;

namespace MarchToTheMoon
{
    public class Status
    {
        double mStartTime;
        double mTime;
        bool mActive;
        float mPower;
        bool mTimeControlled;

        public bool Active
        {
            get { return mActive; }
        }

        public float Power
        {
            get { return mPower; }
        }

        public double Time
        {
            get { return mTime; }
        }

        public void Activate(double time, float power, bool timeControlled)
        {
            mActive = true;
            mPower = power;
            mTime = time;
            mTimeControlled = timeControlled;
            // The start time is pause-adjusted, so time spent paused does not count toward the
            // duration.
            mStartTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        public void Update()
        {
            if (mActive && mTimeControlled)
            {
                // Elapsed time is measured from activation, and mTime is a duration. For example,
                // starting at 10 with a time of 5 ends the status once the adjusted time reaches
                // 15.
                if (ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mStartTime >= mTime)
                {
                    mActive = false;
                    mPower = 0;
                }
            }
        }

        /// <summary>
        /// Returns the damage not absorbed: all of it when inactive, 0 while power remains,
        /// otherwise the excess.
        /// </summary>
        public int TakeDamage(int damageIn)
        {
            if (!mActive)
            {
                return damageIn;
            }

            mPower -= damageIn;

            if (mPower <= 0)
            {
                mActive = false;
                // With power 3 and damage 5, power becomes -2, so 2 is returned and the status
                // ends.
                int shortfall = ((int)(-mPower));
                mPower = 0;
                return shortfall;
            }
            else { return 0; }
        }

        public void ForceHalt()
        {
            mActive = false;
            mPower = 0;
        }
    }
}
