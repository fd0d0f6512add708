/*
 * Counts Update and Draw calls and, about once per second of summed TimeManager.SecondDifference,
 * publishes both counts as rates. ReportUpdate alone advances the timer, so the draw rate only
 * refreshes while updates keep coming.
 */
using FlatRedBall;

namespace Kill2Kill_Linedup.NonGameObjects
{
    public class Framerate
    {
        #region Members

        private int iFrameRateUpdate = 0;
        private int iFrameRateDraw = 0;

        private int iFrameCountUpdate = 0;
        private int iFrameCountDraw = 0;
        private float fElapsedTime = 0.0f;

        #endregion

        #region Properties

        public int FramerateUpdate
        {
            get { return iFrameRateUpdate; }
        }

        public int FramerateDraw
        {
            get { return iFrameRateDraw; }
        }

        #endregion

        public Framerate()
        {
        }

        /// <summary>
        /// Destroys the framerate counter.
        /// </summary>
        public void Destroy()
        {
        }

        public void ReportUpdate()
        {
            iFrameCountUpdate++;

            this.fElapsedTime += TimeManager.SecondDifference;

            // The check is strictly greater than one second. Any time past 1.0 is dropped by
            // resetting to zero, so each window runs a little longer than a second.
            if (this.fElapsedTime > 1.0f)
            {
                this.fElapsedTime = 0.0f;
                this.iFrameRateUpdate = this.iFrameCountUpdate;
                this.iFrameCountUpdate = 0;

                iFrameRateDraw = iFrameCountDraw;
                iFrameCountDraw = 0;
            }
        }

        public void ReportDraw()
        {
            iFrameCountDraw++;
        }
    }
}
