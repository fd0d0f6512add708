/*
 * Plays the dragon game from a fresh start through a GameDriver that steps frames and presses
 * keys, then checks screens, the level's tally, pause menu, heads-up text and the saved settings.
 * Screen switching lives in static state that a program sets only once. NewGame therefore clears
 * it, along with the menu's remembered entry, before each game, and Pick counts Down presses from
 * entry 0. The menu entries used are 0 start, 1 choose level, 2 credits, 3 options and 4 exit.
 * Settings go to a folder for this process, and one test reruns the settings' static constructor
 * to act as a new start.
 */
using System;
using System.IO;
using DraggoFury;
using DraggoFury.Screens;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class GameTests
{
    static GameTests()
    {
        // The settings file goes to the application data folder: a fresh one for this run.
        string folder = Path.Combine(Path.GetTempPath(), "draggofury-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(folder);
        // On Linux, .NET takes the application data folder from XDG_CONFIG_HOME. Setting it before
        // any game starts puts the settings file in this folder.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
    }

    static ScreenBase Screen => StateLog.GetCurrentScreen();

    /// <summary>The volume the (internal) music playlist holds.</summary>
    static int Volume(string getter) =>
        (int)typeof(GameSession).Assembly.GetType("MusicPlaylist").GetMethod(getter).Invoke(null, null);

    /// <summary>
    /// A new game as Program starts it. The screen switcher is process-wide and a program starts it
    /// once, so the one left by the previous test's game is cleared first.
    /// </summary>
    static GameDriver NewGame()
    {
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        // Clears the private static current screen and back stack, so the new game's screen
        // switcher starts as it would on a first run.
        typeof(StateLog).GetField("_currentScreen", flags).SetValue(null, null);
        typeof(StateLog).GetField("_backStack", flags).SetValue(null, new FlatRedBall.Utilities.BackStack<StackItem?>());
        // Puts the menu's selection back on entry 0, which Pick relies on.
        GameSettings.LastMenuIndex = 0;
        return new GameDriver(new GameSession());
    }

    static GameDriver ToMenu()
    {
        var driver = NewGame();
        // The splash and the second logo advance on time alone; 400 frames cover both.
        Assert.True(driver.Until(() => Screen is MenuScreen, 400));
        return driver;
    }

    /// <summary>Starts a new game from the menu and waits for its first level.</summary>
    static GameDriver ToScreen11(out GameplayScreen level)
    {
        var driver = ToMenu();
        Pick(driver, 0);
        Assert.True(driver.Until(() => Screen is Screen11, 100));
        level = GameSession.GetCurrentScreen();
        return driver;
    }

    /// <summary>Moves the menu's selection down to the given entry and picks it.</summary>
    static void Pick(GameDriver driver, int index)
    {
        for (int i = 0; i < index; i++) driver.Press(Keys.Down);
        driver.Press(Keys.Enter);
    }

    /// <summary>A screen the level shows over itself (its tally or its pause menu), null when none.</summary>
    static T Over<T>(GameplayScreen level, string field) =>
        (T)typeof(GameplayScreen).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(level);

    /// <summary>Runs right (jumping once) to the level's exit; true once the tally shows there.</summary>
    static bool RunToExit(GameDriver driver, GameplayScreen level)
    {
        driver.Hold(Keys.Right);
        driver.Seconds(1);
        // Right stays held the whole way; this Up one second in is the only jump.
        driver.Press(Keys.Up);
        // Waits up to 900 frames for the tally. The helper returns false instead of failing, so
        // callers can name the level in the message.
        bool shown = driver.Until(() => Over<LevelEnd>(level, "mLevelEnd") != null, 900);
        // Only Right is released; any other held key stays down.
        driver.Release(Keys.Right);
        return shown;
    }

    [Fact]
    public void SplashThenSecondLogoThenMenuByTimeAlone()
    {
        GameSession.ResetLevelIndex();
        using var driver = NewGame();
        var splash = Assert.IsType<SplashScreen>(Screen);
        // After ResetLevelIndex no level is current, shown as -1.
        Assert.Equal(-1, GameSession.CurrentLevelIndex);
        Assert.Equal(0, splash.SpriteObjectAlpha);
        // The logo starts fully transparent and reaches alpha 1 within 100 frames, while the
        // splash is still the current screen.
        Assert.True(driver.Until(() => splash.SpriteObjectAlpha == 1, 100), "the logo fades in");
        Assert.IsType<SplashScreen>(Screen);
        Assert.True(driver.Until(() => Screen is TelviLiaScreen, 200));
        Assert.True(driver.Until(() => Screen is MenuScreen, 200));
    }

    [Fact]
    public void StartPlaysTheLevelsInOrderThenTheDemoEndAndEscapeReturnsToTheMenu()
    {
        using var driver = ToMenu();
        Pick(driver, 0);
        // The loading screen comes up at once; each level then follows within 100 frames, in the
        // order Screen11, Screen3, Screen2.
        Assert.IsType<LoadLevelScreen>(Screen);
        foreach (Type level in new[] { typeof(Screen11), typeof(Screen3), typeof(Screen2) })
        {
            Assert.True(driver.Until(() => Screen.GetType() == level, 100), "expected " + level.Name);
            var screen = GameSession.GetCurrentScreen();
            Assert.True(RunToExit(driver, screen), "the exit of " + level.Name);
            // Enter moves on only once the tally can finish, which happens within 10 frames of it
            // showing.
            Assert.True(driver.Until(() => Over<LevelEnd>(screen, "mLevelEnd").CanFinish, 10));
            driver.Press(Keys.Enter);
        }
        Assert.True(driver.Until(() => Screen is DemoEndScreen, 10));
        // Finishing three levels saves 3 as the level reached. Leaving with Escape puts the level
        // index back to 0.
        Assert.Equal(3, GameSettings.Current.GetLevelReached());
        driver.Press(Keys.Escape);
        Assert.IsType<MenuScreen>(Screen);
        Assert.Equal(0, GameSession.CurrentLevelIndex);
    }

    [Fact]
    public void TheTallyShowsOverTheLevelAtItsExitCountsItsPlayerThenEnterGoesOn()
    {
        using var driver = ToScreen11(out var level);
        driver.Hold(Keys.Left);
        // Holding Left runs the ship off the level's left end, counting one death.
        Assert.True(driver.Until(() => level.GetPlayer().GetDeathCount() == 1, 600), "the ship falls off the left end");
        driver.Release(Keys.Left);
        Assert.True(RunToExit(driver, level));
        var tally = Over<LevelEnd>(level, "mLevelEnd");
        // The tally is drawn over the level; the current screen is still the level itself.
        Assert.Same(level, Screen);
        Text Counter(string name) => (Text)typeof(LevelEnd).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tally);
        // The hourglass counter counts up until it shows the level's count. After a death and the
        // run to the exit, that count is above 5.
        Assert.True(driver.Until(() => Counter("mHourglassText").DisplayText == level.GetHourglassCount().ToString() && level.GetHourglassCount() > 5, 600));
        Assert.Equal("1", Counter("mDeathDisplay").DisplayText);
        Assert.Equal("0", Counter("mTreasureDisplay").DisplayText);
        Assert.True(tally.CanFinish);
        driver.Press(Keys.Enter);
        Assert.True(driver.Until(() => Screen is Screen3, 100));
        // Enter from the tally loads the next level, Screen3, at index 1.
        Assert.Equal(1, GameSession.CurrentLevelIndex);
    }

    [Fact]
    public void BackPausesTheLevelUnderThePauseMenuWhichResumesOrLeavesIt()
    {
        using var driver = ToScreen11(out var level);
        var ship = level.GetPlayer();
        driver.Seconds(0.5);
        driver.Hold(Keys.Right);
        double pausedAt = TimeManager.CurrentTime;
        // Right is already held, so the test shows that the pause stops motion even under a held
        // key.
        driver.Press(Keys.Escape);
        Assert.True(level.IsPaused);
        Assert.NotNull(Over<PauseScreen>(level, "mPauseScreen"));
        float x = ship.X;
        string timer = level.GetHud().GetTimerText().DisplayText;
        driver.Seconds(3);
        // Three paused seconds leave both the ship's X and the HUD timer unchanged.
        Assert.Equal(x, ship.X);
        Assert.Equal(timer, level.GetHud().GetTimerText().DisplayText);
        driver.Release(Keys.Right);
        driver.Press(Keys.Enter);
        // TimeManager's clock keeps running while the level is paused, so this measures how long
        // the pause lasted.
        double paused = TimeManager.SecondsSince(pausedAt);
        Assert.False(level.IsPaused);
        Assert.Null(Over<PauseScreen>(level, "mPauseScreen"));
        driver.Hold(Keys.Right);
        driver.Seconds(0.3);
        driver.Release(Keys.Right);
        // 0.3 seconds of Right after resuming move the ship more than 50 units.
        Assert.True(ship.X > x + 50);

        // The tally's seconds and the level's timer leave out the time spent paused and stop at the exit.
        Assert.True(RunToExit(driver, level));
        // The hourglass count equals the time in the level less the paused span, to within one
        // second.
        Assert.Equal(level.GetSecondsSinceEntering() - paused, level.GetHourglassCount(), 1.0);
        var hourglass = (Text)typeof(LevelEnd).GetField("mHourglassText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Over<LevelEnd>(level, "mLevelEnd"));
        Assert.True(driver.Until(() => hourglass.DisplayText == level.GetHourglassCount().ToString(), 600));
        // One second after the tally finishes counting, the HUD timer still shows the same value,
        // so the timer stopped at the exit.
        driver.Seconds(1);
        Assert.Equal(hourglass.DisplayText, level.GetHud().GetTimerText().DisplayText);

        // Escape over the tally opens the pause menu. Its entry at index 1 leaves the level for
        // the menu.
        driver.Press(Keys.Escape);
        driver.Press(Keys.Down);
        Assert.Equal(1, Over<PauseScreen>(level, "mPauseScreen").CurrentIndex);
        driver.Press(Keys.Enter);
        Assert.IsType<MenuScreen>(Screen);
    }

    [Fact]
    public void TheShipRunsJumpsAndBreathesFireAndTheTutorialHintsFollow()
    {
        using var driver = ToScreen11(out var level);
        var ship = level.GetPlayer();
        driver.Seconds(0.5);
        Assert.Equal(StringTable.Get(341923412), level.GetHud().GetMessageText().DisplayText);
        float groundY = ship.Y;

        driver.Hold(Keys.Right);
        driver.Seconds(0.3);
        driver.Release(Keys.Right);
        Assert.True(ship.X > 50);
        // Moving clears the first hint; 1.2 seconds later the next one appears.
        Assert.Equal("", level.GetHud().GetMessageText().DisplayText);
        driver.Seconds(1.2);
        Assert.Equal(StringTable.Get(341924301), level.GetHud().GetMessageText().DisplayText);

        // Down breathes fire: it clears the hint, counts one action, leaves 99 ammunition and
        // makes one fire object.
        driver.Press(Keys.Down);
        Assert.Equal("", level.GetHud().GetMessageText().DisplayText);
        Assert.Equal(1, PlayerInput.ActionCount);
        Assert.Equal(99, ship.GetAmmo());
        Assert.Single(ship.GetFire());

        driver.Press(Keys.Up);
        driver.Frames(5);
        // Five frames after Up, the ship is more than 10 units above the ground Y recorded at the
        // start.
        Assert.True(ship.Y > groundY + 10);
        // The ship counts as landed when it is back within 1 unit of that ground Y, which must
        // happen within 120 frames.
        Assert.True(driver.Until(() => Math.Abs(ship.Y - groundY) < 1, 120), "the ship lands again");
    }

    [Fact]
    public void TheBossMessageShowsOnceNearItsPlace()
    {
        using var driver = ToScreen11(out var level);
        driver.Seconds(0.5);
        // Moving the ship to X 1000 brings up the boss message within two frames.
        level.GetPlayer().X = 1000;
        driver.Frames(2);
        Assert.Equal(StringTable.Get(341923360), level.GetHud().GetMessageText().DisplayText);
        // CapsLock dismisses the message, and it does not return while the ship stays there.
        driver.Press(Keys.CapsLock);
        Assert.Equal("", level.GetHud().GetMessageText().DisplayText);
        driver.Frames(2);
        Assert.Equal("", level.GetHud().GetMessageText().DisplayText);
    }

    [Fact]
    public void ChooseLevelMovesOnTheGridStopsAtItsEdgesAndEnterLoadsTheLevel()
    {
        using var driver = ToMenu();
        Pick(driver, 1);
        Assert.IsType<ChooseLevelScreen>(Screen);
        // Three Ups and three Lefts push the selection into the grid's top-left corner whatever
        // its start. One Right then reaches the cell that loads Screen3.
        for (int i = 0; i < 3; i++) { driver.Press(Keys.Up); driver.Press(Keys.Left); }
        driver.Press(Keys.Right);
        driver.Press(Keys.Enter);
        Assert.IsType<LoadLevelScreen>(Screen);
        Assert.True(driver.Until(() => Screen is Screen3, 100));
    }

    [Fact]
    public void ChoosingALevelWithoutAScreenStaysOnTheGrid()
    {
        using var driver = ToMenu();
        Pick(driver, 1);
        // Three Downs and three Rights reach a cell that has no level, so Enter leaves the grid on
        // screen.
        for (int i = 0; i < 3; i++) { driver.Press(Keys.Down); driver.Press(Keys.Right); }
        driver.Press(Keys.Enter);
        Assert.IsType<ChooseLevelScreen>(Screen);
        driver.Press(Keys.Escape);
        Assert.IsType<MenuScreen>(Screen);
    }

    [Fact]
    public void CreditsLeaveWithEscape()
    {
        using var driver = ToMenu();
        Pick(driver, 2);
        Assert.IsType<CreditsScreen>(Screen);
        driver.Press(Keys.Escape);
        Assert.IsType<MenuScreen>(Screen);
    }

    [Fact]
    public void OptionsChangeTheirRowsAndComeBackAtTheNextStart()
    {
        using (var driver = ToMenu())
        {
            // Starting values: music 4, effects 10 and difficulty hard. The Right below shows that
            // 10 is already the top effects volume.
            GameSettings.Current.SetMusicVolume(4);
            GameSettings.Current.SetEffectsVolume(10);
            GameSettings.Current.SetDifficulty(GameSettings.Difficulty.Hard);
            Pick(driver, 3);
            Assert.IsType<OptionsScreen>(Screen);
            // The first options row is the effects volume: Right at 10 leaves it at 10, and Left
            // lowers it to 9.
            driver.Press(Keys.Right);
            Assert.Equal(10, Volume("GetEffectsVolume"));
            driver.Press(Keys.Left);
            Assert.Equal(9, Volume("GetEffectsVolume"));
            // The second row is the music volume: Right raises it from 4 to 5 and leaves effects
            // at 9.
            driver.Press(Keys.Down);
            driver.Press(Keys.Right);
            Assert.Equal(5, Volume("GetMusicVolume"));
            Assert.Equal(9, Volume("GetEffectsVolume"));
            driver.Press(Keys.Escape);
            Assert.IsType<MenuScreen>(Screen);
        }
        // Once the current settings are cleared, the new game comes up with the values that Escape
        // left: 5, 9 and hard.
        GameSettings.Current = null;
        using (var driver = NewGame())
        {
            Assert.Equal(5, GameSettings.Current.GetMusicVolume());
            Assert.Equal(9, GameSettings.Current.GetEffectsVolume());
            Assert.Equal(GameSettings.Difficulty.Hard, GameSettings.Current.GetDifficulty());
        }

        // A start with a settings file that cannot be read gives the defaults, and Escape saves them.
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        // Overwrites the file at the path from the private GetFilePath with text that cannot be
        // read as settings.
        File.WriteAllText((string)typeof(GameSettings).GetMethod("GetFilePath", flags).Invoke(null, null), "not a settings file");
        // The settings' static constructor runs again, as at a fresh start.
        GameSettings.Current = null;
        // A dynamic method with visibility checks skipped calls the type initializer directly. The
        // runtime would otherwise run it only once per type.
        var start = new System.Reflection.Emit.DynamicMethod("Start", null, null, typeof(GameSettings), true);
        var il = start.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(GameSettings).TypeInitializer);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        start.Invoke(null, null);
        using (var driver = ToMenu())
        {
            // Music volume 4 here is the default given for the unreadable file, not the 5 saved
            // earlier.
            Assert.Equal(4, GameSettings.Current.GetMusicVolume());
            Pick(driver, 3);
            Assert.IsType<OptionsScreen>(Screen);
            driver.Press(Keys.Escape);
            Assert.IsType<MenuScreen>(Screen);
        }
    }

    [Fact]
    public void TheDifficultyRowTogglesOnAndOffAndOffSavesHard()
    {
        using var driver = ToMenu();
        GameSettings.Current.SetDifficulty(GameSettings.Difficulty.Easy);
        Pick(driver, 3);
        // Two Downs reach the third row, the difficulty, and two Rights toggle it on and then off.
        driver.Press(Keys.Down);
        driver.Press(Keys.Down);
        driver.Press(Keys.Right);
        driver.Press(Keys.Right);
        driver.Press(Keys.Escape);
        // Starting from easy, the two toggles end with hard saved when Escape leaves.
        Assert.Equal(GameSettings.Difficulty.Hard, GameSettings.Current.GetDifficulty());
    }

    [Fact]
    public void GoingBackFromOptionsReturnsToTheMenu()
    {
        using var driver = ToMenu();
        Pick(driver, 3);
        // The back step only takes effect on the next frame, hence the single frame before the
        // check.
        StateLog.GoBack();
        driver.Frames(1);
        Assert.IsType<MenuScreen>(Screen);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        using var driver = ToMenu();
        Pick(driver, 4);
        // Entry 4 sets the driver's ExitRequested.
        Assert.True(driver.ExitRequested);
    }

    [Fact]
    public void PageUpAndPageDownMoveTheCamera()
    {
        using var driver = ToMenu();
        float z = SpriteManager.Camera.Z;
        // Each PageDown press moves the camera 20 further along Z.
        driver.Press(Keys.PageDown);
        Assert.Equal(z + 20, SpriteManager.Camera.Z);
        driver.Hold(Keys.PageUp);
        // PageUp held for three frames moves the camera 20 back per frame: z + 20 - 60 gives z -
        // 40.
        driver.Frames(3);
        driver.Release(Keys.PageUp);
        Assert.Equal(z - 40, SpriteManager.Camera.Z);
    }
}
