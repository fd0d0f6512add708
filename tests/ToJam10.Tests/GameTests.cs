/*
 * Runs the game from Game1 through a GameDriver and checks screen and player behaviour. Screen and
 * player states are read as text from their private mCurrentState. StartFight brings a fresh game
 * into the fight, stops the spawner and clears the enemies. After that each test places its own
 * enemies with AddEnemy at offsets from the player, then presses arrows, Space, R or Escape. The
 * tests assert kills, combo count, health, sprite chains and whether the screen was replaced or
 * exit was requested.
 */
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Input;
using ToJam10;
using ToJam10.Entities;
using ToJam10.Factories;
using ToJam10.Screens;
using Xunit;

public class GameTests
{
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Compares by the ToString of whatever mCurrentState holds, so tests match names such as
    /// "game", "idle" or "missleft".
    /// </summary>
    static string State(object o) => Field<object>(o, "mCurrentState").ToString();

    /// <summary>
    /// Casts the current screen, so it throws if that screen is not a GameScreen.
    /// </summary>
    static GameScreen Screen => (GameScreen)ScreenManager.CurrentScreen;

    /// <summary>From Program's start: past the splash, Space, and the intro until the fight begins; the spawner is then stopped.</summary>
    static GameDriver StartFight()
    {
        var driver = new GameDriver(new Game1());
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is GameScreen, 200));
        driver.Press(Keys.Space);
        // Waits up to 400 frames for the intro to finish.
        Assert.True(driver.Until(() => State(Screen) == "game", 400));
        Field<EnemySpawner>(Screen, "mEnemySpawner").SetActive(false);
        // The loop walks a snapshot, so it is unaffected if Destroy removes enemies from
        // mEnemyList.
        foreach (var e in Screen.mEnemyList.ToArray()) e.Destroy();
        return driver;
    }

    static Enemy AddEnemy(float dx, bool thrower = false)
    {
        var enemy = EnemyFactory.CreateNew();
        // Placed at the player's height. The third argument is 1 for an enemy on the left and -1
        // on the right, so AddEnemy(200) gives X + 200 with -1.
        enemy.Setup(Screen.mPlayer.X + dx, Screen.mPlayer.Y, dx < 0 ? 1 : -1, thrower);
        return enemy;
    }

    [Fact]
    public void SplashLeadsToGameScreenAfterTwoSeconds()
    {
        using var driver = new GameDriver(new Game1());
        Assert.IsType<StartScreen>(ScreenManager.CurrentScreen);
        driver.Seconds(1.5);
        Assert.IsType<StartScreen>(ScreenManager.CurrentScreen);
        // 90 frames still show StartScreen, while 150 frames show GameScreen in its waiting state.
        driver.Seconds(1);
        Assert.IsType<GameScreen>(ScreenManager.CurrentScreen);
        Assert.Equal("waiting", State(Screen));
    }

    [Fact]
    public void SpacePlaysTheIntroAndTheFightStartsWhenItCycles()
    {
        using var driver = new GameDriver(new Game1());
        driver.Until(() => ScreenManager.CurrentScreen is GameScreen, 200);
        driver.Press(Keys.Space);
        Assert.Equal("intro", State(Screen));
        Assert.Equal("PressStartEnd", Screen.mPlayer.mSprite.CurrentChainName);
        Assert.True(driver.Until(() => State(Screen) == "game", 400));
        Assert.True(driver.Until(() => Screen.mEnemyList.Count > 0, 300), "the spawner sends enemies in");
    }

    [Fact]
    public void ArrowsStrikeTheNearestLivingEnemyOnThatSideWithinReach()
    {
        using var driver = StartFight();
        // With enemies at +200, +300 and -350, Right must take only the +200 one, giving 1 kill
        // and a combo of 1.
        var near = AddEnemy(200);
        var far = AddEnemy(300);
        var left = AddEnemy(-350);
        driver.Press(Keys.Right);
        Assert.False(near.IsAlive());
        Assert.True(far.IsAlive());
        Assert.True(left.IsAlive());
        Assert.Equal(1, Screen.mPlayer.GetNumKills());
        Assert.Equal(1, Field<int>(Screen.mPlayer, "mComboCount"));
    }

    [Fact]
    public void AMissOutOfReachResetsTheComboAndBothArrowsAttackOnce()
    {
        using var driver = StartFight();
        AddEnemy(150);
        driver.Press(Keys.Right);
        driver.Until(() => State(Screen.mPlayer) == "idle", 120);
        // At -450 the enemy is out of reach, so Left misses, the combo drops to 0 and kills stay
        // at 1.
        AddEnemy(-450);
        driver.Press(Keys.Left);
        Assert.Equal("missleft", State(Screen.mPlayer));
        Assert.Equal(0, Field<int>(Screen.mPlayer, "mComboCount"));
        Assert.Equal(1, Screen.mPlayer.GetNumKills());

        driver.Until(() => State(Screen.mPlayer) == "idle", 120);
        foreach (var e in Screen.mEnemyList.ToArray()) e.Destroy();
        AddEnemy(-100);
        AddEnemy(250);
        // Both arrows go in the same frame with enemies at -100 and +250. Kills rise from 1 to
        // only 2, so just one attack lands.
        driver.Press(Keys.Left, Keys.Right);
        Assert.Equal(2, Screen.mPlayer.GetNumKills());
        Assert.Equal(1, Field<int>(Screen.mPlayer, "mComboCount"));
    }

    [Fact]
    public void EnemiesWalkInAndHitAndEachHitShrinksAHealthDot()
    {
        using var driver = StartFight();
        var brawler = AddEnemy(900);
        // Starting 900 away, the enemy gets up to 600 frames to reach the player and hit. It must
        // then be within Enemy.AttackReach.
        Assert.True(driver.Until(() => Field<int>(Screen.mPlayer, "mHealth") < 5, 600));
        Assert.True(System.Math.Abs(brawler.X - Screen.mPlayer.X) <= Enemy.AttackReach);
        var dots = Field<SpriteList>(Screen.mPlayer, "mHealthSprites");
        // The fifth dot shrinks (negative ScaleYVelocity) until hidden, while the fourth stays
        // shown.
        Assert.True(dots[4].ScaleYVelocity < 0);
        driver.Until(() => !dots[4].Visible, 120);
        Assert.False(dots[4].Visible);
        Assert.True(dots[3].Visible);
    }

    [Fact]
    public void AThrownBottleHitsThePlayerAndSmashesOnAnEnemyFacingIt()
    {
        using var driver = StartFight();
        // Placed 50 units inside ThrowDistance on the left. One bottle takes health from 5 to 4,
        // and no projectile is left afterwards.
        var thrower = AddEnemy(-Enemy.ThrowDistance + 50, thrower: true);
        Assert.True(driver.Until(() => Field<int>(Screen.mPlayer, "mHealth") == 4, 400), "the bottle hits the player");
        Assert.Empty(Field<FlatRedBall.Math.PositionedObjectList<Projectile>>(Screen, "mProjectileList"));

        var bottle = ProjectileFactory.CreateNew();
        bottle.Throw(thrower, Screen.mPlayer);
        // The bottle is thrown by hand, then moved to the player's X + 100, so it reaches the
        // enemy at +200 within 60 frames.
        bottle.X = Screen.mPlayer.X + 100;
        var target = AddEnemy(200);
        Assert.True(driver.Until(() => !target.IsAlive(), 60), "the bottle fells the enemy it reaches");
    }

    [Fact]
    public void AtZeroHealthTheDeathPlaysThenTheScoreShowsTheKillsAndSpaceRestarts()
    {
        using var driver = StartFight();
        var enemy = AddEnemy(100);
        // Five hits of 1 empty the health. The sixth hit below must leave it at 0.
        for (int i = 0; i < 5; i++) Screen.mPlayer.OnAttacked(enemy, 1);
        Assert.True(Screen.mPlayer.GetIsDead());
        Assert.Equal("Death", Screen.mPlayer.mSprite.CurrentChainName);
        Assert.Equal("gameover", State(Screen));
        Screen.mPlayer.OnAttacked(enemy, 1);
        Assert.Equal(0, Field<int>(Screen.mPlayer, "mHealth"));
        Assert.True(driver.Until(() => State(Screen) == "score", 200));
        // No enemy was struck, so the kill count in the score text is 0 on its own line.
        Assert.Contains(Environment.NewLine + "0" + Environment.NewLine, Field<FlatRedBall.Graphics.Text>(Screen, "mScoreText").DisplayText);
        var before = Screen;
        driver.Press(Keys.Space);
        // Space builds a new GameScreen instance, which starts waiting again.
        Assert.NotSame(before, Screen);
        Assert.Equal("waiting", State(Screen));
    }

    [Fact]
    public void RRestartsInGameOverAndEscapeQuits()
    {
        using var driver = StartFight();
        Screen.mPlayer.OnBottled();
        // Five bottle hits in all bring the game over.
        for (int i = 0; i < 4; i++) Screen.mPlayer.OnBottled();
        Assert.Equal("gameover", State(Screen));
        var before = Screen;
        driver.Press(Keys.R);
        Assert.NotSame(before, Screen);
        Assert.False(driver.ExitRequested);
        driver.Press(Keys.Escape);
        Assert.True(driver.ExitRequested);
    }
}
