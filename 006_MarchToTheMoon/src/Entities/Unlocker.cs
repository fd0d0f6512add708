/*
 * Records an outfit part id in the save's unlocked list for its kind and raises a timed notice.
 * Each Unlock call stamps the pause-adjusted start time, and Activity, called each frame, clears
 * IsActive once two seconds have passed since then.
 */
using System.Collections.Generic;
using MarchToTheMoon.Screens;

namespace MarchToTheMoon.Entities
{
    /// <summary>Unlocks an outfit part (head, body or legs) once, in the save, and shows the news for two seconds while IsActive.</summary>
    public class Unlocker : Entity
    {
        const double ShowSeconds = 2;
        public bool IsActive { get; private set; }
        public string Message { get; private set; }
        double mStartTime;

        public Unlocker(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public void UnlockHead(int id) { Unlock(GlobalData.saveData.UnlockedHeads, id, "head"); }
        public void UnlockBody(int id) { Unlock(GlobalData.saveData.UnlockedBodies, id, "body"); }
        public void UnlockLegs(int id) { Unlock(GlobalData.saveData.UnlockedLegs, id, "legs"); }

        void Unlock(List<int> unlocked, int id, string part)
        {
            // An id that is already unlocked changes nothing: no message, no sound and no new
            // timer.
            if (unlocked.Contains(id))
            {
                return;
            }
            unlocked.Add(id);
            Message = "Unlocked " + part + " " + id + "!";
            IsActive = true;
            mStartTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            GlobalData.audio.AddSFX("accept");
        }

        public override void Activity()
        {
            // Pause-adjusted time means that time spent paused does not count toward the two
            // seconds.
            if (IsActive && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - mStartTime >= ShowSeconds)
            {
                IsActive = false;
            }
        }
    }
}
