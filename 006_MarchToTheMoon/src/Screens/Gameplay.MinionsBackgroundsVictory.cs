/*
 * Part of the gameplay screen: summoning minions, flashing a full-screen image, switching the
 * background, and showing and hiding the end-of-level results. VictoryScreen turns the kill and
 * damage counts into token flags, shows them, merges them into the hero's LevelProgress and saves.
 * VanishVictoryScreen hides all those elements again, together with the buttons, the dash and the
 * highlighted backgrounds.
 */
using FlatRedBall;
using MarchToTheMoon.Entities;
using Microsoft.Xna.Framework.Graphics;

namespace MarchToTheMoon.Screens
{
    public partial class Gameplay
    {
        /// <summary>Summons the minion of that ability beside the marcher, at the marcher's points in it, with
        /// the marcher's boosts; the physical one as the factor that Minion.AttackDamage multiplies by.</summary>
        private void CreateMinion(int abilityID)
        {
            Minion minion = new Minion(ContentManagerName, false);
            // The physical boost is passed as a factor, so a boost of 0.25 gives 1.25, while the
            // other boosts are passed in unchanged.
            minion.Create(abilityID, TheMarcher.GetAbilityScore(abilityID), TheMarcher.FireBoost, TheMarcher.HolyBoost, 1 + TheMarcher.PhysicalBoost, TheMarcher.EarthBoost);
            minion.X = TheMarcher.X;
            minion.Y = TheMarcher.Y;
            minion.AddToManagers(Layer2D);
            Minions.Add(minion);
        }

        /// <summary>Flashes a full-screen picture (content/screens/gameplay/NAME.png) that starts fading 0.2 s later.</summary>
        private void StartBackImage(string imageName)
        {
            // The image name is lowercased for the path, so "Boom" loads boom.png.
            BackSprite.Texture = FlatRedBallServices.Load<Texture2D>("content/screens/gameplay/" + imageName.ToLowerInvariant() + ".png", FlatRedBallServices.GlobalContentManager);
            BackSprite.Visible = true;
            BackSprite.Alpha = 1;
            // AlphaRate 0 holds the image fully opaque until the fade starts, and backStartTime
            // records the start in pause-adjusted time.
            BackSprite.AlphaRate = 0;
            backStartTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        private void StartBackground(int backgroundID)
        {
            BackClutter.SetBackground(backgroundID);
        }

        /// <summary>
        /// Shows the level's result (kills, damage taken, perfect) with its tokens, records them in
        /// the hero's progress and saves.
        /// </summary>
        private void VictoryScreen()
        {
            int kills = totalEnemies - missedEnemies;
            bool allKilled = missedEnemies == 0;
            bool noDamage = !TheMarcher.TookDamage;
            // Tokens are bit flags: 1 for clearing, 2 for no escapes, 4 for no damage. For
            // example, a run where none escaped but damage was taken gives 1|2 = 3.
            int tokens = 1 | (allKilled ? 2 : 0) | (noDamage ? 4 : 0);

            YouWinText.Visible = true;
            WinTopBack.Visible = true;
            WinBottomBack.Visible = true;
            KillsText.Visible = true;
            KillCount.DisplayText = kills + " / " + totalEnemies;
            KillCount.Visible = true;
            KillsComment.DisplayText = allKilled ? "All enemies defeated!" : missedEnemies + " got away";
            KillsComment.Visible = true;
            DamageTaken.DisplayText = noDamage ? "No damage taken!" : "Damage taken";
            DamageTaken.Visible = true;
            Perfect.Visible = allKilled && noDamage;
            allkilledbg.Visible = allKilled;
            nodamagebg.Visible = noDamage;
            perfectbg.Visible = allKilled && noDamage;
            // A perfect run shows only the perfect token, not the two single ones.
            allkilledtoken.Visible = allKilled && !noDamage;
            nodamagetoken.Visible = noDamage && !allKilled;
            perfecttoken.Visible = allKilled && noDamage;

            int id = GlobalData.currLevelID;
            string[] difficulties = { "Normal", "Hero", "Insane" };
            // Level ids run from 0 to 95, with 32 per difficulty and 8 per act. For example, id 45
            // reads Hero, Act 2 (45 % 32 = 13, 13 / 8 = 1) and Level 6 (45 % 8 = 5).
            Difficulty.DisplayText = difficulties[id / 32];
            Act.DisplayText = "Act " + (id % 32 / 8 + 1);
            Level.DisplayText = "Level " + (id % 8 + 1);
            Difficulty.Visible = true;
            Act.Visible = true;
            Level.Visible = true;

            System.Collections.Generic.List<int> progress = TheMarcher.saveInfo.LevelProgress;
            // Padding with zeros, which mean not cleared, makes index id valid the first time a
            // later level is cleared.
            while (progress.Count <= id)
            {
                progress.Add(0);
            }
            // OR keeps the best of all runs, so a stored 4 merged with a new 3 gives 7.
            progress[id] |= tokens;
            GlobalData.Save();
        }

        private void VanishVictoryScreen()
        {
            YouWinText.Visible = false;
            WinTopBack.Visible = false;
            WinBottomBack.Visible = false;
            KillsText.Visible = false;
            KillCount.Visible = false;
            KillsComment.Visible = false;
            DamageTaken.Visible = false;
            Perfect.Visible = false;
            ButtonA.Visible = false;
            ButtonB.Visible = false;
            ButtonY.Visible = false;
            nodamagebg.Visible = false;
            allkilledbg.Visible = false;
            perfectbg.Visible = false;
            allkilledtoken.Visible = false;
            nodamagetoken.Visible = false;
            perfecttoken.Visible = false;
            Difficulty.Visible = false;
            Act.Visible = false;
            Level.Visible = false;
            Dash.Visible = false;
            allkilledbgH.Visible = false;
            nodamagebgH.Visible = false;
            perfectbgH.Visible = false;
        }
    }
}
