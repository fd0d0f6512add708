/*
 * xUnit scenarios that boot Game1 under a GameDriver and drive it by key presses through the
 * splash, the main and options menus and the Ibirapuera02 and Ibirapuera05 levels, checking
 * screens, pause state, popups, player and enemy values and HUD sprites. Field reads non-public
 * instance fields by reflection, and Player, Enemies, Level and Popup build on it and on
 * ScreenManager.CurrentScreen, re-read on every access. StartMenu and StartLevel give tests a
 * ready menu or level, and Put teleports the player with his velocity cleared. Tests that change
 * GameConstant's sizes, full screen or sound put them back in finally blocks, since those values
 * outlast a test.
 */
using System.Collections.Generic;
using System.Reflection;
using FlatRedBall.Instructions;
using FRBCytelor;
using FRBCytelor.DataTypes;
using FRBCytelor.Entities;
using FRBCytelor.Interfaces;
using FRBCytelor.Objects;
using FRBCytelor.Screens;
using FRBCytelor.Screens.Game.Level;
using FRBCytelor.Screens.Loading;
using FRBCytelor.Screens.Menu;
using FRBCytelor.Screens.Popup;
using FRBCytelor.Screens.Splash;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Looks only at the runtime type: GetField with NonPublic does not return private fields
    /// declared in a base class, and a name that is not found gives null, so GetValue then throws
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static Screen Current => ScreenManager.CurrentScreen;

    static GameDriver StartMenu()
    {
        var driver = new GameDriver(new Game1());
        // The splash sequence may take up to 500 frames before the main menu shows.
        Assert.True(driver.Until(() => Current is MainMenuScreen, 500));
        return driver;
    }

    static GameDriver StartLevel()
    {
        var driver = StartMenu();
        // Z on the menu's first row starts a new game through the loading screen.
        driver.Press(Keys.Z);
        Assert.True(driver.Until(() => Current is Ibirapuera02, 10));
        // 60 frames let the player settle on the ground before the test goes on.
        driver.Frames(60);
        return driver;
    }

    [Fact]
    public void LoadingThenDeveloperScreenThenMainMenu()
    {
        using var driver = new GameDriver(new Game1());
        // The game opens on LoadingScreen, which gives way to DeveloperScreen after 2 frames.
        Assert.IsType<LoadingScreen>(Current);
        driver.Frames(2);
        Assert.IsType<DeveloperScreen>(Current);
        // GameConstant.SplashTime is used as a frame count: 10 frames before it runs out the
        // developer screen is still up, and the menu must follow within 20 more.
        driver.Frames((int)GameConstant.SplashTime - 10);
        Assert.IsType<DeveloperScreen>(Current);
        Assert.True(driver.Until(() => Current is MainMenuScreen, 20));
    }

    /// <summary>
    /// The cast throws InvalidCastException unless the current screen is Ibirapuera02.
    /// </summary>
    static Ibirapuera02 Level => (Ibirapuera02)Current;
    static PlayerCharacter Player => Field<PlayerCharacter>(Current, "player");
    static List<ICharacter> Enemies => Field<List<ICharacter>>(Current, "enemies");

    static void Put(float x, float y)
    {
        Player.CharacterSprite.X = x;
        Player.CharacterSprite.Y = y;
        // Velocity is cleared so speed from before the move, such as a fall, does not carry over
        // to the new spot.
        Player.CharacterSprite.Velocity = Microsoft.Xna.Framework.Vector3.Zero;
    }

    static T Popup<T>() where T : class
    {
        // Returns the first popup of the current screen that is a T, or null when none is open.
        foreach (var popup in Current.Popups) if (popup is T found) return found;
        return null;
    }

    [Fact]
    public void MenuDownReachesTheDisabledRowUpStopsAtItBackGoesToExitAndExitCloses()
    {
        using var driver = StartMenu();
        var items = Field<List<MenuItem>>(Current, "menuItems");
        int Index() => Field<int>(Current, "index");
        driver.Press(Keys.Down);
        Assert.Equal(1, Index());
        Assert.True(items[1].Selected);
        driver.Press(Keys.Down);
        Assert.Equal(2, Index());
        // Row 2 is disabled, yet Z on it still leaves for EmptyScreen, and Z there comes back to
        // the menu.
        Assert.False(items[2].Enabled);
        driver.Press(Keys.Z);
        Assert.IsType<EmptyScreen>(Current);
        driver.Press(Keys.Z);
        Assert.IsType<MainMenuScreen>(Current);
        // Escape jumps to row 3; Up from there does not step back onto the disabled row, and Z on
        // row 3 requests exit.
        driver.Press(Keys.Escape);
        Assert.Equal(3, Index());
        driver.Press(Keys.Up);
        Assert.Equal(3, Index());
        Assert.False(driver.ExitRequested);
        driver.Press(Keys.Z);
        Assert.True(driver.ExitRequested);
    }

    [Fact]
    public void OptionsToggleScreenSizeFullScreenAndSoundThenBack()
    {
        using var driver = StartMenu();
        try
        {
            // Down and Z open OptionScreen; its first row toggles the size between 800 wide and
            // 1280 by 720, as HalfHeight 360 shows, and FlatRedBall's resolution follows.
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            Assert.IsType<OptionScreen>(Current);
            driver.Press(Keys.Z);
            Assert.Equal(1280, GameConstant.Width);
            Assert.Equal(360, GameConstant.HalfHeight);
            Assert.Equal(1280, FlatRedBall.FlatRedBallServices.GraphicsOptions.ResolutionWidth);
            driver.Press(Keys.Z);
            Assert.Equal(800, GameConstant.Width);
            // Two Downs reach full screen and one more reaches sound; each Z toggles the setting
            // and a second Z toggles it back.
            driver.Press(Keys.Down);
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            Assert.True(GameConstant.FullScreen);
            Assert.True(FlatRedBall.FlatRedBallServices.GraphicsOptions.IsFullScreen);
            driver.Press(Keys.Z);
            Assert.False(GameConstant.FullScreen);
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            Assert.False(GameConstant.Sound);
            driver.Press(Keys.Z);
            Assert.True(GameConstant.Sound);
            // Escape then Z leaves the options for the main menu.
            driver.Press(Keys.Escape);
            driver.Press(Keys.Z);
            Assert.IsType<MainMenuScreen>(Current);
        }
        finally
        {
            // GameConstant's values are static and outlive the test, so they go back to 800 by 600
            // even when an assertion fails.
            GameConstant.Width = 800; GameConstant.Height = 600; GameConstant.HalfWidth = 400; GameConstant.HalfHeight = 300;
            GameConstant.FullScreen = false; GameConstant.Sound = true;
        }
    }

    [Fact]
    public void FullScreenStaysThroughASizeChangeAndTheReopenedOptionsShowIt()
    {
        using var driver = StartMenu();
        try
        {
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            driver.Press(Keys.Down);
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            // With full screen on, Up twice returns to the size row, and changing the size must
            // leave full screen on.
            driver.Press(Keys.Up);
            driver.Press(Keys.Up);
            driver.Press(Keys.Z);
            Assert.True(FlatRedBall.FlatRedBallServices.GraphicsOptions.IsFullScreen);
            // Escape and Z leave, Down and Z reopen the options, whose selectFullscreen sprite
            // must show the setting is on; toggling it then turns full screen off.
            driver.Press(Keys.Escape);
            driver.Press(Keys.Z);
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            Assert.True(Field<FlatRedBall.Sprite>(Current, "selectFullscreen").Visible);
            driver.Press(Keys.Down);
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            Assert.False(FlatRedBall.FlatRedBallServices.GraphicsOptions.IsFullScreen);
        }
        finally
        {
            GameConstant.Width = 800; GameConstant.Height = 600; GameConstant.HalfWidth = 400; GameConstant.HalfHeight = 300;
            GameConstant.FullScreen = false;
        }
    }

    [Fact]
    public void NewGameLoadsTheLevelWhoseGroundHoldsThePlayer()
    {
        using var driver = StartMenu();
        driver.Press(Keys.Z);
        Assert.IsType<LoadingScreen>(Current);
        // Within 5 frames of loading the level is up, and after 60 more the player stands at Y 80
        // on Scene collision.
        Assert.True(driver.Until(() => Current is Ibirapuera02, 5));
        driver.Frames(60);
        Assert.Equal(80, Player.CharacterSprite.Y, 1);
        Assert.Equal(Enumerator.CollisionType.Scene, Player.CurrentCollision);
    }

    [Fact]
    public void WaypointOpensItsDialogPausedAndZTurnsThePages()
    {
        using var driver = StartLevel();
        // Right stays held until the first waypoint pauses the engine, within 200 frames; the
        // dialog is a popup over the level, which stays the current screen.
        driver.Hold(Keys.Right);
        Assert.True(driver.Until(() => InstructionManager.IsEnginePaused, 200));
        driver.Release(Keys.Right);
        var dialog = Popup<DialogPopupScreen>();
        Assert.Same(Level, Current);
        var text = Field<FlatRedBall.Graphics.Text>(dialog, "currentDialog");
        Assert.Equal("Welcome to Ibirapuera.\nPress Z to jump.", text.DisplayText);
        float x = Player.CharacterSprite.X;
        // Each Z turns a page; while paused the player does not move, and Z on the last page
        // unpauses and closes the popup.
        driver.Press(Keys.Z);
        Assert.Equal("Press X to attack.\n\nOrbs give life and energy.", text.DisplayText);
        Assert.True(InstructionManager.IsEnginePaused);
        Assert.Equal(x, Player.CharacterSprite.X);
        driver.Press(Keys.Z);
        Assert.False(InstructionManager.IsEnginePaused);
        Assert.Null(Popup<DialogPopupScreen>());
    }

    [Fact]
    public void PlayerWalksJumpsAndTheStoneStopsHim()
    {
        using var driver = StartLevel();
        // From X 530 on the ground, 60 frames of Right leave the player between 555 and 561, held
        // by the stone yet still Walking.
        Put(530, 80);
        driver.Hold(Keys.Right);
        driver.Frames(60);
        Assert.InRange(Player.CharacterSprite.X, 555, 561);
        Assert.Equal(Enumerator.CharacterState.Walking, Player.CurrentState);
        // A jump with Right held for 50 more frames carries him past 620, and 20 frames later he
        // is back at Y 80.
        driver.Press(Keys.Z);
        Assert.True(Player.CharacterSprite.Y > 80);
        Assert.Equal(Enumerator.CharacterState.Jumping, Player.CurrentState);
        driver.Frames(50);
        driver.Release(Keys.Right);
        driver.Frames(20);
        Assert.True(Player.CharacterSprite.X > 620);
        Assert.Equal(80, Player.CharacterSprite.Y, 1);
    }

    [Fact]
    public void StartPausesTheLevelUntilPressedAgain()
    {
        using var driver = StartLevel();
        // Enter pauses the engine and opens a PausePopupScreen; Right held for 30 frames moves
        // nothing until a second Enter resumes, and with Right still held the player then moves
        // on.
        driver.Press(Keys.Enter);
        Assert.True(InstructionManager.IsEnginePaused);
        Assert.NotNull(Popup<PausePopupScreen>());
        float x = Player.CharacterSprite.X;
        driver.Hold(Keys.Right);
        driver.Frames(30);
        Assert.Equal(x, Player.CharacterSprite.X);
        driver.Press(Keys.Enter);
        Assert.False(InstructionManager.IsEnginePaused);
        Assert.Null(Popup<PausePopupScreen>());
        driver.Frames(10);
        Assert.True(Player.CharacterSprite.X > x);
    }

    [Fact]
    public void EnemyTouchHurtsTheHudFollowsAndTwoHitsKillASmallEnemyThatDropsOrbs()
    {
        using var driver = StartLevel();
        var small = Enemies[0];
        // Two frames on the small enemy leave 90 life and the player invincible; the HUD life
        // bar's ScaleX is then 45, half the life.
        Put(small.CharacterSprite.X, 80);
        driver.Frames(2);
        Assert.Equal(90, Player.Life);
        Assert.True(Player.Invincible);
        var hud = Field<FRBCytelor.HUD.GameHUD>(Current, "gameHUD");
        Assert.Equal(45, Field<FlatRedBall.Sprite>(hud, "lifeBar").ScaleX, 1);
        var items = Field<List<FlatRedBall.Math.Geometry.Polygon>>(Current, "items");
        int itemCount = items.Count;
        // Each of the two hits waits 12 frames, then attacks with X from 50 to the enemy's left.
        for (int hit = 0; hit < 2; hit++)
        {
            driver.Frames(12);
            Put(small.CharacterSprite.X - 50, 80);
            driver.Press(Keys.X);
        }
        Assert.False(small.Alive);
        // The dead enemy leaves the list within 200 frames and adds two item polygons after the
        // old ones.
        Assert.True(driver.Until(() => !Enemies.Contains(small), 200));
        Assert.Equal(itemCount + 2, items.Count);
        // The first new item belongs to the Life sprite, which brings life back to 100; the same
        // index is then read as the energy item, so the life item must have left the list, and
        // energy rises by 10.
        var life = (FlatRedBall.Sprite)items[itemCount].Parent;
        Assert.Equal("Life", life.Name);
        Put(life.X, 80);
        driver.Frames(2);
        Assert.Equal(100, Player.Life);
        var energy = (FlatRedBall.Sprite)items[itemCount].Parent;
        float before = Player.Energy;
        Put(energy.X, 80);
        driver.Frames(2);
        Assert.Equal(before + 10, Player.Energy);
    }

    [Fact]
    public void MediumEnemyTurnsToThePlayerAndStrikesOnTouch()
    {
        using var driver = StartLevel();
        // Enemies[1] is the medium enemy; put 40 to its right, it turns Right and attacks within 2
        // frames, leaving the player 80 life.
        var medium = Enemies[1];
        Assert.Equal(Enumerator.EnemyType.Medium, medium.EnemyType);
        Put(medium.CharacterSprite.X + 40, 80);
        driver.Frames(2);
        Assert.Equal(Enumerator.Direction.Right, medium.Direction);
        Assert.Equal(Enumerator.CharacterState.Attacking, medium.CurrentState);
        Assert.Equal(80, Player.Life);
    }

    [Fact]
    public void HitEnemiesAndTheBossLookNormalAgainOnceTheirFlashEnds()
    {
        using var driver = StartLevel();
        // The first two enemies are each hit from 50 to their left; each becomes invincible and,
        // 20 frames later, draws with ColorOperation.Texture again.
        foreach (var enemy in Enemies.GetRange(0, 2))
        {
            Put(enemy.CharacterSprite.X - 50, 80);
            driver.Press(Keys.X);
            Assert.True(enemy.Invincible);
            driver.Frames(20);
            Assert.Equal(FlatRedBall.Graphics.ColorOperation.Texture, enemy.CharacterSprite.ColorOperation);
        }
        Level.MoveToScreenWithLoading(typeof(Ibirapuera05).FullName);
        Assert.True(driver.Until(() => Current is Ibirapuera05, 5));
        driver.Frames(30);
        var boss = Enemies[0];
        // The condition drives the fight: each time it is checked it refills the player's life so
        // he survives, and whenever he is on Scene ground it puts him at 350, jumps, waits 8
        // frames and attacks in the air, until a hit makes the boss invincible.
        Assert.True(driver.Until(() =>
        {
            Player.AddLife(100);
            if (Player.CurrentCollision == Enumerator.CollisionType.Scene) { Put(350, 80); driver.Press(Keys.Z); driver.Frames(8); driver.Press(Keys.X); }
            return boss.Invincible;
        }, 600));
        driver.Frames(20);
        Assert.Equal(FlatRedBall.Graphics.ColorOperation.Texture, boss.CharacterSprite.ColorOperation);
    }

    [Fact]
    public void LosingAllLifeOrWalkingOntoTheSinkingPlatformsEdgeReloadsTheLevel()
    {
        using var driver = StartLevel();
        var first = Current;
        var medium = Enemies[1];
        // Until the player is dying he is put back on the medium enemy at each check, so its
        // strikes drain his life until GameOver; one frame later the loading screen is up.
        Assert.True(driver.Until(() => { if (Player.CurrentState != Enumerator.CharacterState.Dying) Put(medium.CharacterSprite.X, 80); return Player.GameOver; }, 800));
        driver.Frames(1);
        Assert.IsType<LoadingScreen>(Current);
        Assert.True(driver.Until(() => Current is Ibirapuera02, 5));
        // The reload makes a new Ibirapuera02 object, so NotSame tells it from the one before.
        Assert.NotSame(first, Current);
        var second = Current;
        driver.Frames(30);
        // From X 1600, walking right to 1690 or beyond onto the sinking platform's edge also ends
        // in a reload into a fresh screen.
        Put(1600, 80);
        driver.Hold(Keys.Right);
        Assert.True(driver.Until(() => Player.CharacterSprite.X >= 1690, 60));
        driver.Release(Keys.Right);
        Assert.True(driver.Until(() => Current is LoadingScreen, 200));
        Assert.True(driver.Until(() => Current is Ibirapuera02, 5));
        Assert.NotSame(second, Current);
    }

    [Fact]
    public void PlatformAndTrapSinkUnderThePlayer()
    {
        using var driver = StartLevel();
        var grounds = Field<List<FlatRedBall.Math.Geometry.Polygon>>(Current, "grounds");
        // Put one unit below the usual standing height at 1760 and then at 2200, the player is
        // pulled down at -500 and -1000, and grounds 3 and 5 drop below Y 20; the fall then
        // reloads the level.
        Put(1760, 79);
        driver.Frames(3);
        Assert.Equal(-500, Player.CharacterSprite.YVelocity, 1);
        Assert.True(grounds[3].Y < 20);
        Put(2200, 79);
        driver.Frames(3);
        Assert.Equal(-1000, Player.CharacterSprite.YVelocity, 1);
        Assert.True(grounds[5].Y < 20);
        Assert.True(driver.Until(() => Current is LoadingScreen, 200));
    }

    [Fact]
    public void EachWaypointShowsItsOwnTextAndTheLastLeadsToTheBossLevel()
    {
        using var driver = StartLevel();
        // The waypoint at 2900 pauses within 5 frames and shows its own text, and two Zs close it
        // with the level still current; the one at 500, after two Zs, leads to Ibirapuera05.
        Put(2900, 80);
        Assert.True(driver.Until(() => InstructionManager.IsEnginePaused, 5));
        var text = Field<FlatRedBall.Graphics.Text>(Popup<DialogPopupScreen>(), "currentDialog");
        Assert.Equal("The park is quiet again.", text.DisplayText);
        driver.Press(Keys.Z);
        driver.Press(Keys.Z);
        Assert.IsType<Ibirapuera02>(Current);
        Put(500, 80);
        Assert.True(driver.Until(() => InstructionManager.IsEnginePaused, 5));
        driver.Press(Keys.Z);
        driver.Press(Keys.Z);
        Assert.True(driver.Until(() => Current is Ibirapuera05, 5));
    }

    [Fact]
    public void BossStrikesWhereThePlayerStandsAndFallsToJumpAttacks()
    {
        using var driver = StartLevel();
        // MoveToScreenWithLoading takes the screen type's full name.
        Level.MoveToScreenWithLoading(typeof(Ibirapuera05).FullName);
        Assert.True(driver.Until(() => Current is Ibirapuera05, 5));
        driver.Frames(30);
        var boss = (FRBCytelor.Entities.Enemies.BossIbirapueraCharacter)Enemies[0];
        // At X 300 the player waits, up to 2000 frames, for the boss's strike, which must leave
        // him 70 life.
        Put(300, 80);
        Assert.True(driver.Until(() => boss.Attack, 2000));
        driver.Frames(2);
        Assert.Equal(70, Player.Life);
        // The same refill-and-jump-attack loop as above runs until the boss dies, and the game
        // must then return to the main menu within 600 frames.
        Assert.True(driver.Until(() =>
        {
            Player.AddLife(100);
            if (Player.CurrentCollision == Enumerator.CollisionType.Scene) { Put(350, 80); driver.Press(Keys.Z); driver.Frames(8); driver.Press(Keys.X); }
            return !boss.Alive;
        }, 3000));
        Assert.True(driver.Until(() => Current is MainMenuScreen, 600));
    }

    [Fact]
    public void At1280x720TheBossLevelsGroundHoldsThePlayerToTheEdgeAJumpAttackReachesTheZoneAndTheHudIsInView()
    {
        using var driver = StartMenu();
        try
        {
            // Down, Z, Z switch the size to 1280 by 720, Escape and Z return to the menu, and Z
            // starts a new game.
            driver.Press(Keys.Down);
            driver.Press(Keys.Z);
            driver.Press(Keys.Z);
            driver.Press(Keys.Escape);
            driver.Press(Keys.Z);
            driver.Press(Keys.Z);
            Assert.True(driver.Until(() => Current is Ibirapuera02, 10));
            Level.MoveToScreenWithLoading(typeof(Ibirapuera05).FullName);
            Assert.True(driver.Until(() => Current is Ibirapuera05, 5));
            var camera = FlatRedBall.SpriteManager.Camera;
            var hud = Field<FRBCytelor.HUD.GameHUD>(Current, "gameHUD");
            // The HUD frame sits 40 below the camera's top edge: camera.Y plus half the orthogonal
            // height, minus 40.
            Assert.Equal(camera.Y + camera.OrthogonalHeight / 2 - 40, Field<FlatRedBall.Sprite>(hud, "frame").Y);
            // Walking right from 1200 for 60 frames must stop at exactly X 1280 while still on the
            // ground at Y 200.
            Put(1200, 200);
            driver.Hold(Keys.Right);
            driver.Frames(60);
            driver.Release(Keys.Right);
            Assert.Equal(1280, Player.CharacterSprite.X);
            Assert.Equal(200, Player.CharacterSprite.Y, 1);
            var lifeBar = Field<FlatRedBall.Sprite>(hud, "lifeBar");
            // The life bar's left edge, its X minus ScaleX, lines up 50 left of the frame's X.
            Assert.Equal(Field<FlatRedBall.Sprite>(hud, "frame").X - 50, lifeBar.X - lifeBar.ScaleX);
            var boss = (FRBCytelor.Entities.Enemies.BossIbirapueraCharacter)Enemies[0];
            // From X 560 an attack on the ground leaves the boss at 400 life, while a jump attack
            // 12 frames into the jump takes it to 390.
            Put(560, 200);
            driver.Frames(2);
            driver.Press(Keys.X);
            driver.Frames(10);
            Assert.Equal(400, boss.Life);
            driver.Press(Keys.Z);
            driver.Frames(12);
            driver.Press(Keys.X);
            Assert.Equal(390, boss.Life);
        }
        finally
        {
            // The size goes back to 800 by 600 even when an assertion fails.
            GameConstant.Width = 800; GameConstant.Height = 600; GameConstant.HalfWidth = 400; GameConstant.HalfHeight = 300;
        }
    }
}
