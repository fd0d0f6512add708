/*
 * Plays the game through a GameDriver in xUnit tests, reading the current screen's private fields
 * by reflection to check its state. StartToTitle points the save at a new temporary folder and
 * resets the static GlobalData before each boot, so saves and the chosen hero and level do not
 * carry over between tests. StartLevel goes on from the title through name entry, outfit and level
 * select into the first Gameplay level. Learn writes the hero's save data directly and then has
 * the marcher reload its stats and abilities, for tests that need particular abilities without
 * using the popup. EnemyOnTheMarcher places a chosen enemy on the marcher to test contact damage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MarchToTheMoon;
using MarchToTheMoon.DataTypes;
using MarchToTheMoon.Entities;
using MarchToTheMoon.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;
using EngineScreens = FlatRedBall.Screens.ScreenManager;

public class GameTests
{
    /// <summary>
    /// Only instance fields that are not public are searched; a private field declared in a base
    /// class is not found, and an unknown name makes GetValue fail on a null FieldInfo.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static FlatRedBall.Screens.Screen Current => EngineScreens.CurrentScreen;
    /// <summary>
    /// The hero is the save entry at GlobalData.currHeroID, which StartToTitle resets to 0.
    /// </summary>
    static HeroSave Hero => GlobalData.saveData.HeroData[GlobalData.currHeroID];
    static Marcher TheMarcher => Field<Marcher>(Current, "TheMarcher");
    static IList Enemies => Field<IList>(Current, "Enemies");
    static List<LevelData> Script => Field<List<LevelData>>(Current, "currentLevel");

    /// <summary>Starts the game as Program does, with its save in a fresh folder, and waits for the title.</summary>
    static GameDriver StartToTitle(List<string> screensSeen = null)
    {
        // A unique folder per run keeps each test's save file apart from every other.
        GlobalData.SaveFolder = Path.Combine(Path.GetTempPath(), "mttm-" + Guid.NewGuid().ToString("N"));
        // Clearing the loaded save makes the game build or load it anew instead of reusing a
        // previous test's data.
        GlobalData.saveData = null;
        GlobalData.currLevelID = 0;
        GlobalData.currHeroID = 0;
        var d = new GameDriver(new Game1());
        // The predicate runs on each poll, so it also records screen names in the order they are
        // first seen.
        Assert.True(d.Until(() =>
        {
            string name = Current?.GetType().Name;
            if (screensSeen != null && name != null && !screensSeen.Contains(name)) screensSeen.Add(name);
            return Current is TitleScreen;
        }, 1200));
        return d;
    }

    /// <summary>From the title: a new hero "BOB" in slot 1, the outfit, the level select, the first level.</summary>
    static GameDriver StartLevel(List<string> screensSeen = null)
    {
        var d = StartToTitle(screensSeen);
        d.Press(Keys.Enter);
        Assert.IsType<NewNameScreen>(Current);
        // B, O, B, Backspace, B types "BOB", which the first test asserts as the hero name.
        d.Press(Keys.B); d.Press(Keys.O); d.Press(Keys.B); d.Press(Keys.Back); d.Press(Keys.B);
        d.Press(Keys.Enter);
        Assert.IsType<OutfitSelectScreen>(Current);
        // Up then Right picks outfit color 1.
        d.Press(Keys.Up); d.Press(Keys.Right);
        d.Press(Keys.Enter);
        Assert.IsType<LevelSelect>(Current);
        d.Press(Keys.Enter);
        Assert.IsType<Gameplay>(Current);
        return d;
    }

    /// <summary>Space opens the skill popup; down, accept learns the first skill set, down, accept its first ability (slot A); space closes it.</summary>
    static void LearnArrowShot(GameDriver d)
    {
        d.Press(Keys.Space);
        // Opening the skill popup sets the global paused flag; closing it needs two frames before
        // play resumes.
        Assert.True(GlobalData.paused);
        d.Press(Keys.Down); d.Press(Keys.Enter);
        d.Press(Keys.Down); d.Press(Keys.Enter);
        d.Press(Keys.Space);
        d.Frames(2);
        Assert.False(GlobalData.paused);
    }

    /// <summary>Gives the hero level 17 and one point in each of the given abilities, bound to A, B, X in order, at full MP.</summary>
    static void Learn(int skill1, int skill2, params int[] ids)
    {
        Hero.level = 17;
        Hero.skill1 = skill1; Hero.skill2 = skill2;
        // Each skill set holds nine ability ids starting at set * 9; for set 11 that is 99 to 107,
        // so id 106 gets a point at index 7. A set of -1 gives ids -9 to -1, so every entry is 0.
        Hero.skillPoints1 = Enumerable.Range(skill1 * 9, 9).Select(id => ids.Contains(id) ? 1 : 0).ToList();
        Hero.skillPoints2 = Enumerable.Range(skill2 * 9, 9).Select(id => ids.Contains(id) ? 1 : 0).ToList();
        // Padding with -1 leaves the slots that no id was given empty; Learn(0, -1) clears all
        // three.
        int[] slots = ids.Concat(new[] { -1, -1, -1 }).ToArray();
        Hero.abilityA = slots[0]; Hero.abilityB = slots[1]; Hero.abilityX = slots[2];
        // The marcher does not see the direct save writes until its stats and abilities are
        // refreshed.
        TheMarcher.RefreshStats();
        TheMarcher.UpdateAbilities(true);
    }

    [Fact]
    public void StartLeadsThroughSplashesToTitleAndNewHeroPlaysFirstLevel()
    {
        var seen = new List<string>();
        using var d = StartLevel(seen);
        // The screens pass in this order, with no other screen between them.
        Assert.Equal(new[] { "CGSplashScreen", "FRBSplashScreen", "LoadingScreen", "TitleScreen" }, seen);
        Assert.Equal("BOB", Hero.name);
        Assert.Equal(1, Hero.color);
        Assert.Equal(0, GlobalData.currLevelID);
        Assert.Equal("Act 1 - Level 1", Field<LevelGreeting>(Current, "LevelMessage").Message);
        Assert.True(d.Until(() => Enemies.Count > 0, 300));
        var enemy = (Enemy)Enemies[0];
        Assert.Equal(GlobalContent.EnemyData[0].Name, enemy.Name);
        float y = enemy.Y;
        d.Frames(30);
        // The first spawned enemy, named from the first enemy data entry, moves down the screen.
        Assert.True(enemy.Y < y);
        // The marcher moves with the arrows.
        float x = TheMarcher.X;
        d.Hold(Keys.Right); d.Frames(20); d.Release(Keys.Right);
        Assert.True(TheMarcher.X > x + 20);
    }

    [Fact]
    public void SkillPopupLearnsRefundsAndTheAbilityFiresWithCostAndCooldown()
    {
        using var d = StartLevel();
        // A new hero starts with 3 ability points, and learning the first set and its first
        // ability uses all three.
        Assert.Equal(3, Hero.abilityPoints);
        LearnArrowShot(d);
        Assert.Equal(0, Hero.skill1);
        Assert.Equal(0, Hero.abilityA);
        Assert.Equal(1, Hero.skillPoints1[0]);
        Assert.Equal(0, Hero.abilityPoints);

        // Refund in the popup: the last point of an ability gives back 3 and frees its slot; learning again takes them.
        d.Press(Keys.Space);
        d.Press(Keys.Down);
        d.Press(Keys.OemMinus);
        Assert.Equal(3, Hero.abilityPoints);
        Assert.Equal(-1, Hero.abilityA);
        d.Press(Keys.Enter);
        Assert.Equal(0, Hero.abilityA);
        d.Press(Keys.Space);
        d.Frames(2);

        var blasts = Field<IList>(Current, "MarcherBlastList");
        int mp = TheMarcher.MP;
        // J uses slot A; the first frame spawns one blast and takes the ability's MP cost.
        d.Hold(Keys.J); d.Frames(1);
        Assert.Single(blasts);
        Assert.Equal(mp - GlobalContent.Abilities[0].MPCost, TheMarcher.MP);
        d.Frames(5);
        Assert.Single(blasts); // still cooling down
        d.Release(Keys.J);
        Ability arrow = TheMarcher.myAbilities[0];
        Assert.True(arrow.cooldownCurr < arrow.cooldownMax);
        // cooldownMax is in milliseconds, so it is turned into seconds and 0.1 s is added for
        // margin.
        d.Seconds(arrow.cooldownMax / 1000.0 + .1);
        Assert.False(arrow.CanUse(0)); // ready, but 0 MP does not pay for it
        Assert.True(arrow.CanUse(TheMarcher.MP));

        // Bind + ability 2 opens the popup in bind mode: accept on the learned ability puts it on B.
        d.Hold(Keys.RightShift); d.Press(Keys.K); d.Release(Keys.RightShift);
        Assert.True(GlobalData.BindAbilityMode);
        // In bind mode, accepting the learned ability moves it from slot A to slot B.
        d.Press(Keys.Down); d.Press(Keys.Enter);
        Assert.Equal(0, Hero.abilityB);
        Assert.Equal(-1, Hero.abilityA);
        d.Frames(2);

        // After a second in the popup, Q leaves the level for the level select.
        d.Press(Keys.Space);
        d.Seconds(1.1);
        d.Press(Keys.Q);
        d.Frames(2);
        Assert.IsType<LevelSelect>(Current);
    }

    [Fact]
    public void DeathShowsTheMessageAndCancelGoesToLevelSelect()
    {
        using var d = StartLevel();
        // A five-second shield makes 50 damage deal nothing.
        TheMarcher.SetStatus(StatusManager.StatusName.Shield, 5, 0);
        Assert.Equal(0, TheMarcher.TakeDamage(50, false, -1));
        TheMarcher.Heal(1000);
        // 5.1 s outlasts the shield, so the next hit counts in full.
        d.Seconds(5.1);
        TheMarcher.SetStatus(StatusManager.StatusName.Sores, 5, .5f);
        // With sores at 0.5, 50 damage becomes 50 * 1.5 = 75.
        Assert.Equal(75, TheMarcher.TakeDamage(50, false, -1)); // shield over, sores +50%
        Assert.True(TheMarcher.TookDamage);
        TheMarcher.TakeDamage(1000, false, -2); // -1 hit within the second takes nothing
        Assert.True(TheMarcher.isDead);
        d.Frames(2);
        // The death messages are kept in the screen's Strings list and tracked there.
        var strings = Field<IList>(Current, "Strings");
        Assert.Contains(strings.Cast<FlatRedBall.Graphics.Text>(), t => t.DisplayText == "YOU HAVE DIED");
        // The retry prompt comes after the fade; opening and closing the skill popup after that
        // must not add a second death message.
        Assert.True(d.Until(() => strings.Cast<FlatRedBall.Graphics.Text>().Any(t => t.DisplayText.Contains("to retry level")), 400));
        // The skill popup opened and closed after the fade shows the message no second time.
        d.Press(Keys.Space); d.Press(Keys.Space);
        Assert.Single(strings.Cast<FlatRedBall.Graphics.Text>(), t => t.DisplayText == "YOU HAVE DIED");
        d.Press(Keys.Escape);
        Assert.IsType<LevelSelect>(Current);
    }

    [Fact]
    public void ClearingALevelGivesExperienceTokensAndEnterPlaysTheNext()
    {
        using var d = StartLevel();
        // The test takes the script entries after the first two that have no Output as the level's
        // enemy total.
        int total = Script.Skip(2).Count(l => l.Output == null);
        Assert.True(d.Until(() =>
        {
            // Every enemy on screen is marked dead each frame until all of them have been counted
            // and removed.
            foreach (Enemy e in Enemies) e.isDead = true;
            return Field<int>(Current, "totalEnemies") == total && Enemies.Count == 0;
        }, 2000));
        Assert.True(Hero.experience > 0);
        bool shown = d.Until(() => Field<FlatRedBall.Graphics.Text>(Current, "ButtonA").Visible, 1500);
        // The failure message dumps the end-of-level state to show why the continue prompt did not
        // appear.
        Assert.True(shown, Field<int>(Current, "levelOffset") + "/" + Script.Count + " strings " + Field<IList>(Current, "Strings").Count
            + " defeated " + Field<bool>(Current, "levelDefeated") + " dead " + TheMarcher.isDead + " unlock " + Field<Unlocker>(Current, "Unlocker").IsActive
            + " comment " + Field<FlatRedBall.Graphics.Text>(Current, "KillsComment").Visible);
        Assert.Equal(total + " / " + total, Field<FlatRedBall.Graphics.Text>(Current, "KillCount").DisplayText);
        // Clearing the level sets flags 1, 2 and 4 in its progress entry, 7 in all.
        Assert.Equal(1 | 2 | 4, Hero.LevelProgress[0]);
        int xp = Hero.experience;
        d.Press(Keys.Enter);
        Assert.IsType<Gameplay>(Current);
        Assert.Equal(1, GlobalData.currLevelID);
        // Experience and progress are in the save file.
        GlobalData.saveData = null;
        GlobalData.Load();
        Assert.Equal(xp, Hero.experience);
        Assert.Equal("BOB", Hero.name);
        Assert.Single(Hero.LevelProgress);
    }

    [Fact]
    public void RestartingTheFirstLevelClearedWithoutKillsKeepsItsScript()
    {
        using var d = StartLevel();
        int lines = Script.Count;
        Assert.True(d.Until(() =>
        {
            foreach (Enemy e in Enemies) e.Y = -1000; // each enemy is missed
            return Field<bool>(Current, "levelDefeated");
        }, 6000));
        Assert.Equal(0, Hero.experience);
        // The popup is opened and given a second before R restarts the level.
        d.Press(Keys.Space);
        d.Seconds(1.1);
        d.Press(Keys.R);
        Assert.IsType<Gameplay>(Current);
        // The restarted level's script has as many lines as before, so nothing was added or
        // dropped.
        Assert.Equal(lines, Script.Count);
    }

    [Fact]
    public void LevelsFromTheDemoCapShowTheDemoTextAndDoNotAdvance()
    {
        using var d = StartLevel();
        // Setting the level id and re-entering Gameplay starts level 12 without going through the
        // menus.
        GlobalData.currLevelID = 12;
        Current.MoveToScreen(typeof(Gameplay).FullName);
        d.Frames(2);
        Assert.Equal("Thanks for trying the demo!", Script[0].Output);
        // No script entry lacks an Output, so this level has no enemy lines.
        Assert.DoesNotContain(Script, l => l.Output == null);
        Assert.True(d.Until(() => Field<FlatRedBall.Graphics.Text>(Current, "ButtonB").Visible, 2500));
        Assert.False(Field<FlatRedBall.Graphics.Text>(Current, "ButtonA").Visible);
        // Enter does not advance from here: the level id stays 12 and Gameplay is reloaded; Escape
        // goes to level select.
        d.Press(Keys.Enter);
        Assert.Equal(12, GlobalData.currLevelID);
        Assert.IsType<Gameplay>(Current);
        d.Press(Keys.Escape);
        Assert.IsType<LevelSelect>(Current);
    }

    [Fact]
    public void LevelThirteenChosenFromLevelSelectLoadsAndShowsTheDemoText()
    {
        using var d = StartToTitle();
        Hero.name = "BOB";
        Hero.LevelProgress.AddRange(Enumerable.Repeat(1, 13)); // levels 0-12 cleared
        d.Press(Keys.Enter);
        Assert.IsType<LevelSelect>(Current);
        // This key path leads through the level select to the level with id 13.
        d.Press(Keys.Up);
        for (int i = 0; i < 5; i++) d.Press(Keys.Right);
        d.Press(Keys.Enter);
        d.Frames(2);
        Assert.IsType<Gameplay>(Current);
        Assert.Equal(13, GlobalData.currLevelID);
        Assert.Equal("Thanks for trying the demo!", Script[0].Output);
        Assert.DoesNotContain(Script, l => l.Output == null);
    }

    [Fact]
    public void SwitchingFromTheScrolledSkillSetListToALearnedSetShowsItsAbilities()
    {
        using var d = StartLevel();
        Learn(0, -1);
        d.Press(Keys.Space);
        // Right moves to the second column, which lists the skill sets.
        d.Press(Keys.Right); // the second column: the list of skill sets
        for (int i = 0; i < 12; i++) d.Press(Keys.Down); // its last row, scrolled to the end
        d.Press(Keys.Left); // the first column: the Ranger's nine abilities
        var rows = Field<IList>(Current.Popups[0], "CharSelectList").Cast<CharacterSelecter>();
        // After moving back, the first row shows the learned set's first ability name followed by
        // a space.
        Assert.StartsWith(GlobalContent.Abilities[0].Name + " ", rows.First().CharacterNameDisplayText);
        d.Press(Keys.Space);
    }

    [Fact]
    public void ARangerRowTheCodeDoesNotUseIsPassiveAndRaisesTheArrowDamage()
    {
        using var d = StartLevel();
        // Level 5 and 6 points are enough to learn the set, Arrow Shot and the third Ranger
        // ability.
        Hero.level = 5;
        Hero.abilityPoints = 6;
        d.Press(Keys.Space);
        d.Press(Keys.Down); d.Press(Keys.Enter); // the Ranger skill set
        d.Press(Keys.Down); d.Press(Keys.Enter); // Arrow Shot, on A
        d.Press(Keys.Down); d.Press(Keys.Down); d.Press(Keys.Enter); // Ranger 3: passive, on no slot
        d.Press(Keys.Space);
        d.Frames(2);
        Assert.Equal(1, Hero.skillPoints1[2]);
        // The passive ability is bound to no slot, so B stays empty.
        Assert.Equal(-1, Hero.abilityB);
        d.Hold(Keys.J); d.Frames(1); d.Release(Keys.J);
        var arrow = (Blast)Field<IList>(Current, "MarcherBlastList")[0];
        // The arrow's damage is its base number1 times the bonus factor, compared to three decimal
        // places.
        Assert.Equal(TheMarcher.myAbilities[0].number1 * (1 + .05f + .01f), arrow.Damage, 3);
    }

    [Fact]
    public void CallBeastsCallBeasts2AndSpiritSweepSummonAtOnePoint()
    {
        using var d = StartLevel();
        // Ids 6 and 8 fall in set 0 (0 to 8) and 106 in set 11 (99 to 107); they are bound to A, B
        // and X, which J, K and L use.
        Learn(0, 11, 6, 8, 106);
        var blasts = Field<IList>(Current, "MarcherBlastList").Cast<Blast>();
        foreach (var (key, id) in new[] { (Keys.J, 6), (Keys.K, 8), (Keys.L, 106) })
        {
            d.Press(key);
            // Each press spawns exactly one blast for that ability, not several.
            Assert.Single(blasts, b => b.AbilityID == id);
        }
    }

    static Enemy EnemyOnTheMarcher(string name)
    {
        // The enemy is placed on the marcher, added to the level's layer and to its enemy list, so
        // it collides with the marcher from the next frames.
        var enemy = new Enemy(Current.ContentManagerName, false);
        enemy.Create(GlobalContent.EnemyData.FindIndex(e => e.Name == name));
        enemy.X = TheMarcher.X; enemy.Y = TheMarcher.Y;
        enemy.AddToManagers(Field<FlatRedBall.Graphics.Layer>(Current, "Layer2D"));
        Enemies.Add(enemy);
        return enemy;
    }

    [Fact]
    public void ABombBotsExplosionHurtsTheMarcherOnceNotEachFrame()
    {
        using var d = StartLevel();
        var bot = EnemyOnTheMarcher("Bomb Bot");
        d.Frames(2);
        // After two frames the HP drop is one contact attack plus one explosion, and thirty frames
        // later it is still the same.
        int explosion = (int)bot.GetSuddenAbility(17).AttackDamage1();
        Assert.Equal(TheMarcher.HPMax - bot.Attack() - explosion, TheMarcher.HP);
        d.Frames(30);
        Assert.Equal(TheMarcher.HPMax - bot.Attack() - explosion, TheMarcher.HP);
    }

    [Fact]
    public void ATouchingRatHurtsTheMarcherOnceASecondNotEachFrame()
    {
        using var d = StartLevel();
        var rat = EnemyOnTheMarcher("Rat");
        // Trapping the rat keeps it on the marcher for the whole wait.
        rat.SetStatus(StatusManager.StatusName.Trapped, 5, 0);
        d.Seconds(1.5);
        Assert.True(rat.Collision.CollideAgainst(TheMarcher.Collision));
        // Over 1.5 s of contact the rat hits twice, at first touch and a second later.
        Assert.Equal(TheMarcher.HPMax - 2 * rat.Attack(), TheMarcher.HP);
    }

    [Fact]
    public void PotionOfChanceAlwaysUsesAPotionThatActs()
    {
        using var d = StartLevel();
        Learn(4, -1, 44);
        var blasts = Field<IList>(Current, "MarcherBlastList").Cast<Blast>();
        var statuses = Field<StatusManager>(TheMarcher, "statuses");
        for (int i = 0; i < 30; i++)
        {
            // Each round starts with no statuses, half HP, full MP and the cooldown reset, so
            // every press can use the ability.
            statuses.HaltAll();
            TheMarcher.HP = TheMarcher.HPMax / 2;
            TheMarcher.MP = TheMarcher.MPMax;
            TheMarcher.myAbilities[0].cooldownCurr = TheMarcher.myAbilities[0].cooldownMax;
            var before = blasts.ToList();
            d.Press(Keys.J);
            // Each use must show at least one effect: a new blast, healing, Rockskin or Caffine.
            Assert.True(blasts.Except(before).Any() || TheMarcher.HP > TheMarcher.HPMax / 2
                || statuses[StatusManager.StatusName.Rockskin].Active || statuses[StatusManager.StatusName.Caffine].Active);
        }
    }

    [Fact]
    public void AWarCryRaisesAHitByItsFractionNotManyTimesOver()
    {
        using var d = StartLevel();
        Learn(3, -1, 27, 28);
        d.Press(Keys.K); // War Cry
        d.Press(Keys.J); // Hurl Axe
        float axe = TheMarcher.myAbilities[0].number1, cry = TheMarcher.myAbilities[1].number1;
        float damage = Field<IList>(Current, "MarcherBlastList").Cast<Blast>().Single().Damage;
        // The axe hit is raised once by the war cry's fraction, axe * (1 + cry), and stays between
        // 1.01 and 2 times the base.
        Assert.Equal(axe * (1 + cry), damage, 3);
        Assert.InRange(damage, axe * 1.01f, axe * 2);
    }

    [Fact]
    public void TheMarchersOwnMolotovFireGivesItNoDash()
    {
        using var d = StartLevel();
        Learn(4, -1, 40);
        var items = Field<IList>(Current, "GroundItemList").Cast<GroundItem>();
        d.Press(Keys.J);
        // The molotov leaves a single ground item, the fire, which the marcher then walks into.
        Assert.True(d.Until(() => items.Any(), 120));
        GroundItem fire = items.Single();
        d.Hold(Keys.Up);
        Assert.True(d.Until(() => fire.Collision.CollideAgainst(TheMarcher.Collision), 60));
        d.Frames(2);
        d.Release(Keys.Up);
        Assert.False(TheMarcher.IsDashing());
    }

    [Fact]
    public void OptionsSaveFullScreenAndQuitShowsThePurchasePageThenExits()
    {
        using var d = StartToTitle();
        // The fourth title entry opens the options, and the second option there toggles full
        // screen.
        for (int i = 0; i < 3; i++) d.Press(Keys.Down);
        d.Press(Keys.Enter);
        Assert.IsType<OptionsScreen>(Current);
        d.Press(Keys.Down); d.Press(Keys.Enter);
        Assert.True(GlobalData.saveData.FullScreen);
        // The control set-up: a key picks the keyboard, up past the first row reaches the buttons, accept on Save goes back.
        d.Press(Keys.Up); d.Press(Keys.Enter);
        Assert.IsType<ControlSetup>(Current);
        d.Press(Keys.K);
        Assert.Equal(Controls.InputType.Keyboard, Controls.HelpDisplayType);
        d.Press(Keys.Up); d.Press(Keys.Enter);
        Assert.IsType<OptionsScreen>(Current);
        d.Press(Keys.Escape);
        Assert.IsType<TitleScreen>(Current);
        // Reloading the save shows that full screen was written to disk.
        GlobalData.saveData = null;
        GlobalData.Load();
        Assert.True(GlobalData.saveData.FullScreen);
        // Up then Enter from the title opens the purchase screen, and Escape from there asks the
        // game to exit.
        d.Press(Keys.Up);
        d.Press(Keys.Enter);
        Assert.IsType<PurchaseScreen>(Current);
        d.Press(Keys.Escape);
        Assert.True(d.ExitRequested);
    }
}
