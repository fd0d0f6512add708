/*
 * Runs one frame of the Gameplay screen. It first pauses on focus loss, controller loss or the
 * pause input. Then, only while GlobalData.paused is false, it advances level time, adds scripted
 * ending text, fires and moves the marcher, minions and enemies, resolves collisions between
 * bodies, blasts and ground items, and reads ability and menu input. Screen fields carry state
 * between frames: currentLevel, levelOffset, endingLoaded, levelDefeated, okayForInput,
 * LevelEndTime and IsPaused, plus the entity lists that each pass reads and adds to. Order
 * matters: spawning and movement come before hit checks, hit checks come before ability use, and
 * RemoveFinished runs last. Every entity list is walked from its last index down, so a blast can
 * be moved out of EnemyBlastList mid-loop and newly added ground items are not visited in the same
 * pass.
 */
using System;
using FlatRedBall;
using FlatRedBall.Screens;
using MarchToTheMoon.DataTypes;
using MarchToTheMoon.Entities;

namespace MarchToTheMoon.Screens
{
    public partial class Gameplay : Screen
    {
        /// <summary>
        /// Called every frame; firstTimeCalled is not read here. The three pause sources
        /// (controller loss, window focus loss, pause input) do the same four steps. They set
        /// IsPaused, freeze the FlatRedBall instruction engine, open SkillPopUp and clear the
        /// DirectInput gamepad state.
        /// </summary>
        public void CustomActivity(bool firstTimeCalled)
        {
            #region Disconnected controller pause
            // A missing controller pauses only once. The IsPaused guard stops later frames from
            // reopening the popup while the controller stays missing. Unlike the focus check
            // below, this block does not return, so the rest of the frame still runs.
            if (Controls.ControllerDisconnected())
            {
                if (IsPaused == false)
                {
                    IsPaused = true;
                    FlatRedBall.Instructions.InstructionManager.PauseEngine();
                    LoadPopup(typeof(SkillPopUp).FullName, false);
                    Controls.ClearDirectInputGamepads();
                }
            }
            #endregion

            #region Xna lost focus
            // While the game window is inactive, the method returns here, before any gameplay,
            // pause-toggle or resume logic, so nothing advances until focus comes back. The popup
            // opens only if the game is not already globally paused and the screen has not already
            // flagged itself paused.
            if (FlatRedBall.FlatRedBallServices.Game.IsActive == false)
            {
                if (GlobalData.paused == false)
                {
                    if (IsPaused == false)
                    {
                        IsPaused = true;
                        FlatRedBall.Instructions.InstructionManager.PauseEngine();
                        LoadPopup(typeof(SkillPopUp).FullName, false);
                        Controls.ClearDirectInputGamepads();
                    }
                }
                return;
            }
            #endregion

            // Everything from here up to the pause-input region runs only while GlobalData.paused
            // is false. Level time, spawning, movement, collisions and ability input all stop
            // while that global flag is set.
            if (GlobalData.paused == false)
            {
                if(sayBossLine)
                {
                    // The boss voice line waits 1.6 s of pause-adjusted time after bossEnterTime
                    // and then plays once, because sayBossLine is cleared. rand.Next(1, 5) has an
                    // exclusive upper bound, so it picks one of boss_1 to boss_4.
                    if(ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - bossEnterTime > 1.6)
                    {
                        sayBossLine = false;
                        GlobalData.audio.AddSFX("boss_" + GlobalData.rand.Next(1, 5));
                    }
                }
                // LevelTime only grows on unpaused frames. The ending branches below use LevelTime
                // - LevelStartTime as the base time for the entries they schedule.
                LevelTime += TimeManager.SecondDifference;
                // The back sprite starts fading 0.2 s after backStartTime. Testing AlphaRate == 0
                // makes this fire only once, because afterwards the rate is -0.5. At -0.5 alpha
                // per second, a fully opaque sprite takes 2 s to disappear.
                if (BackSprite.AlphaRate == 0 && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - backStartTime > .200f)
                {
                    BackSprite.AlphaRate = -.5f;
                }
                // The level message starts fading 3 s after LevelStartTime. The NotFading test
                // keeps BeginFading from being restarted on every later frame.
                if (LevelMessage.NotFading() && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - LevelStartTime > 3)
                {
                    LevelMessage.BeginFading();
                }
                // UpdateLevel runs before the clear check. That check treats levelOffset reaching
                // currentLevel.Count as every level entry having been handled.
                UpdateLevel();
                // Check for clear screen.
                if (levelOffset >= currentLevel.Count && Enemies.Count == 0 && Strings.Count == 0 && levelDefeated == false && TheMarcher.isDead == false)
                {
                    // Handle the ending level
                    if (endingLoaded == false && GlobalData.currLevelID == 31 && currentLevel.Count == 58)
                    {
                        // Each ending branch needs endingLoaded to be false and currentLevel.Count
                        // to be exactly 58. After it adds entries, Count no longer matches and
                        // endingLoaded is true, so it can add only once. timeHolder is the elapsed
                        // level time at the clear, and each Distance is timeHolder plus an offset.
                        // Example: a clear at 120.0 gives Distances 123, 125, … 139 for these nine
                        // lines.
                        float timeHolder = (float)(LevelTime - LevelStartTime);
                        // First three ending
                        LevelData tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 3;
                        tempLevelData.Output = "And thus was the menace to the moon defeated.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 5;
                        tempLevelData.Output = "The aliens returned to the moon.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 7;
                        tempLevelData.Output = "The land returned to peace.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 9;
                        tempLevelData.Output = "The aliens looked at the mess of space animals.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 11;
                        tempLevelData.Output = "And had a barbecue.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 13;
                        tempLevelData.Output = "It was really yummy.";
                        currentLevel.Add(tempLevelData);
                        // Last three ending
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 15;
                        tempLevelData.Output = "While marching home from the moon,";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 17;
                        tempLevelData.Output = "our hero accidentally stepped on a reset button.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 19;
                        tempLevelData.Output = "Now entering HERO MODE.";
                        currentLevel.Add(tempLevelData);
                        // With endingLoaded set, the next clear of this level skips every ending
                        // branch and reaches the final branch, which sets levelDefeated.
                        endingLoaded = true;
                    }
                    else if (endingLoaded == false && GlobalData.currLevelID == 63 && currentLevel.Count == 58)
                    {
                        // This uses the same scheduling as the first ending: nine lines at offsets
                        // 3, 5, … 19 after the clear time.
                        float timeHolder = (float)(LevelTime - LevelStartTime);
                        // First three ending
                        LevelData tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 3;
                        tempLevelData.Output = "Our hero smiled as he gazed at the earth.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 5;
                        tempLevelData.Output = "He had struggled and fought valiently,";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 7;
                        tempLevelData.Output = "and the dread menace had been defeated.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 9;
                        tempLevelData.Output = "He had become a hero.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 11;
                        tempLevelData.Output = "Leaving the alien barbecue behind, he began his march home.";
                        currentLevel.Add(tempLevelData);
                        // Last part
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 13;
                        tempLevelData.Output = ". . .";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 15;
                        tempLevelData.Output = "And he stepped on the reset button again.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 17;
                        tempLevelData.Output = "Be more careful next time, okay?";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 19;
                        tempLevelData.Output = "Now entering TERROR MODE.";
                        currentLevel.Add(tempLevelData);
                        endingLoaded = true;
                    }
                    #region Insane Flag
                    else if (endingLoaded == false && GlobalData.currLevelID == 95 && currentLevel.Count == 58)
                    {
                        // This ending adds twenty entries with uneven spacing. Offsets run 3 to 23
                        // in steps of 2, then 25.5, then 27 to 32 one apart, then 34 and 37. The
                        // last line is therefore due 37 after the clear time.
                        float timeHolder = (float)(LevelTime - LevelStartTime);
                        // First three ending
                        LevelData tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 3;
                        tempLevelData.Output = "Haunted by what he had done, the hero(?) left.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 5;
                        tempLevelData.Output = "He spent the rest of his life in space . . .";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 7;
                        tempLevelData.Output = "searching . . .";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 9;
                        tempLevelData.Output = "but he never found another reset button.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 11;
                        tempLevelData.Output = "With both him and the Space Animals gone . . .";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 13;
                        tempLevelData.Output = "The aliens prepared to take over the earth.";
                        currentLevel.Add(tempLevelData);

                        // End credits
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 15;
                        tempLevelData.Output = ". . .";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 17;
                        tempLevelData.Output = "Game Design / Programming / Art / SFX / Music / Etc.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 19;
                        tempLevelData.Output = "Dana 'Quill' Okafor";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 21;
                        tempLevelData.Output = "FlatRedBall Engine and Programming Help";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 23;
                        tempLevelData.Output = "Sam Rivera";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 25.5f;
                        tempLevelData.Output = "Testing";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 27;
                        tempLevelData.Output = "Alex Morgan";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 28;
                        tempLevelData.Output = "Chris Taylor";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 29;
                        tempLevelData.Output = "Pat \"Nimbus\" Lee";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 30;
                        tempLevelData.Output = "Jordan Blake";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 31;
                        tempLevelData.Output = "Robin Ellis";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 32;
                        tempLevelData.Output = "Casey Hart";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 34;
                        tempLevelData.Output = "The story continues in...";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 37;
                        tempLevelData.Output = "March from the Moon";
                        currentLevel.Add(tempLevelData);
                        endingLoaded = true;
                    }
                    #endregion
                    else if (TheMarcher.saveInfo.experience == 0 && endingLoaded == false && GlobalData.currLevelID == 0)
                    {
                        // No EXP penalty ending
                        float timeHolder = (float)(LevelTime - LevelStartTime);
                        // Reached on level ID 0 when the clear happens with zero experience. The
                        // nine hint lines added here delay the final clear until levelOffset has
                        // passed them.
                        LevelData tempLevelData = new LevelData();
                        tempLevelData = new LevelData();
                        // Unlike the level endings, the first hint line is due at the clear time
                        // itself with no offset. Later lines follow every 2, ending at +16.
                        tempLevelData.Distance = timeHolder;
                        tempLevelData.Output = "You didn't kill anything...";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 2;
                        // Key names come from Controls.GetString for the current bindings, so the
                        // hints show whatever the player has bound to each action.
                        tempLevelData.Output = "Press " + Controls.GetString(Controls.BindingAction.Pause) + " to learn a skillset.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 4;
                        tempLevelData.Output = "Learn an ability by selecting it and pressing " + Controls.GetString(Controls.BindingAction.Accept) + ".";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 6;
                        tempLevelData.Output = "Use the ability by pressing " + Controls.GetString(Controls.BindingAction.Ability_1) + ".";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 8;
                        tempLevelData.Output = "There are other ability buttons.";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 10;
                        tempLevelData.Output = "Ability 2: " + Controls.GetString(Controls.BindingAction.Ability_2) + ".";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 12;
                        tempLevelData.Output = "Ability 3: " + Controls.GetString(Controls.BindingAction.Ability_3) + ".";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 14;
                        tempLevelData.Output = "Ability 4: " + Controls.GetString(Controls.BindingAction.Ability_4) + ".";
                        currentLevel.Add(tempLevelData);
                        tempLevelData = new LevelData();
                        tempLevelData.Distance = timeHolder + 16;
                        tempLevelData.Output = "You should replay this level and get some experience.";
                        currentLevel.Add(tempLevelData);
                        // endingLoaded also records that these nine hint lines were added. The
                        // trimming checks in the final branch and in the pause-exit code depend on
                        // that.
                        endingLoaded = true;
                    }
                    else if (TheMarcher.saveInfo.experience != 0 || endingLoaded == true || GlobalData.currLevelID != 0)
                    {
                        // This condition is the exact negation of the previous branch's, so every
                        // clear that no earlier branch took lands here. When endingLoaded is set
                        // and experience is still zero, the last nine entries are removed. Nine is
                        // the count the zero-experience branch adds, so the list returns to its
                        // earlier length.
                        if(endingLoaded == true && TheMarcher.saveInfo.experience == 0)
                        {
                            currentLevel.RemoveRange(currentLevel.Count - 9, 9);
                        }
                        // levelDefeated blocks the clear check from running again and starts the
                        // victory sequence. LevelEndTime is the reference point for its 1 s and 2
                        // s delays.
                        levelDefeated = true;
                        LevelEndTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    }
                }
                // One second after the clear, the victory screen appears, unless the kills comment
                // is visible or the Unlocker is active. If VictoryScreen starts an unlock, the
                // victory screen is hidden again. Resetting LevelEndTime makes the 2 s wait below
                // count from this moment.
                if(levelDefeated == true && KillsComment.Visible == false && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - LevelEndTime >= 1 && Unlocker.IsActive == false)
                {
                    VictoryScreen();
                    if(Unlocker.IsActive)
                    {
                        VanishVictoryScreen();
                    }
                    LevelEndTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                }
                // Check for already defeated.
                if (levelDefeated == true && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - LevelEndTime >= 2 && Unlocker.IsActive == false)
                {
                    // Two seconds after LevelEndTime, input is accepted and the menu buttons
                    // appear. The next-level button is shown below level 95 but hidden again from
                    // demoMaxLevels upward. When both tests apply, the later assignment wins.
                    okayForInput = true;
                    // The point of this is to actually go somewhere.
                    if (GlobalData.currLevelID < 95)
                    {
                        ButtonA.Visible = true;
                    }
                    if (GlobalData.currLevelID >= demoMaxLevels)
                    {
                        ButtonA.Visible = false;
                    }
                    ButtonB.Visible = true;
                    ButtonY.Visible = true;
                    // With the XInput help display, the button labels are left unchanged. Other
                    // input types get their bound key names written into the labels.
                    if (Controls.HelpDisplayType != Controls.InputType.XInput)
                    {
                        ButtonA.DisplayText = "'" + Controls.GetString(Controls.BindingAction.Accept) + "' - play next level";
                        ButtonB.DisplayText = "'" + Controls.GetString(Controls.BindingAction.Cancel) + "' - level select";
                        ButtonY.DisplayText = "'" + Controls.GetString(Controls.BindingAction.Replay) + "' - replay this level";
                    }
                }
                // Only one menu action is read per frame, in this order: Accept, then Cancel, then
                // Replay. At a level ID below 95 but at or above demoMaxLevels, a pushed Accept
                // takes its branch and does nothing. Cancel and Replay are then not checked on
                // that frame.
                if (levelDefeated == true && okayForInput == true)
                {
                    if (GlobalData.currLevelID < 95 && Controls.Input_Accept(Controls.ButtonMethod.Pushed))
                    {
                        if (GlobalData.currLevelID < demoMaxLevels)
                        {
                            // The next level starts by raising the global level ID and then
                            // reloading Gameplay.
                            GlobalData.currLevelID++;
                            if (GlobalData.currLevelID == 96)
                            {
                                GlobalData.currLevelID = 0;
                            }
                            Controls.ClearDirectInputGamepads();
                            MoveToScreen(typeof(Gameplay).FullName);
                        }
                    }
                    else if (Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
                    {
                        Controls.ClearDirectInputGamepads();
                        // Cancel goes to LevelSelect and leaves currLevelID unchanged.
                        MoveToScreen(typeof(LevelSelect).FullName);
                    }
                    else if (Controls.Input_Replay())
                    {
                        Controls.ClearDirectInputGamepads();
                        // Replay reloads Gameplay without touching currLevelID, so the same level
                        // starts over.
                        MoveToScreen(typeof(Gameplay).FullName);
                    }
                }
                UpdateHUD();
                // After death, once deathMessageShown is set, a retry prompt is added every 10 s
                // of pause-adjusted time since LevelEndTime. LevelEndTime is reset each time to
                // time the next repeat. okayForInput is set together with the first prompt.
                if(TheMarcher.isDead && deathMessageShown)
                {
                    if(ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - LevelEndTime > 10)
                    {
                        LevelEndTime = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        if (Controls.HelpDisplayType == Controls.InputType.XInput)
                        {
                            // The XInput prompt uses fixed A and B labels. The other branch spells
                            // out the keys bound to Accept and Cancel.
                            AddString("'A' to retry level, 'B' to go to level select.", 0, 0);
                        }
                        else
                        {
                            AddString("'" + Controls.GetString(Controls.BindingAction.Accept) + "' to retry level, '" + Controls.GetString(Controls.BindingAction.Cancel) + "' to go to level select.", 0, 0);
                        }
                        okayForInput = true;
                    }
                    if(okayForInput == true)
                    {
                        // Both choices save. Cancel saves before moving to LevelSelect. Accept
                        // requests the Gameplay reload first and then saves, keeping the same
                        // level ID.
                        if(Controls.Input_Cancel(Controls.ButtonMethod.Pushed))
                        {
                            GlobalData.Save();
                            Controls.ClearDirectInputGamepads();
                            MoveToScreen(typeof(LevelSelect).FullName);
                        }
                        else if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
                        {
                            MoveToScreen(typeof(Gameplay).FullName);
                            GlobalData.Save();
                        }
                    }
                }
                #region Update stuff if alive
                // All spawning, movement and body-contact logic in this region is skipped once the
                // marcher is dead.
                if (TheMarcher.isDead == false)
                {
                    #region Low HP
                    // The low-HP voice plays once, because saidLowHP is not cleared in this
                    // method; recovering and dropping low again stays silent. rand.Next(1, 3)
                    // picks low_hp_1 or low_hp_2.
                    if(saidLowHP == false && TheMarcher.LowHP())
                    {
                        saidLowHP = true;
                        GlobalData.audio.AddSFX("low_hp_" + GlobalData.rand.Next(1, 3));
                    }
                    #endregion
                    // I hate these character hacks.
                    #region Fire walking
                    if(TheMarcher.IsFireWalking() && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - TheMarcher.lastTimeGroundMade > .1)
                    {
                        // While fire walking, a type-13 ground item is dropped at the marcher's
                        // position at most once every 0.1 s of pause-adjusted time. It uses the
                        // fire-walking power and half of FireWalkingTime. It goes into
                        // GroundItemList before the ground-collision pass, so that pass sees it
                        // this same frame.
                        GroundItem tempGroundItem = new GroundItem(this.ContentManagerName, false);
                        tempGroundItem.Create(13, TheMarcher.FireWalkingPower(), 1, TheMarcher.FireWalkingTime() / 2, true, TheMarcher.X, TheMarcher.Y, 0);
                        tempGroundItem.AddToManagers(Layer2D);
                        GroundItemList.Add(tempGroundItem);

                        // Stamping lastTimeGroundMade starts the 0.1 s throttle over again.
                        TheMarcher.lastTimeGroundMade = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    }
                    #endregion
                    #region Check for blast
                    // A continuous-shot ability whose abilityID has no case in this switch spawns
                    // nothing.
                    if (TheMarcher.TimeForContinuousShot())
                    {
                        switch(TheMarcher.myContinuousBlast.abilityID)
                        {
                            case 88: // Gun Corpse dude
                                GlobalData.audio.AddSFX("gun_shot");
                                // The marcher's bullet copies the ability's number3 onto the blast
                                // and flies with SetVelocity(0, 450). It goes into
                                // MarcherBlastList, so the marcher-shot pass tests it against
                                // enemies.
                                Blast tempSpawnedBlast = new Blast(this.ContentManagerName, false);
                                tempSpawnedBlast.AbilityID = TheMarcher.myContinuousBlast.abilityID;
                                tempSpawnedBlast.Z = .004f;
                                tempSpawnedBlast.X = TheMarcher.X;
                                tempSpawnedBlast.Y = TheMarcher.Y;
                                tempSpawnedBlast.Number3 = TheMarcher.myContinuousBlast.number3;
                                tempSpawnedBlast.SetCollision(5, 8);
                                tempSpawnedBlast.SetArt("Bullet");
                                tempSpawnedBlast.Damage = TheMarcher.myContinuousBlast.AttackDamage1();
                                tempSpawnedBlast.AddToManagers(Layer2D);
                                tempSpawnedBlast.SetVelocity(0, 450);
                                this.MarcherBlastList.Add(tempSpawnedBlast);
                                break;
                        }
                    }
                    // Blasts with AbilityID 35 circle the marcher. Number3 holds the angle and
                    // grows by 6 radians per second, and the blast sits 32 units from the marcher
                    // at that angle. One full turn (2π) takes about 2π / 6 ≈ 1.05 s, for example
                    // about 63 frames at 60 frames per second.
                    for(int i = MarcherBlastList.Count - 1; i >= 0; i--)
                    {
                        if(MarcherBlastList[i].AbilityID == 35)
                        {
                            MarcherBlastList[i].Number3 += TimeManager.SecondDifference * 6;
                            MarcherBlastList[i].X = 32 * (float)Math.Cos(MarcherBlastList[i].Number3) + TheMarcher.X;
                            MarcherBlastList[i].Y = 32 * (float)Math.Sin(MarcherBlastList[i].Number3) + TheMarcher.Y;
                        }
                    }
                    #endregion
                
                    // Minions repeat the marcher's fire-walking and continuous-shot logic. Their
                    // bullets also go into MarcherBlastList, so they are tested against enemies
                    // like the marcher's own shots.
                    for (int i = Minions.Count - 1; i >= 0; i--)
                    {
                        #region Minions fire walking
                        if(Minions[i].IsFireWalking() && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - Minions[i].lastTimeGroundMade > .1)
                        {
                            GroundItem tempGroundItem = new GroundItem(this.ContentManagerName, false);
                            tempGroundItem.Create(13, Minions[i].FireWalkingPower(), 1, Minions[i].FireWalkingTime() / 2, true, Minions[i].X, Minions[i].Y, 0);
                            tempGroundItem.AddToManagers(Layer2D);
                            GroundItemList.Add(tempGroundItem);

                            Minions[i].lastTimeGroundMade = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        }
                        #endregion
                        #region Check for blast
                        if (Minions[i].TimeForContinuousShot())
                        {
                            switch(Minions[i].myContinuousBlast.abilityID)
                            {
                                case 88: // Gun Corpse dude
                                    GlobalData.audio.AddSFX("gun_shot");
                                    Blast tempSpawnedBlast = new Blast(this.ContentManagerName, false);
                                    tempSpawnedBlast.AbilityID = Minions[i].myContinuousBlast.abilityID;
                                    tempSpawnedBlast.Z = .004f;
                                    tempSpawnedBlast.X = Minions[i].X;
                                    tempSpawnedBlast.Y = Minions[i].Y;
                                    tempSpawnedBlast.SetCollision(5, 8);
                                    tempSpawnedBlast.SetArt("Bullet");
                                    tempSpawnedBlast.Damage = Minions[i].myContinuousBlast.AttackDamage1();
                                    tempSpawnedBlast.AddToManagers(Layer2D);
                                    tempSpawnedBlast.SetVelocity(0, 450);
                                    this.MarcherBlastList.Add(tempSpawnedBlast);
                                    break;
                            }
                        }
                        #endregion
                    }
                    for (int i = Enemies.Count - 1; i >= 0; i--)
                    {
                        #region Check for enemy poison walking
                        // Poison walking drops a type-36 ground item at most every 0.25 s. The
                        // argument before the position is false here, where the fire-walking items
                        // pass true.
                        if(Enemies[i].IsPoisonWalking() && ScreenManager.CurrentScreen.PauseAdjustedCurrentTime - Enemies[i].lastTimeGroundMade > .25f)
                        {
                            GroundItem tempGroundItem = new GroundItem(this.ContentManagerName, false);
                            tempGroundItem.Create(36, Enemies[i].PoisonWalkingPower(), 1, Enemies[i].PoisonWalkingTime() / 2, false, Enemies[i].X, Enemies[i].Y, 0);
                            tempGroundItem.AddToManagers(Layer2D);
                            GroundItemList.Add(tempGroundItem);

                            Enemies[i].lastTimeGroundMade = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        }
                        #endregion
                        #region Enemy moving
                        // Clear then check.
                        Enemies[i].ClearCollisionStatuses();
                        // Collision statuses are reset before the enemy may start a new move
                        // toward the marcher's current position.
                        if(Enemies[i].ReadyToMove())
                        {
                            Enemies[i].StartMove(TheMarcher.X, TheMarcher.Y);
                        }
                        #endregion
                        #region Check for Enemy-Marcher hugging
                        // On body contact, a dashing marcher deals dash damage. This is skipped if
                        // the enemy has already recorded the marcher's DamagerID as dodged.
                        // Otherwise the enemy's Attack is applied to the marcher. The hurt sound,
                        // one of hurt_1 to hurt_4, plays only when damage landed and the marcher
                        // survived.
                        if (Enemies[i].Collision.CollideAgainst(TheMarcher.Collision))
                        {
                            if(TheMarcher.IsDashing())
                            {
                                if(Enemies[i].dodgedBlasts.ContainsKey(TheMarcher.DamagerID) == false)
                                {
                                    Enemies[i].TakeDamage(TheMarcher.DashDamage(), false, TheMarcher.DamagerID);
                                    GlobalData.audio.AddSFX("hit");
                                }
                            }
                            else
                            {
                                int attackResult = TheMarcher.TakeDamage(Enemies[i].Attack(), false, Enemies[i].DamagerID);
                                if(attackResult > 0 && TheMarcher.isDead == false)
                                {
                                    GlobalData.audio.AddSFX("hurt_" + GlobalData.rand.Next(1, 5));
                                }
                            }
                            // HAX
                            #region Bomb bot death
                            if (Enemies[i].Name.Equals("Bomb Bot"))
                            {
                                // A Bomb Bot that touches the marcher fires its ability 17 at its
                                // own position through UseAbility. It is then moved to Y = -1000
                                // so it stops overlapping the marcher on later frames.
                                Ability temp = Enemies[i].GetSuddenAbility(17);
                                UseAbility(temp, Enemies[i].X, Enemies[i].Y, false, Enemies[i]);
                                Enemies[i].Y = -1000;
                            }
                            #endregion
                        }
                        #endregion
                        #region Check for Enemy blast
                        // Enemy continuous shots go into EnemyBlastList. Their first SetVelocity
                        // argument is 1, where the hero-side bullets pass 0.
                        if (Enemies[i].TimeForContinuousShot())
                        {
                            switch(Enemies[i].myContinuousBlast.abilityID)
                            {
                                case 88: // Gun Corpse dude
                                    GlobalData.audio.AddSFX("gun_shot");
                                    Blast tempSpawnedBlast = new Blast(this.ContentManagerName, false);
                                    tempSpawnedBlast.AbilityID = Enemies[i].myContinuousBlast.abilityID;
                                    tempSpawnedBlast.Z = .004f;
                                    tempSpawnedBlast.X = Enemies[i].X;
                                    tempSpawnedBlast.Y = Enemies[i].Y;
                                    tempSpawnedBlast.SetCollision(5, 8);
                                    tempSpawnedBlast.SetArt("Bullet");
                                    tempSpawnedBlast.Damage = Enemies[i].myContinuousBlast.AttackDamage1();
                                    tempSpawnedBlast.AddToManagers(Layer2D);
                                    tempSpawnedBlast.SetVelocity(1, 450);
                                    this.EnemyBlastList.Add(tempSpawnedBlast);
                                    break;
                                case 132: // Greater milk brute
                                    // This shot plays no sound. Its collision box is 14 by 7 and
                                    // it moves at 350, slower than the 450 bullet.
                                    Blast tempSpawnedBlast2 = new Blast(this.ContentManagerName, false);
                                    tempSpawnedBlast2.AbilityID = Enemies[i].myContinuousBlast.abilityID;
                                    tempSpawnedBlast2.Z = .004f;
                                    tempSpawnedBlast2.X = Enemies[i].X;
                                    tempSpawnedBlast2.Y = Enemies[i].Y;
                                    tempSpawnedBlast2.SetCollision(14, 7);
                                    tempSpawnedBlast2.SetArt("A_MilkCannon");
                                    tempSpawnedBlast2.Damage = Enemies[i].myContinuousBlast.AttackDamage1();
                                    tempSpawnedBlast2.AddToManagers(Layer2D);
                                    tempSpawnedBlast2.SetVelocity(1, 350);
                                    this.EnemyBlastList.Add(tempSpawnedBlast2);
                                    break;
                                case 133: // Ion cannon laser
                                    GlobalData.audio.AddSFX("laser");
                                    // The ion cannon fires number2 / 2 lasers (integer division)
                                    // in one burst. The first SetVelocity argument is spread
                                    // evenly from 0 up to just under 2. For number2 = 10:
                                    // tempCounter = 5 and shotModifier = 0.4, giving 0, 0.4, 0.8,
                                    // 1.2 and 1.6. If number2 is below 2, tempCounter is 0, no
                                    // laser is made, and the float division gives infinity without
                                    // throwing.
                                    int tempCounter = (int)Enemies[i].myContinuousBlast.number2 / 2;
                                    float shotModifier = 2f / tempCounter;
                                    Blast tempSpawnedBlast3;
                                    float j;
                                    for (int k = 0; k < tempCounter; k++)
                                    {
                                        tempSpawnedBlast3 = new Blast(this.ContentManagerName, false);
                                        tempSpawnedBlast3.AbilityID = Enemies[i].myContinuousBlast.abilityID;
                                        tempSpawnedBlast3.Z = .004f;
                                        tempSpawnedBlast3.X = Enemies[i].X;
                                        tempSpawnedBlast3.Y = Enemies[i].Y;
                                        tempSpawnedBlast3.SetCollision(3.5f, 8);
                                        tempSpawnedBlast3.SetArt("Laser");
                                        tempSpawnedBlast3.Damage = Enemies[i].myContinuousBlast.AttackDamage1();
                                        tempSpawnedBlast3.AddToManagers(Layer2D);
                                        j = shotModifier * k;
                                        tempSpawnedBlast3.SetVelocity(j, 350);
                                        this.EnemyBlastList.Add(tempSpawnedBlast3);
                                    }
                                    break;
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                #region Check for blast hits
                // Enemy blasts are checked against minions and the marcher only while the marcher
                // is alive.
                if (TheMarcher.isDead == false)
                {
                    for (int i = EnemyBlastList.Count - 1; i >= 0; i--)
                    {
                        // An AbilityID 121 blast is stopped by minions. Every minion it overlaps
                        // is banished, and the blast is destroyed instead of being tested against
                        // the marcher.
                        bool blockedByPiper = false;
                        switch(EnemyBlastList[i].AbilityID)
                        {
                            case 121:
                                for (int j = Minions.Count - 1; j >= 0; j--)
                                {
                                    if (EnemyBlastList[i].Collision.CollideAgainst(Minions[j].Collision))
                                    {
                                        blockedByPiper = true;
                                        Minions[j].Banish();
                                    }
                                }
                                break;
                        }
                        if(blockedByPiper)
                        {
                            EnemyBlastList[i].Destroy();
                        }
                        else if (EnemyBlastList[i].Collision.CollideAgainst(TheMarcher.Collision) && TheMarcher.dodgedBlasts.ContainsKey(EnemyBlastList[i].DamagerID) == false)
                        {
                            // A blast is tested only if the marcher has not recorded its DamagerID
                            // as dodged. Evasion acts as a dodge chance: the hit lands when a roll
                            // in [0, 1) is at least Evasion. So Evasion 0.25 dodges about one hit
                            // in four, and 0 never dodges. A dodge is recorded by DamagerID, so
                            // that blast is not rolled against the marcher again.
                            if(TheMarcher.Evasion <= GlobalData.rand.NextDouble())
                            {
                                // After the evasion roll fails, an active mirror shield gets a
                                // second roll. A reflected blast is turned around and moved from
                                // EnemyBlastList to MarcherBlastList, and from then on it is
                                // tested against enemies. RemoveAt(i) leaves the indexes still to
                                // visit unchanged because the loop runs downward.
                                if(TheMarcher.IsMirrorShielding() && TheMarcher.MirrorShieldChance() > GlobalData.rand.NextDouble())
                                {
                                    EnemyBlastList[i].TurnAround();
                                    GlobalData.audio.AddSFX("mirror_shield_bounce");
                                    this.MarcherBlastList.Add(this.EnemyBlastList[i]);
                                    this.EnemyBlastList.RemoveAt(i);
                                }
                                else
                                {
                                    GetHitByBlast(TheMarcher, EnemyBlastList[i]);
                                }
                            }
                            else
                            {
                                TheMarcher.AddDodged(EnemyBlastList[i].DamagerID);
                            }
                        }
                    }
                }
                // Minion 47 damages by body contact with no evasion roll. On each frame it
                // overlaps an enemy that has not recorded its DamagerID as dodged, that enemy
                // takes the minion's AttackDamage.
                for (int i = Minions.Count - 1; i >= 0; i--)
                {
                    switch(Minions[i].MinionID)
                    {
                        case 47: // Dual gunner
                            for(int j = Enemies.Count - 1; j >= 0; j--)
                            {
                                if(Enemies[j].dodgedBlasts.ContainsKey(Minions[i].DamagerID) == false && Minions[i].Collision.CollideAgainst(Enemies[j].Collision))
                                {
                                    Enemies[j].TakeDamage(Minions[i].AttackDamage(), false, Minions[i].DamagerID);
                                    GlobalData.audio.AddSFX("hit");
                                }
                            }
                            break;
                    }
                }
                #endregion
                #region Check for ground item collisions
                // A rune's explosion is added at the end of GroundItemList, above the current
                // index, so this downward loop does not reach it until the next frame.
                for (int i = GroundItemList.Count - 1; i >= 0; i--)
                {
                    #region Check for the marcher with dash
                    // Obviously this is different because it is only the marcher and dash.
                    if (GroundItemList[i].MyGroundType == 0 && GroundItemList[i].StatusName == StatusManager.StatusName.Dash && GroundItemList[i].Collision.CollideAgainst(TheMarcher.Collision))
                    {
                        // Dash pads are checked only against the marcher, whatever ByHeroTeam
                        // says. They apply the pad's status, duration and power to the marcher.
                        TheMarcher.SetStatus(GroundItemList[i].StatusName, GroundItemList[i].StatusDuration, GroundItemList[i].Power);
                        if (GroundItemList[i].StatusName == StatusManager.StatusName.Dash)
                        {
                            GlobalData.audio.AddSFX("dash");
                        }
                    }
                    #endregion
                    #region Actually check for who the ground item hurts.
                    // With ByHeroTeam false, the item acts on the marcher. With true, it acts on
                    // every enemy it overlaps.
                    if (GroundItemList[i].ByHeroTeam == false)
                    {
                        if (GroundItemList[i].Collision.CollideAgainst(TheMarcher.Collision))
                        {
                            switch (GroundItemList[i].MyGroundType)
                            {
                                case GroundItem.GroundType.Damage:
                                    // Damage items also respect the dodge record: a DamagerID the
                                    // marcher has dodged deals no damage. Power is truncated to
                                    // int before damage is applied.
                                    if (TheMarcher.dodgedBlasts.ContainsKey(GroundItemList[i].DamagerID) == false)
                                    {
                                        int attackResult = TheMarcher.TakeDamage((int)GroundItemList[i].Power, false, GroundItemList[i].DamagerID);
                                        if (attackResult > 0 && TheMarcher.isDead == false)
                                        {
                                            GlobalData.audio.AddSFX("hurt_" + GlobalData.rand.Next(1, 5));
                                        }
                                    }
                                    // Ability 91 also pushes the marcher with CollideAgainstMove,
                                    // using mass 100 for the item and 0.5 for the marcher. The
                                    // marcher takes about 100 / 100.5 ≈ 99.5% of the separation,
                                    // and the item barely moves.
                                    if(GroundItemList[i].AbilityID == 91)
                                    {
                                        // NarrowCorpse ability, it's hax.
                                        GroundItemList[i].Collision.CollideAgainstMove(TheMarcher.Collision, 100, .5f);
                                    }
                                    break;
                                case GroundItem.GroundType.Status:
                                    TheMarcher.SetStatus(GroundItemList[i].StatusName, GroundItemList[i].StatusDuration, GroundItemList[i].Power);
                                    // A second status is applied only when Power2 is not 0; a
                                    // Power2 of 0 means the item carries just one status.
                                    if(GroundItemList[i].Power2 != 0)
                                    {
                                        TheMarcher.SetStatus(GroundItemList[i].StatusName2, GroundItemList[i].StatusDuration2, GroundItemList[i].Power2);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Hero-side items test every enemy they overlap, so one item can damage or
                        // give status to several enemies on the same frame.
                        for (int j = Enemies.Count - 1; j >= 0; j--)
                        {
                            if (GroundItemList[i].Collision.CollideAgainst(Enemies[j].Collision))
                            {
                                switch (GroundItemList[i].MyGroundType)
                                {
                                    #region Damage
                                    case GroundItem.GroundType.Damage:
                                        if (Enemies[j].dodgedBlasts.ContainsKey(GroundItemList[i].DamagerID) == false)
                                        {
                                            Enemies[j].TakeDamage((int)GroundItemList[i].Power, false, GroundItemList[i].DamagerID);
                                        }
                                        if (GroundItemList[i].AbilityID == 91)
                                        {
                                            // NarrowCorpse ability, it's hax.
                                            GroundItemList[i].Collision.CollideAgainstMove(Enemies[j].Collision, 100, .5f);
                                        }
                                        break;
                                    #endregion
                                    #region Status
                                    case GroundItem.GroundType.Status:
                                        Enemies[j].SetStatus(GroundItemList[i].StatusName, GroundItemList[i].StatusDuration, GroundItemList[i].Power);
                                        // The dash sound here is for enemies given a dash status.
                                        // The marcher's dash sound comes from the dash-pad block
                                        // above.
                                        if (GroundItemList[i].StatusName == StatusManager.StatusName.Dash)
                                        {
                                            GlobalData.audio.AddSFX("dash");
                                        }
                                        if (GroundItemList[i].Power2 != 0)
                                        {
                                            Enemies[j].SetStatus(GroundItemList[i].StatusName2, GroundItemList[i].StatusDuration2, GroundItemList[i].Power2);
                                        }
                                        break;
                                    #endregion
                                    #region Explosive rune
                                    // An explosive rune triggers once on the first enemy it
                                    // touches. It spawns a type-17 explosion with its own power
                                    // and duration, then destroys itself and ends the enemy loop
                                    // for this rune.
                                    case GroundItem.GroundType.ExplosiveRune:
                                        GlobalData.audio.AddSFX("explosion");
                                        GroundItem tempGroundItem = new GroundItem(this.ContentManagerName, false);
                                        tempGroundItem.Create(17, GroundItemList[i].Power, GroundItemList[i].StatusDuration, 1, true, GroundItemList[i].X, GroundItemList[i].Y, 0);
                                        tempGroundItem.AddToManagers(Layer2D);
                                        // The explosion takes the rune's Power and StatusDuration
                                        // and is placed at the rune's position.
                                        GroundItemList.Add(tempGroundItem);
                                        GroundItemList[i].Destroy();
                                        // Setting j to -1 ends the enemy loop, because the loop's
                                        // decrement makes it -2 before the j >= 0 test.
                                        j = -1;
                                        break;
                                    #endregion
                                }
                            }
                        }
                    }
                    #endregion

                    // These cases run whether or not any team collision happened: Healing items
                    // follow their owner, and Meals are checked against the marcher.
                    switch (GroundItemList[i].MyGroundType)
                    {
                        #region Healing
                        case GroundItem.GroundType.Healing:
                            // ConnectedMinion -1 ties the healing item to the marcher. Otherwise
                            // it follows the minion whose DamagerID matches. If no minion matches,
                            // the item stays where it is.
                            if (GroundItemList[i].ConnectedMinion == -1)
                            {
                                GroundItemList[i].X = TheMarcher.X;
                                GroundItemList[i].Y = TheMarcher.Y;
                            }
                            else
                            {
                                for (int j = Minions.Count - 1; j >= 0; j--)
                                {
                                    if (Minions[j].DamagerID == GroundItemList[i].ConnectedMinion)
                                    {
                                        GroundItemList[i].X = Minions[j].X;
                                        GroundItemList[i].Y = Minions[j].Y;
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Meal
                        case GroundItem.GroundType.Meal:
                            if (GroundItemList[i].Collision.CollideAgainst(TheMarcher.Collision))
                            {
                                // A meal heals 5% of HPMax, truncated; with HPMax 130 that is 6.5,
                                // healed as 6. It is destroyed on the first touch, and eat_1 or
                                // eat_2 plays.
                                TheMarcher.Heal((int)(TheMarcher.HPMax / 20.0f));
                                GroundItemList[i].Destroy();
                                GlobalData.audio.AddSFX("eat_" + GlobalData.rand.Next(1, 3));
                            }
                            break;
                        #endregion
                    }
                }
                #endregion
                #region Check for marcher shots
                // Each hero-side blast affects at most one enemy per frame. The inner loop breaks
                // on the first overlapping enemy, whether the blast hits, is dodged, or was dodged
                // before. Enemies are tried from the highest index down, so when several overlap,
                // the one with the highest index is picked.
                for (int i = MarcherBlastList.Count - 1; i >= 0; i--)
                {
                    for (int j = Enemies.Count - 1; j >= 0; j--)
                    {
                        if (MarcherBlastList[i].Collision.CollideAgainst(Enemies[j].Collision))
                        {
                            if (Enemies[j].dodgedBlasts.ContainsKey(MarcherBlastList[i].DamagerID) == true)
                            {
                                break;
                            }
                            // This follows the same evasion rule as for the marcher. The hit lands
                            // when the roll is at least the enemy's Evasion; otherwise the blast's
                            // DamagerID is added to that enemy's dodge record.
                            if (Enemies[j].Evasion <= GlobalData.rand.NextDouble())
                            {
                                GetHitByBlast(Enemies[j], MarcherBlastList[i]);
                            }
                            else
                            {
                                Enemies[j].AddDodged(MarcherBlastList[i].DamagerID);
                            }
                            break;
                        }
                    }
                }
                #endregion
                // Check for things to use.
                #region Use enemy ability and Marcher
                for (int i = Enemies.Count - 1; i >= 0; i--)
                {
                    // Enemies and minions use ready abilities only after every hit check. Any
                    // blast they add is first tested for collision on the next frame.
                    if(Enemies[i].CanUseAbility())
                    {
                        UseAbility(Enemies[i].GetUsableAbility(), Enemies[i].X, Enemies[i].Y, false, Enemies[i]);
                    }
                }
                for(int i = Minions.Count - 1; i >= 0 ; i--)
                {
                    if(Minions[i].CanUseAbility())
                    {
                        Ability myTempAbil = Minions[i].GetUsableAbility();
                        // Minion ability 16 skips UseAbility and becomes a FireWalking status on
                        // the minion, with number2 as the duration and AttackDamage1 as the power.
                        // The minion fire-walking block above turns that status into ground items
                        // on later frames.
                        if (myTempAbil.abilityID != 16)
                        {
                            UseAbility(myTempAbil, Minions[i].X, Minions[i].Y, true, Minions[i]);
                        }
                        else
                        {
                            // It's the minion faceman fire walking ability.
                            Minions[i].SetStatus(StatusManager.StatusName.FireWalking, myTempAbil.number2, myTempAbil.AttackDamage1());
                        }
                    }
                }
                #endregion

                // Marcher-side and enemy blasts whose TimeToMakeGround returns true are turned
                // into ground items by CreateGroundItem and then destroyed.
                for (int i = MarcherBlastList.Count - 1; i >= 0; i--)
                {
                    if(MarcherBlastList[i].TimeToMakeGround())
                    {
                        CreateGroundItem(MarcherBlastList[i]);
                        MarcherBlastList[i].Destroy();
                    }
                }
                for (int i = EnemyBlastList.Count - 1; i >= 0; i--)
                {
                    if (EnemyBlastList[i].TimeToMakeGround())
                    {
                        CreateGroundItem(EnemyBlastList[i]);
                        EnemyBlastList[i].Destroy();
                    }
                }

                #region Controller Calibration - in pause screen.
                // It's a hack, but whatevs.
                if(GlobalData.paused == false)
                {
                    // A BindButton of "Z" refreshes the marcher's abilities once and is then
                    // cleared to an empty string, so it acts as a one-time signal.
                    if(GlobalData.BindButton.Equals("Z"))
                    {
                        TheMarcher.UpdateAbilities(false);
                        GlobalData.BindButton = "";
                    }
                    // Holding the bind input while pushing an ability button opens SkillPopUp in
                    // bind mode for that slot. Ability3 maps to X, Ability4 to Y, Ability1 to A
                    // and Ability2 to B. The else-if chain takes only the first match in that
                    // order. The IsPaused test keeps a bind from starting while the screen is
                    // already paused.
                    if (Controls.Input_Bind() && IsPaused == false)
                    {
                        // Okay, this sucks.
                        if (Controls.Input_Ability3(Controls.ButtonMethod.Pushed))
                        {
                            GlobalData.BindButton = "X";
                            GlobalData.BindAbilityMode = true;
                            LoadPopup(typeof(SkillPopUp).FullName, false);
                            Controls.ClearDirectInputGamepads();
                            FlatRedBall.Instructions.InstructionManager.PauseEngine();
                            IsPaused = true;
                        }
                        else if (Controls.Input_Ability4(Controls.ButtonMethod.Pushed))
                        {
                            GlobalData.BindButton = "Y";
                            GlobalData.BindAbilityMode = true;
                            LoadPopup(typeof(SkillPopUp).FullName, false);
                            Controls.ClearDirectInputGamepads();
                            FlatRedBall.Instructions.InstructionManager.PauseEngine();
                            IsPaused = true;
                        }
                        else if (Controls.Input_Ability1(Controls.ButtonMethod.Pushed))
                        {
                            GlobalData.BindButton = "A";
                            GlobalData.BindAbilityMode = true;
                            LoadPopup(typeof(SkillPopUp).FullName, false);
                            Controls.ClearDirectInputGamepads();
                            FlatRedBall.Instructions.InstructionManager.PauseEngine();
                            IsPaused = true;
                        }
                        else if (Controls.Input_Ability2(Controls.ButtonMethod.Pushed))
                        {
                            GlobalData.BindButton = "B";
                            GlobalData.BindAbilityMode = true;
                            LoadPopup(typeof(SkillPopUp).FullName, false);
                            Controls.ClearDirectInputGamepads();
                            FlatRedBall.Instructions.InstructionManager.PauseEngine();
                            IsPaused = true;
                        }
                    }
                    #endregion
                    // Marcher using abilities.
                    #region Marcher using ability
                    // If player is blind, the face should have closed
                    if (TheMarcher.isDead == false && TheMarcher.IsBlind() == false && levelDefeated == false)
                    {
                        // Buttons 1 to 4 map to myAbilities[0] to [3]; none fire while the marcher
                        // is dead or blind, or after the level is defeated. Holding a button
                        // (Down) fires whenever CanUse allows, and the MP cost is paid after
                        // UseAbility. The low-MP sound needs both too little MP and the Pushed
                        // frame, so it plays once per press rather than on every held frame. If
                        // CanUse fails for another reason while MP is enough, nothing plays.
                        if (Controls.Input_Ability1(Controls.ButtonMethod.Down))
                        {
                            if (TheMarcher.myAbilities[0].CanUse(TheMarcher.MP))
                            {
                                UseAbility(TheMarcher.myAbilities[0], TheMarcher.X, TheMarcher.Y, true, TheMarcher);
                                TheMarcher.UseMagic(TheMarcher.myAbilities[0].MPCost);
                            }
                            else if (TheMarcher.myAbilities[0].EnoughMP(TheMarcher.MP) == false && Controls.Input_Ability1(Controls.ButtonMethod.Pushed))
                            {
                                GlobalData.audio.AddSFX("low_mp_" + GlobalData.rand.Next(1, 3));
                            }
                        }
                        if (Controls.Input_Ability2(Controls.ButtonMethod.Down))
                        {
                            if (TheMarcher.myAbilities[1].CanUse(TheMarcher.MP))
                            {
                                UseAbility(TheMarcher.myAbilities[1], TheMarcher.X, TheMarcher.Y, true, TheMarcher);
                                TheMarcher.UseMagic(TheMarcher.myAbilities[1].MPCost);
                            }
                            else if (TheMarcher.myAbilities[1].EnoughMP(TheMarcher.MP) == false && Controls.Input_Ability2(Controls.ButtonMethod.Pushed))
                            {
                                GlobalData.audio.AddSFX("low_mp_" + GlobalData.rand.Next(1, 3));
                            }
                        }
                        if (Controls.Input_Ability3(Controls.ButtonMethod.Down))
                        {
                            if (TheMarcher.myAbilities[2].CanUse(TheMarcher.MP))
                            {
                                UseAbility(TheMarcher.myAbilities[2], TheMarcher.X, TheMarcher.Y, true, TheMarcher);
                                TheMarcher.UseMagic(TheMarcher.myAbilities[2].MPCost);
                            }
                            else if (TheMarcher.myAbilities[2].EnoughMP(TheMarcher.MP) == false && Controls.Input_Ability3(Controls.ButtonMethod.Pushed))
                            {
                                GlobalData.audio.AddSFX("low_mp_" + GlobalData.rand.Next(1, 3));
                            }
                        }
                        if (Controls.Input_Ability4(Controls.ButtonMethod.Down))
                        {
                            if (TheMarcher.myAbilities[3].CanUse(TheMarcher.MP))
                            {
                                UseAbility(TheMarcher.myAbilities[3], TheMarcher.X, TheMarcher.Y, true, TheMarcher);
                                TheMarcher.UseMagic(TheMarcher.myAbilities[3].MPCost);
                            }
                            else if (TheMarcher.myAbilities[3].EnoughMP(TheMarcher.MP) == false && Controls.Input_Ability4(Controls.ButtonMethod.Pushed))
                            {
                                GlobalData.audio.AddSFX("low_mp_" + GlobalData.rand.Next(1, 3));
                            }
                        }
                    }
                    #endregion
                    // RemoveFinished runs last in the unpaused branch, after every pass that can
                    // destroy a blast or ground item.
                    RemoveFinished();
                }
            }

            #region Check for Pause
            // The pause input toggles the pause. From unpaused, it pauses like the other sources.
            // From paused, it clears IsPaused and refreshes the HUD ability icons from the four
            // saved ability slots. It calls Unlocker.UnlockHead(11) when skill2 is not -1 and then
            // unpauses the engine.
            if (Controls.Input_Pause())
            {
                if (IsPaused == false)
                {
                    IsPaused = true;
                    FlatRedBall.Instructions.InstructionManager.PauseEngine();
                    Controls.ClearDirectInputGamepads();
                    LoadPopup(typeof(SkillPopUp).FullName, false);
                }
                else
                {
                    IsPaused = false;
                    HUD.SetAbilities(TheMarcher.saveInfo.abilityA, TheMarcher.saveInfo.abilityB, TheMarcher.saveInfo.abilityX, TheMarcher.saveInfo.abilityY);
                    if (TheMarcher.saveInfo.skill2 != -1)
                    {
                        Unlocker.UnlockHead(11);
                    }
                    FlatRedBall.Instructions.InstructionManager.UnpauseEngine();
                }
            }
            #endregion

            #region Clear controller after leaving pause menu and exit.
            // If IsPaused is still set while GlobalData.paused is false, the screen resumes
            // itself. It clears IsPaused, refreshes the same unlock and HUD state as the pause
            // toggle, and unpauses the engine. Any pending ExitGame or RestartLevel request is
            // then handled.
            if (IsPaused == true && GlobalData.paused == false)
            {
                IsPaused = false;
                if (TheMarcher.saveInfo.skill2 != -1)
                {
                    Unlocker.UnlockHead(11);
                }
                HUD.SetAbilities(TheMarcher.saveInfo.abilityA, TheMarcher.saveInfo.abilityB, TheMarcher.saveInfo.abilityX, TheMarcher.saveInfo.abilityY);
                FlatRedBall.Instructions.InstructionManager.UnpauseEngine();
                if(GlobalData.ExitGame)
                {
                    // If the zero-experience hint lines were added but the level was never marked
                    // defeated, the final clear branch has not trimmed them yet. The last nine
                    // entries are removed here before leaving.
                    if (endingLoaded == true && TheMarcher.saveInfo.experience == 0 && levelDefeated == false)
                    {
                        currentLevel.RemoveRange(currentLevel.Count - 9, 9);
                    }
                    // ExitGame is cleared before moving so the request is not acted on a second
                    // time.
                    GlobalData.ExitGame = false;
                    Controls.ClearDirectInputGamepads();
                    MoveToScreen(typeof(LevelSelect).FullName);
                }
                if (GlobalData.RestartLevel)
                {
                    // This trims the same way as the exit path, for a restart requested from the
                    // pause menu before the level was defeated.
                    if (endingLoaded == true && TheMarcher.saveInfo.experience == 0 && levelDefeated == false)
                    {
                        currentLevel.RemoveRange(currentLevel.Count - 9, 9);
                    }
                    GlobalData.RestartLevel = false;
                    Controls.ClearDirectInputGamepads();
                    // Restart reloads Gameplay with currLevelID unchanged, so the same level
                    // starts over.
                    MoveToScreen(typeof(Gameplay).FullName);
                }
            }
            #endregion
        }
    }
}
