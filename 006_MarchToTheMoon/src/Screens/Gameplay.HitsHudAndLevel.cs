/*
 * Resolves what happens when a blast touches a fighter on the gameplay screen, and drives level
 * loading, scripted spawning and HUD refresh. GetHitByBlast applies damage and picks sounds. It
 * then applies effects keyed on the blast's AbilityID, may spawn ground items through
 * CreateGroundItem or minions through CreateMinion, and finally decides whether the blast is
 * destroyed. LoadLevel picks music from currLevelID and resets the marcher and the level counters.
 * It loads the level's LevelData list, uses its first two entries as an opening message and a
 * background, and destroys leftover entities. UpdateLevel then walks the rest of that list by
 * elapsed LevelTime, spawning enemies or scrolling text through AddString, while UpdateHUDAll and
 * UpdateHUD push the marcher's state to the HUD.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using MarchToTheMoon.Entities;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using MarchToTheMoon.DataTypes;

namespace MarchToTheMoon.Screens
{
	public partial class Gameplay
	{
        /// <summary>
        /// playerHurt lets the end of this method skip the generic hit sound when a more specific
        /// sound already played; damageDone holds what TakeDamage reports, not the requested
        /// damage.
        /// </summary>
        private void GetHitByBlast(FighterBase target, Blast blast)
        {
            bool playerHurt = false;
            int damageDone = 0;
            if (blast.DoesDamage)
            {
                int damage = 0;
                if (target.IsAnimal)
                {
                    // Animal targets scale the damage by AnimalDamage, and the int cast truncates
                    // toward zero: Damage 10 with AnimalDamage 1.5 gives 15, and with 0.25 it
                    // gives 2.
                    damage = (int)(blast.Damage * blast.AnimalDamage);
                }
                else
                {
                    damage = (int)blast.Damage;
                }
                // The value returned here, not the requested damage, decides the hurt sound below
                // and the generic hit sound at the end.
                damageDone = target.TakeDamage(damage, false, blast.DamagerID);

                if (target.MyType == FighterBase.FighterType.Hero && damageDone > 0 && target.isDead == false)
                {
                    // Random.Next(1, 5) excludes its upper bound, so one of hurt_1 to hurt_4
                    // plays, and only for a living hero that actually lost health.
                    GlobalData.audio.AddSFX("hurt_" + GlobalData.rand.Next(1, 5));
                    playerHurt = true;
                }
            }
            else if(blast.MakesGround == true)
            {
                // This is an else branch, so a blast that has both DoesDamage and MakesGround set
                // creates no ground item here.
                CreateGroundItem(blast);
            }
            // By default the blast is destroyed after a hit; cases in the switch below clear this
            // flag to let the blast keep going, either always or by chance.
            bool destroyBlast = true;

            //do headwear unlocks
            if (target.MyType == FighterBase.FighterType.Hero)
            {
                               // The unlock happens on any hit of these IDs on the hero, whether
                               // or not damage was done.
                               if (blast.AbilityID == 123 || blast.AbilityID == 134)
                {//ballistic and arcane bubble.. 
                    Unlocker.UnlockHead(7);
                }
            }
            //do other blasts
            switch (blast.AbilityID)
            {
                // Every blast reaches this switch, including damaging ones and ones that already
                // made ground items, so these effects stack with the code above; IDs without a
                // case add nothing.
                case 1:
                    GlobalData.audio.AddSFX("trap_hit");
                    target.SetStatus(StatusManager.StatusName.Trapped, blast.Number1, 0);
                    break;

                case 0:
                // Chances are compared with NextDouble, which lies in [0, 1): Number3 of 0.25 lets
                // the blast pass through about a quarter of hits, and 1 always does. Number4 is
                // the drop chance on a kill.
                case 4: if (blast.Number3 > GlobalData.rand.NextDouble()) destroyBlast = false;
                    //create soulstone
                    if (target.isDead && blast.Number4 > GlobalData.rand.NextDouble())
                    {
                        int last = blast.AbilityID;
                        // CreateGroundItem chooses what to build from AbilityID, so the ID is set
                        // to -1 for the generic drop and then restored so the rest of this method
                        // still sees the real ID.
                        blast.AbilityID = -1;
                        CreateGroundItem(blast);
                        blast.AbilityID = last;
                    }
                    break;

                case 6: if (target.isDead && blast.Number2 > GlobalData.rand.NextDouble())
                    {//create ogre item
                        int last = blast.AbilityID;
                        blast.AbilityID = -1;
                        CreateGroundItem(blast);
                        blast.AbilityID = last;
                    }
                    // The flag is cleared unconditionally here, so this blast passes through every
                    // target it hits.
                    destroyBlast = false;
                    break;

                // Blindness uses a fixed 3 and 0 for its arguments, and the blast always survives
                // the hit.
                case 8: if (blast.Number2 > GlobalData.rand.NextDouble()) target.SetStatus(StatusManager.StatusName.Blind, 3, 0);
                    destroyBlast = false;
                    break;

                case 9: GlobalData.audio.AddSFX("fire_bolt_hit");
                    break;

                case 90:
                    GlobalData.audio.AddSFX("holy_bolt_hit");
                    break;

                case 63:
                    GlobalData.audio.AddSFX("rock_blast_hit");
                    break;

                case 106: if (blast.Number2 > GlobalData.rand.NextDouble())
                    {
                        GlobalData.audio.AddSFX("healing");
                        // This heals the marcher, not the target, by a fifth of the blast's damage
                        // after truncation: Damage 23 heals 4.
                        TheMarcher.Heal((int)blast.Damage / 5);
                    }
                    destroyBlast = false;
                    break;

                // This case uses >= where most use >, so a chance of 0 still triggers in the rare
                // case that NextDouble returns exactly 0.
                case 18: if (blast.Number2 >= GlobalData.rand.NextDouble())
                        target.SetStatus(StatusManager.StatusName.Confused, 5, blast.Number3);
                    break;

                // Number1 serves both as the trigger chance and as the status value passed to
                // SetStatus.
                case 25: if (blast.Number1 >= GlobalData.rand.NextDouble())
                        target.SetStatus(StatusManager.StatusName.Blind, 5, blast.Number1);
                    break;

                case 38:
                    GlobalData.audio.AddSFX("bottle_breaks");
                    // playerHurt is set here whatever the target type, so the bottle sound
                    // replaces the generic hit sound.
                    playerHurt = true;
                    target.SetStatus(StatusManager.StatusName.Numbness, 5, blast.Number1);
                    break;

                case 72: if (target.isDead && blast.Number2 > GlobalData.rand.NextDouble())
                    {//create Zombie
                        // The code treats the last entry of Minions as the new minion and moves it
                        // onto the dead target.
                        CreateMinion(72);
                        Minions[Minions.Count - 1].X = target.X;
                        Minions[Minions.Count - 1].Y = target.Y;
                    }
                    break;

                case 73:
                    // Each of the three statuses is applied only when its own number is positive,
                    // so a blast can carry any mix of them.
                    if (blast.Number1 > 0) target.SetStatus(StatusManager.StatusName.Weakness, 5, blast.Number1);
                    if (blast.Number2 > 0) target.SetStatus(StatusManager.StatusName.Sores, 5, blast.Number2);
                    if (blast.Number3 > 0) target.SetStatus(StatusManager.StatusName.Crippling, 5, blast.Number3);
                    break;

                case 75: if (target.isDead && blast.Number2 > GlobalData.rand.NextDouble())
                    {//create rotter
                        CreateMinion(75);
                        Minions[Minions.Count - 1].X = target.X;
                        Minions[Minions.Count - 1].Y = target.Y;
                    }
                    break;

                case 77:
                    // Number2 is added to every current minion, not only to minions near the
                    // target.
                    for (int i = 0; i < Minions.Count; i++)
                    {
                        Minions[i].AddTime(blast.Number2);
                    }
                    break;

                case 79:
                    GlobalData.audio.AddSFX("vampire_bolt");
                    if (target.isDead && blast.Number2 > GlobalData.rand.NextDouble())
                    {//create familiar
                        CreateMinion(79);
                        Minions[Minions.Count - 1].X = target.X;
                        Minions[Minions.Count - 1].Y = target.Y;
                    }
                    break;

                case 14:
                case 69:
                case 89:
                    // These IDs have no hit effect besides keeping the blast alive.
                    destroyBlast = false;
                    break;

                case 81:
                case 88:
                    GlobalData.audio.AddSFX("gun_hit");
                    // Number3 is the pass-through chance for these two IDs.
                    if (blast.Number3 > GlobalData.rand.NextDouble())
                    {//dont destroy on hit
                        destroyBlast = false;
                    }
                    break;

                case 99: if (blast.Number2 > GlobalData.rand.NextDouble())
                    {
                        GlobalData.audio.AddSFX("healing");
                        TheMarcher.Heal(5);
                        // The ground item is built here directly, not through CreateGroundItem,
                        // but it follows the same order: Create, AddToManagers on Layer2D, then
                        // GroundItemList so LoadLevel can destroy it later.
                        GroundItem g = new GroundItem(ContentManagerName, false);
                        g.Create(60, 0, 0, 1, true, blast.X, blast.Y, 0f);
                        g.AddToManagers(Layer2D);
                        GroundItemList.Add(g);
                    }
                    break;

                case 108: if (blast.Number2 > GlobalData.rand.NextDouble())
                    {
                        // The status value is a fifth of Number1, so Number1 of 10 gives 2.
                        target.SetStatus(StatusManager.StatusName.Poisoned, 5, blast.Number1 / 5);
                    }
                    break;

                case 117: if (blast.Number2 > GlobalData.rand.NextDouble())
                    {
                        target.SetStatus(StatusManager.StatusName.Diseased, 5, blast.Number1 / 5);
                    }
                    break;

                case 119: target.SetStatus(StatusManager.StatusName.Crippling, 5, blast.Number2);
                    break;

                case 125: target.SetStatus(StatusManager.StatusName.Crippling, 5, blast.Number1);
                    target.SetStatus(StatusManager.StatusName.Sores, 5, blast.Number1);
                    break;

                case 122: target.SetStatus(StatusManager.StatusName.Confused, 6, blast.Number1);
                    break;

                case 127: target.SetStatus(StatusManager.StatusName.Crippling, 4, blast.Number1);
                    break;
            }

            // The generic hit sound plays only when damage landed and no hurt or bottle sound
            // already marked playerHurt.
            if (damageDone > 0 && playerHurt == false)
            {
                GlobalData.audio.AddSFX("hit");
            }

            if (destroyBlast)
            {
                blast.Destroy();
            }
        }

        /// <summary>
        /// Builds ground items from b.AbilityID, and an ID without a case builds nothing. Each item
        /// goes through Create, AddToManagers on Layer2D and GroundItemList.Add, in that order.
        /// </summary>
        private void CreateGroundItem(Blast b)
        {
            switch (b.AbilityID)
            {
                case -1: GroundItem g = new GroundItem(ContentManagerName, false);
                    // The second argument scales with the marcher's maximum HP through integer
                    // division: HPMax 200 gives 10, and HPMax below 20 gives 0.
                    g.Create(-1, TheMarcher.HPMax / 20, b.Number2, 7, true, b.X, b.Y, 0f);
                    g.AddToManagers(Layer2D);
                    GroundItemList.Add(g);
                    break;
                case 13: GlobalData.audio.AddSFX("wall_of_fire");
                    int numO = (int)b.Number2;
                    // Centres a row of Number2 items spaced 64 units apart around b.X: Number2 of
                    // 3 gives a start of -64, so the items sit at X-64, X and X+64. Number2 is
                    // truncated, and a value below 1 makes no items.
                    float start1 = ((float)numO - 1) * -0.5f * 64f;
                    for (int i = 0; i < numO; i++)
                    {
                        GroundItem g2 = new GroundItem(ContentManagerName, false);
                        g2.Create(13, b.Number1, 1, 7, true, b.X + start1 + (64 * i), b.Y, 0f);
                        g2.AddToManagers(Layer2D);
                        GroundItemList.Add(g2);
                    }
                    break;
                case 24: GroundItem g3 = new GroundItem(ContentManagerName, false);
                    g3.Create(24, b.Number1 * 3, b.Number2, b.Number1, true, b.X, b.Y, 0f);
                    g3.AddToManagers(Layer2D);
                    GroundItemList.Add(g3);
                    GlobalData.audio.AddSFX("gas");
                    break;
                case 36: GroundItem g4 = new GroundItem(ContentManagerName, false);
                    g4.Create(36, b.Number1, b.Number2, 2, true, b.X, b.Y, b.Number3);
                    g4.AddToManagers(Layer2D);
                    GroundItemList.Add(g4);
                    GlobalData.audio.AddSFX("bottle_breaks");
                    break;
                case 40: GroundItem g5 = new GroundItem(ContentManagerName, false);
                    g5.Create(40, b.Number1, b.Number2, b.Number2, true, b.X, b.Y, 0f);
                    g5.AddToManagers(Layer2D);
                    GroundItemList.Add(g5);
                    GlobalData.audio.AddSFX("bottle_breaks");
                    GlobalData.audio.AddSFX("wall_of_fire");
                    break;
                case 54: GlobalData.audio.AddSFX("rune_" + GlobalData.rand.Next(1, 3));
                    GroundItem g6 = new GroundItem(ContentManagerName, false);
                    g6.Create(54, b.Number1, b.Number2, 3, true, b.X, b.Y, 0f);
                    g6.AddToManagers(Layer2D);
                    GroundItemList.Add(g6);
                    break;
                case 56: GlobalData.audio.AddSFX("rune_" + GlobalData.rand.Next(1, 3));
                    GroundItem g7 = new GroundItem(ContentManagerName, false);
                    g7.Create(56, b.Number1, b.Number2, 10000, true, b.X, b.Y, 0f);
                    g7.AddToManagers(Layer2D);
                    GroundItemList.Add(g7);
                    break;
                case 61: GlobalData.audio.AddSFX("rune_" + GlobalData.rand.Next(1, 3));
                    GroundItem g8 = new GroundItem(ContentManagerName, false);
                    g8.Create(61, b.Number1, b.Number2, 10000, true, b.X, b.Y, 0f);
                    g8.AddToManagers(Layer2D);
                    GroundItemList.Add(g8);
                    break;
                case 64: GlobalData.audio.AddSFX("vine_create");
                    int num = (int)b.Number2;
                    // This uses the same centred 64-unit row as the case above, with Number2 as
                    // the count.
                    float start = ((float)num - 1) * -0.5f * 64f;
                    for (int i = 0; i < num; i++)
                    {
                        GroundItem g9 = new GroundItem(ContentManagerName, false);
                        g9.Create(64, 0.5f, b.Number3, b.Number1, true, b.X + start + (64 * i), b.Y, 0f);
                        g9.AddToManagers(Layer2D);
                        GroundItemList.Add(g9);
                    }
                    break;
                case 126: GlobalData.audio.AddSFX("explosion");
                    GroundItem g10 = new GroundItem(ContentManagerName, false);
                    // ID 126 creates item type 17, not 126, and it is the one case that passes
                    // false as the fifth argument.
                    g10.Create(17, b.Number1, b.Number2, 1, false, b.X, b.Y, 0f);
                    g10.AddToManagers(Layer2D);
                    GroundItemList.Add(g10);
                    break;
            }
        }

		public void CustomDestroy()
		{
		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// Sets every HUD element, including the name, level, ability icons and button labels;
        /// UpdateHUD refreshes only the values that change during play. myAbilities indices 0 to 3
        /// feed the A, B, X and Y slots, so the array needs at least four entries.
        /// </summary>
        private void UpdateHUDAll()
        {
            HUD.SetName(TheMarcher.saveInfo.name);
            HUD.SetLevel(TheMarcher.saveInfo.level);
            HUD.SetHP(TheMarcher.HP, TheMarcher.HPMax);
            HUD.SetMP(TheMarcher.MP, TheMarcher.MPMax);
            // Key labels are shown only when the help display is set to keyboard; any other input
            // type clears them.
            if (Controls.HelpDisplayType == Controls.InputType.Keyboard)
            {
                HUD.SetButtonText(Controls.GetString(Controls.BindingAction.Ability_1, Controls.InputType.Keyboard), Controls.GetString(Controls.BindingAction.Ability_2, Controls.InputType.Keyboard), Controls.GetString(Controls.BindingAction.Ability_3, Controls.InputType.Keyboard), Controls.GetString(Controls.BindingAction.Ability_4, Controls.InputType.Keyboard));
            }
            else
            {
                HUD.ClearButtonText();
            }
            HUD.SetXP(TheMarcher.GetHUDXP(), TheMarcher.GetHUDXPMax());
            HUD.SetAbilities(TheMarcher.saveInfo.abilityA, TheMarcher.saveInfo.abilityB, TheMarcher.saveInfo.abilityX, TheMarcher.saveInfo.abilityY);
            HUD.SetCooldownA(TheMarcher.myAbilities[0].abilityID, TheMarcher.myAbilities[0].cooldownCurr, TheMarcher.myAbilities[0].cooldownMax);
            HUD.SetCooldownB(TheMarcher.myAbilities[1].abilityID, TheMarcher.myAbilities[1].cooldownCurr, TheMarcher.myAbilities[1].cooldownMax);
            HUD.SetCooldownX(TheMarcher.myAbilities[2].abilityID, TheMarcher.myAbilities[2].cooldownCurr, TheMarcher.myAbilities[2].cooldownMax);
            HUD.SetCooldownY(TheMarcher.myAbilities[3].abilityID, TheMarcher.myAbilities[3].cooldownCurr, TheMarcher.myAbilities[3].cooldownMax);
        }

        private void UpdateHUD()
        {
            // Sets a subset of what UpdateHUDAll sets: the bars and the four cooldowns, leaving
            // the name, level, icons and button labels untouched.
            HUD.SetHP(TheMarcher.HP, TheMarcher.HPMax);
            HUD.SetMP(TheMarcher.MP, TheMarcher.MPMax);
            HUD.SetXP(TheMarcher.GetHUDXP(), TheMarcher.GetHUDXPMax());
            HUD.SetCooldownA(TheMarcher.myAbilities[0].abilityID, TheMarcher.myAbilities[0].cooldownCurr, TheMarcher.myAbilities[0].cooldownMax);
            HUD.SetCooldownB(TheMarcher.myAbilities[1].abilityID, TheMarcher.myAbilities[1].cooldownCurr, TheMarcher.myAbilities[1].cooldownMax);
            HUD.SetCooldownX(TheMarcher.myAbilities[2].abilityID, TheMarcher.myAbilities[2].cooldownCurr, TheMarcher.myAbilities[2].cooldownMax);
            HUD.SetCooldownY(TheMarcher.myAbilities[3].abilityID, TheMarcher.myAbilities[3].cooldownCurr, TheMarcher.myAbilities[3].cooldownMax);
        }

        /// <summary>
        /// Music follows level ID bands of 8 within blocks of 32: 0–7, 32–39 and 64–71 give Act1,
        /// and the next band in each block gives Act2, then Act3. For example, 45 plays Act2 and 90
        /// plays Act4, which is the fallback for every other ID, including 96 and above.
        /// </summary>
        private void LoadLevel()
        {
            //pick music
            if (GlobalData.currLevelID < 8 || (GlobalData.currLevelID > 31 && GlobalData.currLevelID < 40) || (GlobalData.currLevelID > 63 && GlobalData.currLevelID < 72))
            {//act1
                GlobalData.audio.PlayMusic(Audio.SongName.Act1);
            }
            else if ((GlobalData.currLevelID > 7 && GlobalData.currLevelID < 16) || (GlobalData.currLevelID > 39 && GlobalData.currLevelID < 48) || (GlobalData.currLevelID > 71 && GlobalData.currLevelID < 80))
            {//act2
                GlobalData.audio.PlayMusic(Audio.SongName.Act2);
            }
            else if ((GlobalData.currLevelID > 15 && GlobalData.currLevelID < 24) || (GlobalData.currLevelID > 47 && GlobalData.currLevelID < 56) || (GlobalData.currLevelID > 79 && GlobalData.currLevelID < 88))
            {//act3
                GlobalData.audio.PlayMusic(Audio.SongName.Act3);
            }
            else
            {//act4
                GlobalData.audio.PlayMusic(Audio.SongName.Act4);
            }

            // The marcher is prepared for the new level: stats and abilities are refreshed, it is
            // placed at (0, -130), and its continuous shot is cleared.
            BackSprite.Alpha = 0;
            TheMarcher.TookDamage = false;
            TheMarcher.RefreshStats();
            TheMarcher.UpdateAbilities(true);
            TheMarcher.X = 0;
            TheMarcher.Y = -130;
            TheMarcher.ClearContinuousShot();

            totalEnemies = 0;
            missedEnemies = 0;
            levelOffset = 0;
            // Input stays blocked until other code sets okayForInput again.
            okayForInput = false;
            deathMessageShown = false;

            // The level list is fetched by the name "lvl" plus the ID, and the cast throws if that
            // member is not a List<LevelData>. Entry 0 must be the opening message and entry 1 the
            // background, so the list needs at least two entries.
            currentLevel = (List<LevelData>)GlobalContent.GetStaticMember("lvl" + GlobalData.currLevelID);

            LevelMessage.MakeVisible();
            LevelMessage.SetMessage(currentLevel[levelOffset].Output);
            levelOffset++;

            //start background
            StartBackground(currentLevel[levelOffset].EnemyID);
            // The EnemyID of entry 1 is used as a background index, not as an enemy.
            // furthestBackground is saved only when it increases.
            if (GlobalData.saveData.furthestBackground < currentLevel[levelOffset].EnemyID)
            {
                GlobalData.saveData.furthestBackground = currentLevel[levelOffset].EnemyID;
                GlobalData.Save();
            }
            // levelOffset now stands at 2, so UpdateLevel starts with the first scripted entry
            // after the message and the background.
            levelOffset++;
            // At or beyond demoMaxLevels, the loaded entries are replaced with seven text entries
            // at distances 2, 4, …, 14, and levelOffset returns to 0, so only those lines scroll
            // by.
            if (GlobalData.currLevelID >= demoMaxLevels)
            {
                //demo version levels
                currentLevel.Clear();
                levelOffset = 0;

                float dist = 2;

                LevelData l;
                // Each entry has Output set, so UpdateLevel shows it as text and never spawns an
                // enemy from it.
                l = new LevelData(); l.Distance = dist; l.Output = "Thanks for trying the demo!"; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "Get the full version to experience all 96 levels."; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "Find out who's behind the plot."; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "Power up your abilities to end the menace."; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "It uses the same save. You can continue where you left off!"; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "Check it out at"; currentLevel.Add(l);
                l = new LevelData(); dist += 2; l.Distance = dist; l.Output = "www.garvetorgames.com"; currentLevel.Add(l);
            }

            // The level clock restarts at 0, and UpdateLevel compares LevelTime minus
            // LevelStartTime against each entry's Distance.
            LevelStartTime = 0;
            LevelTime = LevelStartTime;

            //remove all old things
            for (int i = Strings.Count - 1; i >= 0; i--)
            {
                // Strings and StringBackgrounds are walked together by index from the end, because
                // AddString appends one of each, so the two lists must stay the same length. This
                // removes them from the managers but does not clear the lists here.
                TextManager.RemoveText(Strings[i]);
                SpriteManager.RemoveSprite(StringBackgrounds[i]);
            }
            for (int i = Enemies.Count - 1; i >= 0; i--)
            {
                // Walking from the end keeps the indices valid if Destroy removes the entity from
                // its list.
                Enemies[i].Destroy();
            }
            for (int i = EnemyPopList.Count - 1; i >= 0; i--)
            {
                EnemyPopList[i].Destroy();
            }
            for (int i = EnemyBlastList.Count - 1; i >= 0; i--)
            {
                EnemyBlastList[i].Destroy();
            }
            for (int i = MarcherBlastList.Count - 1; i >= 0; i--)
            {
                MarcherBlastList[i].Destroy();
            }
            for (int i = GroundItemList.Count - 1; i >= 0; i--)
            {
                GroundItemList[i].Destroy();
            }
            for (int i = Minions.Count - 1; i >= 0; i--)
            {
                Minions[i].Destroy();
            }
        }

        /// <summary>
        /// Nothing spawns while the marcher is dead. One call consumes every entry whose Distance
        /// has been reached, so several can fire in one frame. Entries must be sorted by ascending
        /// Distance, or a short one waits behind a longer one before it.
        /// </summary>
        private void UpdateLevel()
        {
            if (TheMarcher.isDead == false)
            {
                while (levelOffset < currentLevel.Count && LevelTime - LevelStartTime >= currentLevel[levelOffset].Distance)
                {
                    // An entry with Output set becomes scrolling text, and its EnemyID is passed
                    // on as a binding action ID; an entry without Output spawns the enemy EnemyID
                    // at X = Position.
                    if (currentLevel[levelOffset].Output != null)
                    {
                        AddString(currentLevel[levelOffset].Output, currentLevel[levelOffset].Position, currentLevel[levelOffset].EnemyID);
                    }
                    else
                    {
                        Enemies.Add(new Enemy(ContentManagerName, false));
                        Enemies[Enemies.Count - 1].Create(currentLevel[levelOffset].EnemyID);
                        Enemies[Enemies.Count - 1].X = currentLevel[levelOffset].Position;
                        Enemies[Enemies.Count - 1].AddToManagers(Layer2D);
                        Enemies[Enemies.Count - 1].Art.PixelSize = 0.5f;
                        if (Enemies[Enemies.Count - 1].isBoss)
                        {
                            // A boss spawn records the pause-adjusted time and flags that a boss
                            // line should be said.
                            bossEnterTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                            sayBossLine = true;
                        }
                        // totalEnemies counts only entries that spawned enemies, not text entries.
                        totalEnemies++;
                    }
                    levelOffset++;
                }
            }
        }

        /// <summary>
        /// Adds one line of scrolling text and a semi-transparent backing sprite that moves with
        /// it; LoadLevel removes both by their shared index.
        /// </summary>
        private void AddString(string info, float posX, int bindActionID)
        {
            if (info.StartsWith("*"))
            {
                // A leading "*" marks a line with a key hint: the star is stripped, and every "#"
                // is replaced with the binding string for bindActionID.
                info = info.Substring(1).Replace("#", Controls.GetString((Controls.BindingAction)bindActionID));
            }
            Strings.Add(TextManager.AddText(info, Layer2D));
            // The text starts at Y 300 and moves at movementSpeed; the backing sprite gets the
            // same start and velocity so the two stay aligned.
            Strings[Strings.Count - 1].YVelocity = GlobalData.movementSpeed;
            Strings[Strings.Count - 1].Y = 300;
            Strings[Strings.Count - 1].X = posX;
            Strings[Strings.Count - 1].Z = -0.5f;
            Strings[Strings.Count - 1].SetPixelPerfectScale(Layer2D);
            // This Scale overrides the scale that SetPixelPerfectScale set on the line above.
            Strings[Strings.Count - 1].Scale = 18;
            Strings[Strings.Count - 1].Spacing = 18;
            Strings[Strings.Count - 1].HorizontalAlignment = HorizontalAlignment.Center;
            Strings[Strings.Count - 1].Red = 0;
            Strings[Strings.Count - 1].Green = 0;
            Strings[Strings.Count - 1].Blue = 0;

            Sprite s = SpriteManager.AddSprite("Content/Entities/LevelGreeting/pixels.png");
            s.PixelSize = 0.5f;
            s.X = posX;
            s.Y = 300;
            // The backing sprite sits at a Z depth slightly different from the text's -0.5, so the
            // two never share a depth.
            s.Z = -0.6f;
            s.ColorOperation = ColorOperation.Modulate;
            s.Alpha = 0.8f;
            s.YVelocity = GlobalData.movementSpeed;
            // The backing sprite's size is read from the text after its scale is set, and it is 10
            // units wider than the text's ScaleX.
            s.ScaleX = Strings[Strings.Count - 1].ScaleX + 10;
            s.ScaleY = Strings[Strings.Count - 1].ScaleY;
            SpriteManager.AddToLayer(s, Layer2D);

            // The sprite is appended in step with Strings, so index i pairs a text and its backing
            // sprite, which LoadLevel relies on when it removes them.
            StringBackgrounds.Add(s);
        }
	}
}
