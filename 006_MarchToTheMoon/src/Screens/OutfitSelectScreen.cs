/*
 * Lets the player restyle the hero in the current save slot. Four rows (head, body, legs, colour)
 * are labelled from the stored values. Left or right changes the value under the cursor and
 * relabels the rows. Head, body and legs step through the unlocked list through Cycle, and colour
 * wraps through Colors values. Accept saves and opens the level select, while cancel returns to
 * the title without calling Save.
 */
using System.Collections.Generic;

namespace MarchToTheMoon.Screens
{
    /// <summary>Dresses the hero: up/down picks head, body, legs or colour, left/right cycles through the unlocked ones; accept saves and goes to the level select.</summary>
    public class OutfitSelectScreen : MenuScreen
    {
        /// <summary>
        /// Colour indices run 0 to 7; moving left from 0 gives 7, and moving right from 7 gives 0.
        /// </summary>
        const int Colors = 8;
        /// <summary>
        /// The hero in the current slot, read once in CustomInitialize; the left/right handling
        /// writes its fields.
        /// </summary>
        HeroSave mHero;

        public OutfitSelectScreen()
            : base("OutfitSelectScreen")
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        protected override void CustomInitialize()
        {
            mHero = GlobalData.saveData.HeroData[GlobalData.currHeroID];
            AddButton("");
            AddButton("");
            AddButton("");
            AddButton("");
            ShowOutfit();
        }

        void ShowOutfit()
        {
            Buttons[0].TextDisplayDisplayText = "Head " + mHero.head;
            Buttons[1].TextDisplayDisplayText = "Body " + mHero.body;
            Buttons[2].TextDisplayDisplayText = "Legs " + mHero.legs;
            Buttons[3].TextDisplayDisplayText = "Colour " + mHero.color;
        }

        /// <summary>The next (step 1) or previous (-1) of part 0 and the unlocked ones.</summary>
        static int Cycle(int current, List<int> unlocked, int step)
        {
            // Part 0 is always offered, even when nothing is unlocked.
            List<int> choices = new List<int> { 0 };
            foreach (int id in unlocked)
            {
                // Duplicate ids in the unlocked list appear only once.
                if (!choices.Contains(id)) choices.Add(id);
            }
            choices.Sort();
            // A current value not in the list gives IndexOf -1, raised to 0, so the step counts
            // from the first choice.
            int index = System.Math.Max(0, choices.IndexOf(current));
            // Adding Count keeps a step of -1 from index 0 from going negative: with choices
            // [0,3,5], (0-1+3)%3=2 gives 5.
            return choices[(index + step + choices.Count) % choices.Count];
        }

        protected override void CustomActivity()
        {
            // If both directions repeat in one frame, left wins and the step is -1.
            bool left = Controls.Input_Left_Repeat();
            if (left || Controls.Input_Right_Repeat())
            {
                int step = left ? -1 : 1;
                switch (Cursor)
                {
                    case 0: mHero.head = Cycle(mHero.head, GlobalData.saveData.UnlockedHeads, step); break;
                    case 1: mHero.body = Cycle(mHero.body, GlobalData.saveData.UnlockedBodies, step); break;
                    case 2: mHero.legs = Cycle(mHero.legs, GlobalData.saveData.UnlockedLegs, step); break;
                    default: mHero.color = (mHero.color + step + Colors) % Colors; break;
                }
                GlobalData.audio.AddSFX("click");
                ShowOutfit();
            }
            // This is checked in the same frame after any left/right change, so that change is in
            // what gets saved.
            if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("accept");
                GlobalData.Save();
                MoveToScreen(typeof(LevelSelect).FullName);
            }
            else if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
            {
                GlobalData.audio.AddSFX("back");
                MoveToScreen(typeof(TitleScreen).FullName);
            }
        }
    }
}
