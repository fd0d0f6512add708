/*
 * Runs callbacks after intervals measured on TimeManager.CurrentTime. SubscribeTimer stores a
 * timer stamped with the current time and returns it as the handle for UnsubscribeTimer. Update,
 * called by the owner, fires every due timer, restarting repeating ones and dropping one-shot
 * ones. Pause stops firing, and Unpause shifts every start time by the paused span so the
 * intervals resume where they stopped.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;

namespace Kill2Kill_Linedup.NonGameObjects
{
    public class TimerController
    {
        public delegate void delTimerFinished();

        public class classTimer
        {
            public delTimerFinished delHandler;
            /// <summary>
            /// Marks the start of the current interval. A repeat restarts it and Unpause moves it
            /// forward.
            /// </summary>
            public double dTimeOfSubscription;
            public double dInterval;
            public bool bRepeat;

            public classTimer(
                                delTimerFinished ADelHandler,
                                double dIntervalToSet,
                                bool bShouldRepeat)
            {
                delHandler = ADelHandler;
                dTimeOfSubscription = TimeManager.CurrentTime;
                dInterval = dIntervalToSet;
                bRepeat = bShouldRepeat;
            }
        }


        private bool bIsPaused;
        private double dTimeOfPause;
        private List<classTimer> lstTimers;


        public TimerController()
        {
            bIsPaused = false;
            lstTimers = new List<classTimer>();
        }


        /// <summary>
        /// Drops every timer without calling it and clears the pause flag.
        /// </summary>
        public void Reset()
        {
            lstTimers.Clear();
            bIsPaused = false;
        }


        public classTimer SubscribeTimer(
                            delTimerFinished delHandler,
                            double dIntervalToSet, bool bShouldRepeat)
        {
            classTimer objTimerToReturn =
                        new classTimer(delHandler, dIntervalToSet, bShouldRepeat);

            lstTimers.Add(objTimerToReturn);

            return objTimerToReturn;
        }


        public void UnsubscribeTimer(classTimer objTimerToDelete)
        {
            lstTimers.Remove(objTimerToDelete);
        }


        public void Update()
        {
            if (!bIsPaused)
            {

                // Iterating a snapshot lets handlers subscribe or unsubscribe during the pass.
                // Timers added now wait for the next Update, and timers removed by an earlier
                // handler still fire in this pass.
                classTimer[] objTmrListArray = new classTimer[lstTimers.Count];
                lstTimers.CopyTo(objTmrListArray);

                for (int iTimer = 0; iTimer < objTmrListArray.Length; iTimer++)
                {

                    classTimer objTimer = objTmrListArray[iTimer];

                    // The test is strict: a 2-unit timer subscribed at 10 fires on the first
                    // Update after 12.
                    if (TimeManager.CurrentTime >
                        objTimer.dTimeOfSubscription + objTimer.dInterval)
                    {
                        if (objTimer.bRepeat)
                        {
                            // Restarts from the current time, not the scheduled time, so a late
                            // Update delays later firings.
                            objTimer.dTimeOfSubscription = TimeManager.CurrentTime;
                        }
                        else
                        {
                            // Removed before its handler runs, so the handler can subscribe a new
                            // timer.
                            lstTimers.Remove(objTimer);
                        }

                        objTimer.delHandler();

                        // A handler that pauses the controller stops the remaining due timers from
                        // firing in this pass.
                        if (bIsPaused)
                        {
                            break;
                        }
                    }

                }

            }

        }


        public void Pause()
        {
            // A second Pause keeps the first pause time.
            if (!bIsPaused)
            {
                bIsPaused = true;
                dTimeOfPause = TimeManager.CurrentTime;
            }
        }


        public void Unpause()
        {
            if (bIsPaused)
            {

                // Paused at 20 and unpaused at 25, every timer's start moves 5 units later.
                double dPauseTime = TimeManager.CurrentTime - dTimeOfPause;

                foreach (classTimer objTimer in lstTimers)
                {
                    objTimer.dTimeOfSubscription += dPauseTime;
                }

                bIsPaused = false;

            }
        }

    }
}
