/*
 * Lets the player choose among the current hero's levels, moving only onto reached ones, and
 * starts the chosen level. Move keeps SelectedLevel in range and unlocked, and ShowLevel then
 * redraws the single button's text from the hero's progress tokens. Act steps are read in Activity
 * before the base menu logic runs, while level steps and the accept, cancel and pause actions are
 * read in CustomActivity.
 */
namespace MarchToTheMoon.Screens
{
    /// <summary>
    /// Picks a level: left/right one level, up/down one act (eight levels), among those the hero
    /// reached (the first, and each after a cleared one); accept plays it, the pause key opens the
    /// skill popup, cancel goes back to the title.
    /// </summary>
    public class LevelSelect : MenuScreen
    {
        const int LevelCount = 96;
        public int SelectedLevel { get; private set; }

        public LevelSelect()
            : base("LevelSelect")
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        HeroSave Hero { get { return GlobalData.saveData.HeroData[GlobalData.currHeroID]; } }

        /// <summary>Level 0 is always open; any other once the level before it was cleared.</summary>
        public bool IsUnlocked(int level)
        {
            // The count check comes first, so a level past the recorded progress is locked instead
            // of indexing out of range.
            return level == 0 || (level - 1 < Hero.LevelProgress.Count && Hero.LevelProgress[level - 1] != 0);
        }

        protected override void CustomInitialize()
        {
            GlobalData.gameplay = false;
            GlobalData.paused = false;
            // Returning from a level reopens at that level, and a locked id falls back to level 0.
            SelectedLevel = IsUnlocked(GlobalData.currLevelID) ? GlobalData.currLevelID : 0;
            AddButton("");
            ShowLevel();
        }

        void ShowLevel()
        {
            // Bit 2 of the tokens adds the all-killed note and bit 4 adds the no-damage note.
            int tokens = SelectedLevel < Hero.LevelProgress.Count ? Hero.LevelProgress[SelectedLevel] : 0;
            Buttons[0].TextDisplayDisplayText = "Act " + (SelectedLevel % 32 / 8 + 1) + " Level " + (SelectedLevel % 8 + 1) +
                ((tokens & 2) != 0 ? "  all killed" : "") + ((tokens & 4) != 0 ? "  no damage" : "");
        }

        void Move(int step)
        {
            int target = SelectedLevel + step;
            // For example, from level 5, up tries 13, which is allowed only if LevelProgress[12]
            // is non-zero; a refused step plays the error sound.
            if (target >= 0 && target < LevelCount && IsUnlocked(target))
            {
                SelectedLevel = target;
                GlobalData.audio.AddSFX("click");
                ShowLevel();
            }
            else
            {
                GlobalData.audio.AddSFX("error");
            }
        }

        public override void Activity(bool firstTimeCalled)
        {
            // Up adds 8, so it moves to the next act, and the paused check keeps these steps from
            // running while the popup is open.
            if (Controls.Input_Up_Repeat() && !GlobalData.paused) Move(8);
            else if (Controls.Input_Down_Repeat() && !GlobalData.paused) Move(-8);
            base.Activity(firstTimeCalled);
        }

        protected override void CustomActivity()
        {
            if (Controls.Input_Left_Repeat()) Move(-1);
            else if (Controls.Input_Right_Repeat()) Move(1);

            if (Controls.Input_Pause())
            {
                LoadPopup(typeof(SkillPopUp).FullName, false);
            }
            else if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("accept");
                GlobalData.currLevelID = SelectedLevel;
                Controls.ClearDirectInputGamepads();
                MoveToScreen(typeof(Gameplay).FullName);
            }
            else if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("back");
                MoveToScreen(typeof(TitleScreen).FullName);
            }
        }
    }
}
