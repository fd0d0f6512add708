/*
 * Runs the game from its own Game1 through a GameDriver and checks the splash timing, level
 * choice, slot joining, round start, movement, bombs, blasts, death zones and round end. Private
 * screen fields are reached by name through Field and List. ToLevelSelect and StartRound are the
 * shared starting paths. Each test disposes its driver through using, but GameData is static and
 * carries over between tests, so ToLevelSelect resets the chosen level and tests look at the
 * joined state before pressing.
 */
using System.Linq;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SuperGrumpOff;
using SuperGrumpOff.Entities;
using SuperGrumpOff.Factories;
using SuperGrumpOff.Screens;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Reads a non-public instance field by name from the object's runtime type. A wrong name makes
    /// GetField return null and the call throw, and a wrong T fails the cast.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Looks the list up on whatever screen is current at the moment of the call, so it must be
    /// called after the wanted screen has arrived.
    /// </summary>
    static PositionedObjectList<T> List<T>(string name) where T : class => Field<PositionedObjectList<T>>(ScreenManager.CurrentScreen, name);

    /// <summary>
    /// Indexes the level select's JoinGameUiList, so it only works while that screen is current.
    /// </summary>
    static JoinGameUi Slot(int index) => List<JoinGameUi>("JoinGameUiList")[index];

    /// <summary>From Program's start: past the splash to the level select.</summary>
    static GameDriver ToLevelSelect()
    {
        // Another test's round may have left its level chosen (GameData is static).
        if (GlobalContent.IsInitialized) GameData.AvailableLevelInfo = GlobalContent.AvailableLevelInfo["Level1"];
        var driver = new GameDriver(new Game1());
        // At one step per frame, 300 frames is five game seconds.
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is LevelSelectScreen, 300));
        // The extra frames let the new screen update before tests read its fields.
        driver.Frames(2);
        return driver;
    }

    /// <summary>Joins slot 0 (the keyboard's pad) if it is not, and starts the round.</summary>
    static GameDriver StartRound()
    {
        var driver = ToLevelSelect();
        // The slot may already be joined, so Z is pressed only when it is not. The next test shows
        // that pressing X leaves a joined slot.
        if (Slot(0).CurrentConnectedAndJoinedState != JoinGameUi.ConnectedAndJoined.Joined) driver.Press(Keys.Z);
        driver.Press(Keys.Enter);
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is GameScreen, 10));
        driver.Frames(2);
        return driver;
    }

    /// <summary>
    /// Read afresh from the current PlayerList on each use.
    /// </summary>
    static Player FirstPlayer => List<Player>("PlayerList")[0];

    [Fact]
    public void SplashLeadsToLevelSelectAfterTwoSeconds()
    {
        using var driver = new GameDriver(new Game1());
        // 1.5 s is Ceiling(90) = 90 frames, and the splash must still be showing. One more second
        // adds 60 frames, so the change comes within those 60.
        driver.Seconds(1.5);
        Assert.IsType<SplashScreen>(ScreenManager.CurrentScreen);
        driver.Seconds(1);
        Assert.IsType<LevelSelectScreen>(ScreenManager.CurrentScreen);
    }

    [Fact]
    public void LeftAndRightChooseTheLevelAndWrap()
    {
        using var driver = ToLevelSelect();
        var selection = Field<LevelSelectionEntity>(ScreenManager.CurrentScreen, "LevelSelectionEntityInstance");
        Assert.Equal("Level1", selection.LevelInfo.Name);
        // From Level1, Left wraps to Level6. Then Right twice goes Level6 → Level1 → Level2.
        driver.Press(Keys.Left);
        Assert.Equal("Level6", selection.LevelInfo.Name);
        Assert.Equal("CROSSROADS", selection.Text);
        driver.Press(Keys.Right);
        driver.Press(Keys.Right);
        Assert.Equal("Level2", selection.LevelInfo.Name);
        // Enter stores the choice in static GameData, which later tests would otherwise inherit.
        driver.Press(Keys.Enter);
        Assert.Equal("Level2", GameData.AvailableLevelInfo.Name);
    }

    [Fact]
    public void AJoinsAndBLeavesOnlyAConnectedSlot()
    {
        using var driver = ToLevelSelect();
        // Undoes a join left by an earlier test, so the check below starts from
        // ControllerConnected.
        if (Slot(0).CurrentConnectedAndJoinedState == JoinGameUi.ConnectedAndJoined.Joined) driver.Press(Keys.X);
        Assert.Equal(JoinGameUi.ConnectedAndJoined.ControllerConnected, Slot(0).CurrentConnectedAndJoinedState);
        driver.Press(Keys.Z);
        Assert.Equal(JoinGameUi.ConnectedAndJoined.Joined, Slot(0).CurrentConnectedAndJoinedState);
        driver.Press(Keys.X);
        Assert.Equal(JoinGameUi.ConnectedAndJoined.ControllerConnected, Slot(0).CurrentConnectedAndJoinedState);
        // Slot 1 gets no input here, so it stays disconnected throughout.
        Assert.Equal(JoinGameUi.ConnectedAndJoined.ControllerDisconnected, Slot(1).CurrentConnectedAndJoinedState);
    }

    [Fact]
    public void StartBeginsARoundWithTheJoinedPlayersOnly()
    {
        using var driver = StartRound();
        Assert.Equal(new[] { true, false, false, false }, GameData.Joined);
        var players = List<Player>("PlayerList");
        Assert.Single(players);
        Assert.Equal(0, players[0].PlayerIndex);
        Assert.Equal(12, players[0].BombInventory);
        // Only X is compared, with exact float equality, against each spawner.
        Assert.Contains(List<PlayerSpawner>("PlayerSpawnerList"), s => s.X == players[0].X);
        Assert.NotEmpty(List<BombSpawner>("BombSpawnerList"));
    }

    [Fact]
    public void BackExitsFromTheLevelSelect()
    {
        using var driver = ToLevelSelect();
        driver.Press(Keys.Escape);
        Assert.True(driver.ExitRequested);
    }

    [Fact]
    public void PlayersRunJumpAndLandOnTheFloor()
    {
        using var driver = StartRound();
        var player = FirstPlayer;
        // Level 1's floor, left of the pit, with nothing overhead.
        var open = new Vector3(168, -290, 0);
        // The player is moved directly and given up to 120 frames to settle on the floor at rest.
        player.Position = open;
        Assert.True(driver.Until(() => player.IsOnGround && player.Velocity == Vector3.Zero, 120));
        float y = player.Y;
        driver.Hold(Keys.Left);
        // 0.25 s is 15 frames. The player must move more than 20 units left, while Y matches to
        // one decimal place.
        driver.Seconds(0.25);
        driver.Release(Keys.Left);
        Assert.True(player.X < open.X - 20);
        Assert.Equal(y, player.Y, 1);
        player.Position = open;
        Assert.True(driver.Until(() => player.IsOnGround && player.Velocity == Vector3.Zero, 120));
        driver.Hold(Keys.Space);
        // After 12 frames with Space held, the player must be airborne and more than 20 units
        // higher.
        driver.Frames(12);
        Assert.False(player.IsOnGround);
        Assert.True(player.Y > y + 20);
        driver.Release(Keys.Space);
        // 90 frames must be enough to land back at the starting height.
        driver.Seconds(1.5);
        Assert.True(player.IsOnGround);
        Assert.Equal(y, player.Y, 1);
    }

    [Fact]
    public void AThrownBombIsLitFliesAlongTheAimAndExplodes()
    {
        using var driver = StartRound();
        var player = FirstPlayer;
        var bombs = List<Bomb>("BombList");
        driver.Hold(Keys.I);
        driver.Press(Keys.B);
        driver.Release(Keys.I);
        // The throw uses one of the 12 starting bombs.
        Assert.Equal(11, player.BombInventory);
        // Single throws unless exactly one bomb is Lit.
        var bomb = bombs.Single(b => b.CurrentFuseState == Bomb.Fuse.Lit);
        Assert.True(bomb.YVelocity > 200);
        // The fuse goes Lit to Critical within 150 frames. Then one explosion appears within 60
        // frames, the bomb leaves BombList, and the explosion list empties within 60 more.
        Assert.True(driver.Until(() => bomb.CurrentFuseState == Bomb.Fuse.Critical, 150));
        var explosions = List<BombExplosion>("BombExplosionList");
        Assert.True(driver.Until(() => explosions.Count == 1, 60));
        Assert.DoesNotContain(bomb, bombs);
        Assert.True(driver.Until(() => explosions.Count == 0, 60), "the blast passes");
    }

    [Fact]
    public void AnExplosionKillsAnActivePlayerWhoRespawnsInvulnerableAtASpawnPoint()
    {
        using var driver = StartRound();
        var player = FirstPlayer;
        // A fresh player starts Invulnerable and must turn Active within 300 frames before the
        // blast is placed on it.
        Assert.Equal(Player.VariableState.Invulnerable, player.CurrentState);
        Assert.True(driver.Until(() => player.CurrentState == Player.VariableState.Active, 300));
        // The explosion is made through its factory at the player's position, with no bomb
        // involved.
        BombExplosionFactory.CreateNew().Position = player.Position;
        driver.Frames(2);
        Assert.True(player.IsDead);
        Assert.Equal(1, player.Deaths);
        Assert.True(driver.Until(() => player.CurrentState == Player.VariableState.Invulnerable, 120));
        Assert.Contains(List<PlayerSpawner>("PlayerSpawnerList"), s => s.X == player.X);
    }

    [Fact]
    public void AnInvulnerablePlayerSurvivesABlastButNotADeathZone()
    {
        using var driver = StartRound();
        var player = FirstPlayer;
        // Right after StartRound the player is still Invulnerable, so this blast leaves Deaths at
        // 0.
        BombExplosionFactory.CreateNew().Position = player.Position;
        driver.Frames(2);
        Assert.Equal(0, player.Deaths);
        // Level 1's pit: its bottom row is the DeathZones layer.
        player.Position = new Vector3(240, -250, 0);
        // Up to 120 frames are allowed for the fall into the pit.
        Assert.True(driver.Until(() => player.IsDead, 120));
        Assert.Equal(1, player.Deaths);
    }

    [Fact]
    public void TouchingUnlitBombsPicksThemAllUpAndABlastSetsBombsOff()
    {
        using var driver = StartRound();
        var player = FirstPlayer;
        var bombs = List<Bomb>("BombList");
        var first = BombFactory.CreateNew();
        var second = BombFactory.CreateNew();
        // Both bombs sit on the player, so one frame picks both up: 12 + 2 = 14.
        first.Position = second.Position = player.Position;
        driver.Frames(1);
        Assert.Equal(14, player.BombInventory);
        Assert.DoesNotContain(first, bombs);
        Assert.DoesNotContain(second, bombs);

        var lying = BombFactory.CreateNew();
        // The two bombs lie 20 units apart on the floor. Only the second is lit, and the first
        // must reach Critical within 90 frames and then leave BombList.
        lying.Position = new Vector3(150, -298, 0);
        var lit = BombFactory.CreateNew();
        lit.Position = new Vector3(170, -298, 0);
        lit.TakeDamage();
        Assert.True(driver.Until(() => lying.CurrentFuseState == Bomb.Fuse.Critical, 90));
        Assert.True(driver.Until(() => !bombs.Contains(lying), 90));
    }

    [Fact]
    public void TheRoundEndsWithTheFewestDeathsWinningAndAReturnsToLevelSelect()
    {
        using var driver = ToLevelSelect();
        // A second pad's player joins without a pad to press A on.
        GameData.Joined[0] = GameData.Joined[1] = true;
        // Moves straight to the round, skipping Enter, since slot 1 has no input to join with.
        ScreenManager.CurrentScreen.MoveToScreen(typeof(GameScreen));
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is GameScreen, 10));
        var screen = (GameScreen)ScreenManager.CurrentScreen;
        // Shortened to 3 s so the round ends within the 300-frame wait below.
        screen.RoundLengthInSeconds = 3;
        var players = List<Player>("PlayerList");
        Assert.Equal(2, players.Count);
        // Player 0 dies once in the pit while player 1 has no deaths, so only the second winner
        // icon may show.
        players[0].Position = new Vector3(240, -250, 0);
        Assert.True(driver.Until(() => players[0].IsDead, 120), "the pit's death zone");
        Assert.True(driver.Until(() => Field<TextObject>(screen, "TimeLeftText").Text == "Round Over", 300));
        Assert.False(Field<WinnerIcon>(screen, "WinnerIconInstance").Visible);
        Assert.True(Field<WinnerIcon>(screen, "WinnerIconInstance2").Visible);
        // Once the round is over, input is off for every player.
        Assert.False(players.Any(p => p.InputEnabled));
        driver.Press(Keys.Z);
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is LevelSelectScreen, 10));
    }
}
