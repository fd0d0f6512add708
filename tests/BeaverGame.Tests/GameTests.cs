/*
 * Plays the beaver game from its first menu through a GameDriver that presses keys, sets mouse
 * states and steps frames, then checks the screens, Wally, the dam's sections, the dam-health
 * display and the beaver manager. Private state is read by name through reflection. The level,
 * section list and display are looked up from the current screen on every use, so they only work
 * after StartLevel has reached level 1. The last test runs the two path finders directly on small
 * grids, with no game running.
 */
using System.Linq;
using System.Reflection;
using BeaverGame;
using BeaverGame.Entities;
using BeaverGame.Screens;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TelvoVan;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Reads a private instance field by name. A misspelt name makes GetField return null, so the
    /// call fails with a null reference rather than a readable assertion.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// The cast throws once the current screen is anything but level 1, for example after Space has
    /// returned to the menu.
    /// </summary>
    static GameScreenLevel1 Level => (GameScreenLevel1)ScreenManager.CurrentScreen;
    static PositionedObjectList<WallSection> Sections => Field<PositionedObjectList<WallSection>>(Level, "Section");
    static gameGUI Gui => Field<gameGUI>(Level, "gui");
    static BeaverManager Beavers => GlobalData.Beavers.Manager;

    /// <summary>From Program's start: Play on the menu, then past the instructions into level 1.</summary>
    static GameDriver StartLevel()
    {
        // The first Enter picks Play, as the menu's arrow starts on entry 0; the second leaves the
        // instructions for the level.
        var driver = new GameDriver(new Game1());
        driver.Press(Keys.Enter);
        driver.Press(Keys.Enter);
        Assert.IsType<GameScreenLevel1>(ScreenManager.CurrentScreen);
        return driver;
    }

    /// <summary>Takes Wally down onto the dam at the given point (Shift, then the 30-frame landing).</summary>
    static void Land(GameDriver driver, float x, float y)
    {
        Level.Wally.X = x;
        Level.Wally.Y = y;
        driver.Press(Keys.LeftShift);
        // Allows 40 frames for the 30-frame landing, so a few frames of slack do not fail the
        // helper.
        Assert.True(driver.Until(() => !Level.Wally.Flying, 40));
    }

    /// <summary>Cracks four sections: the dam's health falls to 96 and the beavers come.</summary>
    static void HurtTheDam(GameDriver driver)
    {
        // 1500 damage cracks a section. Cracking four is what brings the beavers, as the beaver
        // test shows with three and then four.
        foreach (var s in Sections.Take(4)) s.Damage = 1500;
        driver.Frames(2);
        Assert.NotEmpty(Beavers.BeaverList);
    }

    /// <summary>
    /// Matches a section within 37 units on both axes, taking the first in list order; when none is
    /// that close, First throws.
    /// </summary>
    static WallSection SectionAt(float x, float y) =>
        Sections.First(s => System.Math.Abs(s.X - x) < 37 && System.Math.Abs(s.Y - y) < 37);

    [Fact]
    public void MenuArrowMovesAndPlayGoesThroughTheInstructionsIntoTheLevel()
    {
        using var driver = new GameDriver(new Game1());
        var menu = Assert.IsType<MenuScreen>(ScreenManager.CurrentScreen);
        driver.Press(Keys.Down);
        driver.Press(Keys.S);
        // Down and S both move the arrow down one entry, so two presses from 0 reach 2.
        Assert.Equal(2, Field<int>(menu, "arrow"));
        driver.Press(Keys.W);
        driver.Press(Keys.Up);
        // Three moves up from 2 end at 0, so the arrow stops at the top entry instead of wrapping
        // round.
        driver.Press(Keys.Up);
        Assert.Equal(0, Field<int>(menu, "arrow"));
        // Space picks the entry under the arrow, just as Enter does.
        driver.Press(Keys.Space);
        Assert.IsType<InstructionScreen>(ScreenManager.CurrentScreen);
        driver.Press(Keys.Enter);
        Assert.IsType<GameScreenLevel1>(ScreenManager.CurrentScreen);
        Assert.Equal(84, Sections.Count);
        Assert.True(Level.Wally.Flying);
        Assert.Equal(new Vector2(640, 600), new Vector2(Level.Wally.X, Level.Wally.Y));
    }

    [Fact]
    public void CreditsAndInstructionsReturnToTheMenu()
    {
        using var driver = new GameDriver(new Game1());
        driver.Press(Keys.Down);
        driver.Press(Keys.Enter);
        Assert.IsType<CreditsScreen>(ScreenManager.CurrentScreen);
        driver.Press(Keys.Escape);
        Assert.IsType<MenuScreen>(ScreenManager.CurrentScreen);
        driver.Press(Keys.Down);
        driver.Press(Keys.Down);
        driver.Press(Keys.Enter);
        Assert.IsType<InstructionScreen>(ScreenManager.CurrentScreen);
        // Opened from the menu, the instructions return to the menu on Space instead of going into
        // the level.
        driver.Press(Keys.Space);
        Assert.IsType<MenuScreen>(ScreenManager.CurrentScreen);
    }

    [Fact]
    public void WallyFliesLandsWithShiftAndClimbsInsideTheDam()
    {
        using var driver = StartLevel();
        driver.Hold(Keys.Left);
        driver.Seconds(1);
        driver.Release();
        // One second of Left in flight moves Wally about 250 units left of the start at X 640.
        Assert.InRange(Level.Wally.X, 640 - 260, 640 - 240);
        Land(driver, 500, 300);
        Assert.False(Level.Wally.Flying);
        driver.Hold(Keys.Up);
        driver.Seconds(1);
        driver.Release();
        // One second of Up on the dam climbs about 100 units, from 300 to near 400.
        Assert.InRange(Level.Wally.Y, 395, 405);
        driver.Hold(Keys.D);
        driver.Seconds(7);
        driver.Release();
        // Seven seconds of D carry Wally to the dam's right stop. The upper bound is 1150 less
        // 37.5, with 2 units of slack.
        Assert.InRange(Level.Wally.X, 1100, 1150 - 37.5f + 2);
        // Holding the right button takes off once; it does not land again 30 frames later.
        driver.Input.Mouse = new MouseState(0, 0, 0, ButtonState.Released, ButtonState.Released, ButtonState.Pressed, ButtonState.Released, ButtonState.Released);
        // 75 frames cover the 30-frame take-off more than twice, so a second toggle would have
        // shown.
        driver.Frames(75);
        Assert.True(Level.Wally.Flying);
    }

    [Fact]
    public void PeckingCracksTheSectionFacedAndLowersDamHealth()
    {
        using var driver = StartLevel();
        Land(driver, 500, 300);
        driver.Press(Keys.Right);
        // Right turns Wally to face right, the side the peck hits.
        Assert.True(Level.Wally.Flipped);
        var faced = SectionAt(525, 300);
        driver.Press(Keys.Space);
        // One peck adds about 500 damage. That cracks the section and takes one point off the
        // dam's health, from 100 to 99. The section on the other side stays at zero.
        Assert.InRange(faced.Damage, 500, 510);
        Assert.Equal(WallSection.WallStatus.Cracked, faced.State);
        Assert.Equal(99, Gui.DamHealth);
        Assert.Equal(0, SectionAt(437.5f, 312.5f).Damage);
    }

    [Fact]
    public void SectionsCrackThenSprayThroughTimedTransitions()
    {
        using var driver = StartLevel();
        var section = Sections[0];
        section.Damage = 150;
        // Once cracked, a section's damage keeps rising by about one a frame: 150 plus 10 frames
        // lands between 159 and 161.
        driver.Frames(10);
        Assert.Equal(WallSection.WallStatus.Cracked, section.State);
        Assert.InRange(section.Damage, 159, 161);
        section.Damage = 2500;
        driver.Frames();
        Assert.Equal(WallSection.WallStatus.Cracked_Spray_Transition, section.State);
        // The two checks bracket the crack-to-spray transition at between 2.4 and 2.6 seconds.
        driver.Seconds(2.4);
        Assert.Equal(WallSection.WallStatus.Cracked_Spray_Transition, section.State);
        driver.Seconds(0.2);
        Assert.Equal(WallSection.WallStatus.Lesser_Spray, section.State);
        section.Damage = 6000;
        driver.Frames();
        Assert.Equal(WallSection.WallStatus.Lesser_Greater_Spray_Transition, section.State);
        driver.Seconds(2.6);
        Assert.Equal(WallSection.WallStatus.Greater_Spray, section.State);
        // One section at greater spray leaves the dam at 96 health.
        Assert.Equal(96, Gui.DamHealth);
    }

    [Fact]
    public void StandingNearASprayWetsWallyWhoThenCannotTakeOff()
    {
        using var driver = StartLevel();
        // Wally lands 64 units left of the section that will spray. That is close enough to get
        // wet but not to die.
        Land(driver, 437.5f - 64, 312.5f);
        var spray = SectionAt(437.5f, 312.5f);
        spray.Damage = 2500;
        driver.Seconds(2.6);
        Assert.Equal(WallSection.WallStatus.Lesser_Spray, spray.State);
        Assert.False(Level.Wally.Dying);
        // Wetting is not immediate: it comes within 1.2 more seconds after the spray starts.
        driver.Seconds(1.2);
        Assert.True(Level.Wally.IsWet);
        driver.Press(Keys.LeftShift);
        // While Wally is wet, Shift followed by 40 frames, more than the 30-frame take-off, still
        // leaves him on the dam.
        driver.Frames(40);
        Assert.False(Level.Wally.Flying);
    }

    [Fact]
    public void BeaversArriveOnceTheDamIsHurtAndRepairDamagedSections()
    {
        using var driver = StartLevel();
        var cracked = Sections.Take(4).ToList();
        foreach (var s in cracked.Skip(1)) s.Damage = 1500;
        // Three cracked sections bring no beavers. Cracking the fourth brings four or five within
        // one frame.
        driver.Frames(2);
        Assert.Empty(Beavers.BeaverList);
        cracked[0].Damage = 1500;
        driver.Frames();
        Assert.InRange(Beavers.BeaverList.Count, 4, 5);
        // Waits up to 30 seconds at 60 frames a second for any cracked section's damage to fall
        // below 1000.
        Assert.True(driver.Until(() => cracked.Any(s => s.Damage < 1000), 60 * 30), "a beaver repairs a cracked section");
        Assert.Contains(Beavers.BeaverList, b => b.MyTask == BeaverGlue.Task.Repair && cracked.Contains(b.TargetSector));
    }

    [Fact]
    public void ABeaverNextToWallyOnTheDamKillsHim()
    {
        using var driver = StartLevel();
        Land(driver, 640, 300);
        HurtTheDam(driver);
        // Every beaver is first moved away, keeping its Z, so only the one placed next to Wally
        // can kill him.
        foreach (var b in Beavers.BeaverList) b.Position = new Vector3(1000, 500, b.Z);
        var soldier = Beavers.BeaverList.First(b => b.SkillClass != BeaverClass.REPAIR);
        // Any beaver but a repairer is put 60 units to Wally's right, at his height.
        soldier.Position = new Vector3(700, 300, soldier.Z);
        Assert.True(driver.Until(() => Level.Wally.Dying, 300));
    }

    [Fact]
    public void WallyRespawnsWhileLivesLastThenTheGameIsLostAndSpaceLeaves()
    {
        using var driver = StartLevel();
        Assert.Equal(3, Gui.Lives);
        // Each kill takes one of the three lives. Until runs inside the same pass, so the lambda
        // reads the current value of the shared loop variable.
        for (int life = 2; life >= 0; life--)
        {
            Level.Wally.Kill();
            Assert.True(driver.Until(() => Gui.Lives == life, 600));
            // While lives remain, Wally comes back flying. After the third kill none remain and
            // the game is over.
            if (life > 0)
            {
                Assert.False(Level.Wally.Dying);
                Assert.True(Level.Wally.Flying);
            }
        }
        Assert.True(GlobalData.GameOver);
        Assert.Contains("Press Space", Field<FlatRedBall.Graphics.Text>(Gui, "mResults").DisplayText);
        driver.Press(Keys.Space);
        Assert.IsType<MenuScreen>(ScreenManager.CurrentScreen);
    }

    [Fact]
    public void TheDamFallsWhenItsHealthReachesZeroAndTheResultsShow()
    {
        using var driver = StartLevel();
        HurtTheDam(driver);
        // 9000 damage on every section drives the dam's health to zero.
        foreach (var s in Sections) s.Damage = 9000;
        Assert.True(driver.Until(() => GlobalData.GameOver, 300));
        Assert.Equal(0, Gui.DamHealth);
        Assert.True(Level.Wally.Flying);
        Assert.All(Beavers.BeaverList, b => Assert.True(b.Dead));
        var results = Field<FlatRedBall.Graphics.Text>(Gui, "mResults");
        // The results stay hidden at the moment the game ends and appear within 125 frames.
        Assert.False(results.Visible);
        driver.Frames(125);
        Assert.True(results.Visible);
        Assert.StartsWith("The dam is down", results.DisplayText);
        driver.Press(Keys.Space);
        Assert.IsType<MenuScreen>(ScreenManager.CurrentScreen);
    }

    [Fact]
    public void PathsGoAroundBlockadesAndAFullWallBlocksThem()
    {
        // A 20 by 6 world, grid row 0 at the top: a wall at x 10 with one gap in row 4.
        var finder = new GamePathFinder(0, 20, 0, 6);
        // Grid row y is placed at world Y 6 - y, so the gap in row 4 is at world Y 2. That is
        // where the first path has to cross.
        for (int y = 0; y < 6; y++)
            if (y != 4) finder.AddMapBlockade(new Vector2(10, 6 - y));
        var path = finder.FindPath(new Vector2(2, 5), new Vector2(18, 5));
        Assert.NotNull(path);
        Assert.Equal(new Vector2(18, 5), path.Last());
        Assert.Contains(path, p => p.X >= 9 && p.X <= 11 && p.Y == 2);
        // A blockaded goal (a spraying section a beaver repairs) and the bottom edge are reached.
        Assert.Equal(new Vector2(10, 6), finder.FindPath(new Vector2(2, 5), new Vector2(10, 6)).Last());
        Assert.NotNull(finder.FindPath(new Vector2(2, 5), new Vector2(5, 0)));

        // Blocking world Y 2 closes the gap, so FindPath returns null.
        finder.AddMapBlockade(new Vector2(10, 2));
        Assert.Null(finder.FindPath(new Vector2(2, 5), new Vector2(18, 5)));

        // An 8 by 5 grid with a wall at column 4 open only in the bottom row: the diagonal through
        // the gap is 7 steps, so 8 tiles.
        var grid = new System.Collections.BitArray(8 * 5);
        // Bits are indexed y * 8 + x, so this blocks column 4 in rows 0 to 3. The 7 steps are four
        // diagonals from (0, 0) to the gap at (4, 4), then three to (7, 1).
        for (int y = 0; y < 4; y++) grid[y * 8 + 4] = true;
        Assert.Equal(8, new PathFinder(grid, 8, 5).FindPath(new Vector2(0, 0), new Vector2(7, 1)).Count);
    }

    [Fact]
    public void OnlyAnOverseerInRangeKeepsTheAura()
    {
        using var driver = StartLevel();
        HurtTheDam(driver);
        var manager = Beavers;
        var repair = manager.BeaverList.First(b => b.SkillClass == BeaverClass.REPAIR);
        var overseer = manager.BeaverList.First(b => b.SkillClass == BeaverClass.OVERSEER);
        // Every other beaver is made a soldier, so this overseer is the only one left.
        foreach (var b in manager.BeaverList.Where(b => b != overseer && b != repair)) b.SkillClass = BeaverClass.SOLDIER;
        overseer.Position = new Vector3(repair.X + 150, repair.Y, overseer.Z);
        // The distance is compared to one decimal place.
        Assert.Equal(150, manager.NearestOverseer(repair), 1);
        driver.Frames();
        // At 150 units the aura is at full strength; at 900 it drops below 1.
        Assert.Equal(1, repair.OverseerAura);
        overseer.Position = new Vector3(repair.X + 900, repair.Y, overseer.Z);
        driver.Frames();
        Assert.True(repair.OverseerAura < 1);
        // With no other overseer, the overseer's own query gives 5000, so it does not count
        // itself.
        Assert.Equal(5000, manager.NearestOverseer(overseer), 1);
    }
}
