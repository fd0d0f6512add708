/*
 * Runs the skill popup, a paused menu with two columns: the first for skill set skill1 and the
 * second for skill2, which stays locked below hero level 8. Cursor state is held in part1
 * (column), Y (header or list), charSelectY (row) and listOffset (scroll). CustomActivity turns
 * input into MoveHorizontal, MoveUp, MoveDown, Select or Realloc. Each change ends in RefreshData,
 * which redraws everything from that state and the save data. Select and Realloc spend and refund
 * ability points by writing directly into GlobalData.saveData.HeroData for the current hero.
 * Closing saves, sets IsActivityFinished and clears GlobalData.paused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using FlatRedBall.Sounds;
using FlatRedBall.Utilities;
using FlatRedBall.Performance.Measurement;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Math;
using MarchToTheMoon.Entities;

namespace MarchToTheMoon.Screens
{
    public partial class SkillPopUp : Screen
    {
        /// <summary>
        /// Per-ability point caps. CustomInitialize copies one into AbilityPointsLimit according to
        /// the size of the hero's LevelProgress list: fewer than 32 entries gives 13, fewer than 64
        /// gives 21, and otherwise 30.
        /// </summary>
        public const int MaxAbilityPoints = 30;
        public const int MaxAbilityPointsNormal = 13;
        public const int MaxAbilityPointsHero = 21;
        /// <summary>
        /// Abilities per skill set. An ability's global index is skill * 9 + slot, so skill 2, slot
        /// 4 is ability 22; a new skillPoints list holds this many zeros.
        /// </summary>
        private const int MaxAbilities = 9;
        /// <summary>
        /// Number of skill sets in the learn list. With four rows, the list scrolls from offset 0
        /// to 12 - 4 = 8.
        /// </summary>
        private const int MaxSkills = 12;
        /// <summary>
        /// Static, so it keeps the tier picked by the latest CustomInitialize. Select refuses
        /// another point once an ability already holds this many.
        /// </summary>
        public static int AbilityPointsLimit = 30;

        /// <summary>
        /// Runs after the layer and entities are on managers. It pauses gameplay through
        /// GlobalData.paused and hides the prompt until CustomActivity shows it. It then draws the
        /// first state with the cursor on the first column's header.
        /// </summary>
        public void CustomInitialize()
        {
            startTime = FlatRedBall.TimeManager.CurrentTime;
            GlobalData.paused = true;
            // Each key name comes from Controls.GetString for its binding, so the prompt follows
            // the current bindings.
            this.RestartText.DisplayText = "\"" + Controls.GetString(Controls.BindingAction.Pause) + "\"" + "\n\nor " + "\"" + Controls.GetString(Controls.BindingAction.Cancel) + "\"" +
                "\n\nTo Continue\n\n\n\n\"" + Controls.GetString(Controls.BindingAction.Exit) + "\"" + "\n\nTo\n\nExit Level\n\n\n\n\"" + Controls.GetString(Controls.BindingAction.Restart) + "\"" + "\n\nTo Restart";
            this.RestartText.Visible = false;
            this.RestartBackground.Visible = false;
            RefreshData();

            // A zero OrthWidth leaves the layer's camera settings unchanged. Otherwise the layer
            // takes the stored orthogonal size, and an extra sprite is added at X 650, scaled 250
            // by 400, at Z 7.
            if (GlobalData.OrthWidth != 0)
            {
                this.Layer2D.LayerCameraSettings.OrthogonalHeight = GlobalData.OrthHeight;
                this.Layer2D.LayerCameraSettings.OrthogonalWidth = GlobalData.OrthWidth;
                Sprite filter = new Sprite();
                SpriteManager.AddSprite(filter);
                SpriteManager.AddToLayer(filter, this.Layer2D);
                filter.X = 650;
                filter.ScaleX = 250;
                filter.ScaleY = 400;
                filter.Z = 7;
            }

            // For example, 40 LevelProgress entries fall in the second tier, so each ability can
            // hold up to 21 points.
            if (GlobalData.saveData.HeroData[GlobalData.currHeroID].LevelProgress.Count < 32)
            {
                AbilityPointsLimit = SkillPopUp.MaxAbilityPointsNormal;
            }
            else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].LevelProgress.Count < 64)
            {
                AbilityPointsLimit = SkillPopUp.MaxAbilityPointsHero;
            }
            else
            {
                AbilityPointsLimit = SkillPopUp.MaxAbilityPoints;
            }
		}

        public void CustomActivity(bool firstTimeCalled)
        {
            // Runs only during gameplay and only once, one second after opening: a popup opened at
            // 10.0 shows the prompt on the first frame at or after 11.0, with the backing sprite
            // scaled to the text. The exit and restart keys below are ignored until then.
            if (GlobalData.gameplay == true && this.RestartText.Visible == false && FlatRedBall.TimeManager.CurrentTime - startTime >= 1.0d)
            {
                this.RestartText.Visible = true;
                this.RestartBackground.Alpha = 1.0f;
                this.RestartBackground.Visible = true;
                this.RestartBackground.ScaleX = this.RestartText.ScaleX;
                this.RestartBackground.ScaleY = this.RestartText.ScaleY;
            }
            // Left and right both simply toggle the column, since there are only two.
            if (Controls.Input_Left_Repeat() || Controls.Input_Right_Repeat())
            {
                MoveHorizontal();
            }
            if (Controls.Input_Up_Repeat())
            {
                MoveUp();
            }
            if (Controls.Input_Down_Repeat())
            {
                MoveDown();
            }
            if (Controls.Input_Accept_Repeat())
            {
                Select();
            }
            // Realloc does nothing unless the cursor is inside an ability list.
            if (Controls.Input_Realloc())
            {
                Realloc();
            }
            // Cancel or pause closes the popup: it saves, leaves bind mode, resets BindButton to
            // "Z" and unpauses. CustomActivity stops running after this frame.
            if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed)|| Controls.Input_Pause())
            {
                GlobalData.audio.AddSFX("back");
                GlobalData.Save();
                IsActivityFinished = true;
                GlobalData.BindAbilityMode = false;
                GlobalData.paused = false;
                GlobalData.BindButton = "Z";
            }
                    
            // Exit and restart save and close like cancel. They also set a flag in GlobalData for
            // code outside this screen to act on.
            if (GlobalData.gameplay == true
                && this.RestartText.Visible == true
                && Controls.Input_Exit())
            {
                GlobalData.audio.AddSFX("accept");
                IsActivityFinished = true;
                GlobalData.Save();
                GlobalData.BindAbilityMode = false;
                GlobalData.paused = false;
                GlobalData.ExitGame = true;
            }
            if (GlobalData.gameplay == true
                && this.RestartText.Visible == true
                && Controls.Input_Restart())
            {
                GlobalData.audio.AddSFX("accept");
                IsActivityFinished = true;
                GlobalData.Save();
                GlobalData.BindAbilityMode = false;
                GlobalData.paused = false;
                GlobalData.RestartLevel = true;
            }
        }

        public void CustomDestroy()
        {
        }

        static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// Rebuilds every visible element from the save data and the cursor state (part1, Y,
        /// charSelectY, listOffset); each move or purchase ends by calling this. abilityMode is
        /// decided here: the selected column shows abilities once its skill set is chosen, and
        /// otherwise shows the list of skill sets.
        /// </summary>
        private void RefreshData()
        {
            // A skill1 of -1 means no skill set has been learned yet. abilityMode is only set from
            // whichever column is currently selected.
            if (GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1 == -1)
            {
                this.Button1.TextDisplayDisplayText = "Learn Skillset";
                if (part1)
                    abilityMode = false;
            }
            else
            {
                this.Button1.TextDisplayDisplayText = GlobalContent.Skills[GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1].SkillName;
                if (part1)
                    abilityMode = true;
            }
            //only allow the user to learn new skills of unlocked
            if (GlobalData.saveData.HeroData[GlobalData.currHeroID].level < 8)
            {
                this.Button2.TextDisplayDisplayText = "LOCKED";
            }
            else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2 == -1)
            {
                this.Button2.TextDisplayDisplayText = "Learn Skillset";
                if (!part1)
                    abilityMode = false;
            }
            else
            {
                this.Button2.TextDisplayDisplayText = GlobalContent.Skills[GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2].SkillName;
                if (!part1)
                    abilityMode = true;
            }

            // The selected column's header is Active while the cursor is on it (Y 0) and Selected
            // while the cursor is in its list. The other header is Inactive.
            if (part1)
            {
                this.Button2.CurrentState = TitleButton.VariableState.Inactive;
                if (Y == 0)
                    this.Button1.CurrentState = TitleButton.VariableState.Active;
                else
                    this.Button1.CurrentState = TitleButton.VariableState.Selected;
            }
            else
            {
                this.Button1.CurrentState = TitleButton.VariableState.Inactive;
                if (Y == 0)
                    this.Button2.CurrentState = TitleButton.VariableState.Active;
                else
                    this.Button2.CurrentState = TitleButton.VariableState.Selected;
            }
            // Skill set of the selected column, or -1 if it has none.
            int skillList = -1;
            if (part1)
                skillList = GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1;
            else
                skillList = GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2;

            // Row j shows entry listOffset + j, so offset 2 puts entries 2 to 5 in the four rows.
            int i = listOffset;
            // Every row is reset to Inactive first, so only the highlighted row below ends up
            // Active.
            for (int j = 0; j < CharSelectList.Count; j++)
            {
                CharSelectList[j].CurrentState = CharacterSelecter.VariableState.Inactive;
                if (abilityMode)
                    CharSelectList[j].DisplayAbility(i+j, GlobalData.currHeroID, skillList);
                else
                    CharSelectList[j].DisplaySkill(i+j);
            }
            // A row lights up only when the cursor is in the list. On the header, every row stays
            // inactive.
            if (Y == 1)
                this.CharSelectList[charSelectY].CurrentState = CharacterSelecter.VariableState.Active;
            // Scroll limit: 9 - 4 = 5 for abilities and 12 - 4 = 8 for skill sets. The up arrow
            // lights once the list is scrolled, and the down arrow lights while more entries lie
            // below.
            int maxListOffset = 0;
            if (abilityMode)
                maxListOffset = MaxAbilities - (CharSelectList.Count);
            else
                maxListOffset = MaxSkills - (CharSelectList.Count);
            if (listOffset == 0)
                this.UpArrow.CurrentState = UpDownArrow.VariableState.UpInactive;
            else
                this.UpArrow.CurrentState = UpDownArrow.VariableState.UpActive;
            if (listOffset < maxListOffset)
                this.DownArrow.CurrentState = UpDownArrow.VariableState.DownActive;
            else
                this.DownArrow.CurrentState = UpDownArrow.VariableState.DownInactive;

            // Entry under the cursor. For example, row 3 at offset 5 gives 8, the last of the nine
            // abilities.
            int chosenSkill = charSelectY + listOffset;
            if (abilityMode && Y != 0)
            {
                this.Descriptor.DisplayAbility(chosenSkill, GlobalData.currHeroID, skillList);
            }
            else
            {
                int skill = chosenSkill;
                // On the header, the Descriptor shows the column's learned set, which is -1 when
                // none is learned.
                if (Y == 0)//display current skill
                {
                    if (part1)
                        skill = GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1;
                    else
                        skill = GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2;
                }
                this.Descriptor.DisplaySkill(skill, Y == 0);//inactive if displaying current skill
            }
        }

        /// <summary>
        /// The lock test reads the "LOCKED" text that RefreshData wrote to Button2, not the hero's
        /// level directly.
        /// </summary>
        private void MoveHorizontal()
        {
            if (Button2.TextDisplayDisplayText.Equals("LOCKED"))
            {
                GlobalData.audio.AddSFX("error");
            }
            else
            {
                // charSelectY and Y are kept when switching, so they apply to the other column's
                // list; the scroll offset starts again at the top.
                part1 = !part1;//switch between parts
                listOffset = 0;
                RefreshData();
                GlobalData.audio.AddSFX("click");
            }

        }

        /// <summary>
        /// In the list, up first moves the highlight, then scrolls, and from the top entry leaves
        /// to the header. From the header it wraps to the bottom entry, meaning the last row at the
        /// largest offset: for abilities, row 3 at offset 5 selects entry 8. The offset limit
        /// follows the abilityMode RefreshData last set for this column.
        /// </summary>
        private void MoveUp()
        {
            if (Y == 1)
            {
                if (charSelectY > 0)
                    charSelectY--;
                else if (listOffset > 0)
                    listOffset--;
                else
                    Y = 0;
                RefreshData();
                GlobalData.audio.AddSFX("click");
            }
            else// Y= =0
            {
                Y = 1;//change objects
                charSelectY = CharSelectList.Count-1;
                int maxListOffset =0;
                if (abilityMode)
                    maxListOffset = MaxAbilities-(CharSelectList.Count);
                else
                    maxListOffset = MaxSkills-(CharSelectList.Count);
                listOffset = maxListOffset;
                RefreshData();
                GlobalData.audio.AddSFX("click");
            }
        }

        /// <summary>
        /// From the header, down enters the list on whatever row and offset were kept from before.
        /// In the list it moves the highlight down to the last row and then scrolls. For skill
        /// sets, row 3 at offset 8 is entry 11, and the next press returns to the header with the
        /// list back at the top.
        /// </summary>
        private void MoveDown()
        {
            //what is shown on the lowest label
            int maxListOffset = 0;
            if (abilityMode)
                maxListOffset = MaxAbilities - (CharSelectList.Count);
            else
                maxListOffset = MaxSkills - (CharSelectList.Count);

            if (Y == 0)
            {
                GlobalData.audio.AddSFX("click");
                Y++;//change objects
                RefreshData();
            }
            else
            {
                if (charSelectY < CharSelectList.Count -1)
                {
                    charSelectY++;
                    RefreshData();
                    GlobalData.audio.AddSFX("click");
                }
                else
                {
                    listOffset++;
                    // Once the offset passes the maximum it returns to the header, so the offset
                    // never stays above maxListOffset.
                    if (listOffset > maxListOffset)
                    {
                        listOffset = 0;
                        Y = 0;
                        charSelectY = 0;
                    }
                    RefreshData();
                    GlobalData.audio.AddSFX("click");
                }

            }
        }

        /// <summary>
        /// Takes one point back from the highlighted ability in the selected column. Above one
        /// point it refunds 1. At exactly one point it unlearns the ability and refunds the 3 that
        /// Select charges to learn it, so an ability at 4 points returns 1 + 1 + 1 + 3 = 6, what it
        /// cost. At zero points it only plays the error sound.
        /// </summary>
        private void Realloc()
        {
            if (Y == 1 && abilityMode)
            {
                int heroID = GlobalData.currHeroID;
                int skill = -1;
                // i indexes the column's nine-entry skillPoints list, from 0 to 8.
                int i = charSelectY;
                i += listOffset;
                if (part1)
                {
                    skill =  GlobalData.saveData.HeroData[heroID].skill1;
                    if (GlobalData.saveData.HeroData[heroID].skillPoints1[i] > 1)
                    {
                        GlobalData.audio.AddSFX("accept");
                        GlobalData.saveData.HeroData[heroID].skillPoints1[i]--;
                        GlobalData.saveData.HeroData[heroID].abilityPoints++;
                        RefreshData();
                    }
                    else if (GlobalData.saveData.HeroData[heroID].skillPoints1[i] == 1)
                    {
                        // HasDependency reflects the entry RefreshData last gave the Descriptor.
                        // That entry is the same row plus offset, so the check applies to the
                        // highlighted ability.
                        if (this.Descriptor.HasDependency)
                        {
                            GlobalData.audio.AddSFX("error");
                        }
                        else
                        {
                            GlobalData.audio.AddSFX("accept");
                            GlobalData.saveData.HeroData[heroID].skillPoints1[i]--;
                            GlobalData.saveData.HeroData[heroID].abilityPoints += 3;
                            // Global ability index; for example, skill set 1, slot 5 gives 14. Any
                            // of the four buttons holding it is cleared, so no button keeps an
                            // unlearned ability.
                            int TempAbility = (skill * MaxAbilities) + i;
                            if (GlobalData.saveData.HeroData[heroID].abilityA == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityA = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityB == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityB = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityX == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityX = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityY == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityY = -1;
                            RefreshData();
                        }
                    }
                    else
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                }
                else
                {
                    // Same steps as above, using the second column's skill2 and skillPoints2.
                    skill =  GlobalData.saveData.HeroData[heroID].skill2;
                    if (GlobalData.saveData.HeroData[heroID].skillPoints2[i] > 1)
                    {
                        GlobalData.audio.AddSFX("accept");
                        GlobalData.saveData.HeroData[heroID].skillPoints2[i]--;
                        GlobalData.saveData.HeroData[heroID].abilityPoints++;
                        RefreshData();
                    }
                    else if (GlobalData.saveData.HeroData[heroID].skillPoints2[i] == 1)
                    {
                        if (this.Descriptor.HasDependency)
                        {
                            GlobalData.audio.AddSFX("error");
                        }
                        else
                        {
                            GlobalData.audio.AddSFX("accept");
                            GlobalData.saveData.HeroData[heroID].skillPoints2[i]--;
                            GlobalData.saveData.HeroData[heroID].abilityPoints += 3;
                            int TempAbility = (skill * MaxAbilities) + i;
                            if (GlobalData.saveData.HeroData[heroID].abilityA == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityA = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityB == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityB = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityX == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityX = -1;
                            if (GlobalData.saveData.HeroData[heroID].abilityY == TempAbility)
                                GlobalData.saveData.HeroData[heroID].abilityY = -1;
                            RefreshData();
                        }
                    }
                    else
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                }
            }
        }



        /// <summary>
        /// Acts only inside the list (Y 1); on a header, accept does nothing. In an ability list it
        /// learns, raises or binds the highlighted ability. In a skill set list it picks a new set
        /// for the selected column.
        /// </summary>
        private void Select()
        {
            if (Y == 1)
            {
                if (abilityMode)
                {
                    int heroID = GlobalData.currHeroID;
                    int skill = -1;
                    int i = charSelectY;		
                    i += listOffset;
                    if (part1)
                    {
                        skill =  GlobalData.saveData.HeroData[heroID].skill1;
                    }
                    else
                    {
                        skill =  GlobalData.saveData.HeroData[heroID].skill2;
                    }
                    // Checks run in order. First, a hero level below the ability's MinLevel is
                    // refused. Next, an unmet PreReq is refused: PreReq is a slot in the same set,
                    // indexes the column's skillPoints list, and is met once that slot holds at
                    // least one point. Only then is the ability learned or raised.
                    if (GlobalContent.Abilities[(skill*MaxAbilities) + i].MinLevel > GlobalData.saveData.HeroData[heroID].level)
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                    else if (GlobalContent.Abilities[(skill*MaxAbilities) + i].PreReq != -1
                        && (   (part1 && GlobalData.saveData.HeroData[heroID].skillPoints1[GlobalContent.Abilities[(skill*MaxAbilities) + i].PreReq] <= 0)
                            || (!part1 && GlobalData.saveData.HeroData[heroID].skillPoints2[GlobalContent.Abilities[(skill*MaxAbilities) + i].PreReq] <= 0)))
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                    else if (   (part1 && GlobalData.saveData.HeroData[heroID].skillPoints1[i] == 0)
                             || (!part1 && GlobalData.saveData.HeroData[heroID].skillPoints2[i] == 0))
                    {
                        // Learning is refused in bind mode. Only abilities that already have
                        // points can be bound.
                        if (GlobalData.BindAbilityMode)
                        {
                            GlobalData.audio.AddSFX("error");
                        }
                        else
                        {
                            int TempAbility = (skill*MaxAbilities) + i;
                            // Learning costs 3 points and gives the ability its first point.
                            if (GlobalData.saveData.HeroData[heroID].abilityPoints >= 3)//make sure you have the points to buy new abilities
                            {
                                GlobalData.saveData.HeroData[heroID].abilityPoints -= 3;
                                GlobalData.audio.AddSFX("accept");
                                if (part1)
                                    GlobalData.saveData.HeroData[heroID].skillPoints1[i]++;
                                else
                                    GlobalData.saveData.HeroData[heroID].skillPoints2[i]++;

                                // A newly learned active ability goes to the first empty button in
                                // the order A, B, X, Y. If all four are taken, it stays unbound.
                                if (!GlobalContent.Abilities[TempAbility].Passive)//if new skill is not passived add it to ability controls
                                {
                                    if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA == -1)
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA = TempAbility;
                                    else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB == -1)
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB = TempAbility;
                                    else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX == -1)
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX = TempAbility;
                                    else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY == -1)
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY = TempAbility;
                                }
                                RefreshData();
                            }
                            else
                            {
                                GlobalData.audio.AddSFX("error");
                            }
                        }
                    }
                    else
                    {
                        int TempAbility = (skill * MaxAbilities) + i;
                        // Binding puts the ability on the button named by GlobalData.BindButton
                        // and clears it from the other three, so it ends up on that one button
                        // only. The popup then saves and closes. Passive abilities cannot be
                        // bound.
                        if (GlobalData.BindAbilityMode)//bind ability to A/B/X/Y
                        {
                            if (!GlobalContent.Abilities[TempAbility].Passive)
                            {
                                // A BindButton other than "A", "B", "X" or "Y" matches no case,
                                // yet the reset, save and close below still run.
                                switch (GlobalData.BindButton)
                                {
                                    case "A":
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA = TempAbility;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY = -1;
                                        break;
                                    case "B":
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB = TempAbility;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY = -1;
                                        break;
                                    case "X":
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX = TempAbility;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY = -1;
                                        break;
                                    case "Y":
                                        GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityY = TempAbility;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityB = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityX = -1;
                                        if (GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA == TempAbility)
                                            GlobalData.saveData.HeroData[GlobalData.currHeroID].abilityA = -1;
                                        break;
                                }
                                GlobalData.BindButton = "Z";
                                GlobalData.BindAbilityMode = false;
                                GlobalData.Save();
                                GlobalData.audio.AddSFX("accept");
                                IsActivityFinished = true;
                                GlobalData.paused = false;
                            }
                            else
                            {
                                GlobalData.audio.AddSFX("error");
                            }
                        }
                        else
                        {
                            // Each further point costs 1 and is allowed only while the ability is
                            // below AbilityPointsLimit. With a limit of 13, an ability at 12 can
                            // reach 13 and then stops.
                            if (GlobalData.saveData.HeroData[heroID].abilityPoints >= 1 &&
                                ((part1 && GlobalData.saveData.HeroData[heroID].skillPoints1[i] < AbilityPointsLimit) || (!part1 && GlobalData.saveData.HeroData[heroID].skillPoints2[i] < AbilityPointsLimit)))//make sure you have the points and are below the max ability poitns per ability
                            {
                                if (part1)
                                    GlobalData.saveData.HeroData[heroID].skillPoints1[i]++;
                                else
                                    GlobalData.saveData.HeroData[heroID].skillPoints2[i]++;
                                GlobalData.audio.AddSFX("accept");
                                GlobalData.saveData.HeroData[heroID].abilityPoints--;
                                RefreshData();
                            }
                            else
                            {
                                GlobalData.audio.AddSFX("error");
                            }
                        }
                    }
                }
                else//learning new skills
                {
                    // The chosen set is row plus offset, 0 to 11, and may not equal the other
                    // column's set. A column with no set holds -1, which never matches.
                    if (part1 && GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2 == charSelectY + listOffset)//not allow same skill on part 1
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                    else if (part1)//replacing skill 1
                    {
                        // Choosing a set replaces the column's point list with nine zeros and
                        // sends the cursor back to the header. RefreshData then switches the
                        // column into ability mode.
                        GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1 = charSelectY + listOffset;//set to new skill
                        GlobalData.saveData.HeroData[GlobalData.currHeroID].skillPoints1 = new List<int>();
                        for(int i=0;i<MaxAbilities;i++)
                            GlobalData.saveData.HeroData[GlobalData.currHeroID].skillPoints1.Add(0);
                        GlobalData.audio.AddSFX("accept");
                        charSelectY = 0;
                        listOffset = 0;
                        Y = 0;
                    }
                    else if (GlobalData.saveData.HeroData[GlobalData.currHeroID].skill1 == charSelectY + listOffset)//not allow same skill on part 2
                    {
                        GlobalData.audio.AddSFX("error");
                    }
                    else//replacing skill 2
                    {
                        GlobalData.audio.AddSFX("accept");
                        // Same as for the first column, using skill2 and skillPoints2.
                        GlobalData.saveData.HeroData[GlobalData.currHeroID].skill2 = charSelectY + listOffset;//set to new skill
                        GlobalData.saveData.HeroData[GlobalData.currHeroID].skillPoints2 = new List<int>();
                        for(int i=0;i<MaxAbilities;i++)
                            GlobalData.saveData.HeroData[GlobalData.currHeroID].skillPoints2.Add(0);
                        listOffset = 0;
                        charSelectY = 0;
                        Y = 0;
                    }
                    // Runs after every branch, including the refused ones.
                    RefreshData();
                }
            }
        }
    }
}
