/*
 * xUnit scenarios that boot Game1 under a GameDriver, steer it with keyboard keys mapped to pad
 * 1's buttons, and assert on screens, level states, entities and option values. Level and Hero
 * re-read ScreenManager.CurrentScreen on each access, so they follow every screen change. Get
 * reaches private fields by reflection, and Entity and Projectiles build on it to find the level's
 * named entities and live projectiles. StartLevel1 and StartLevel give each test a grounded hero
 * in a chosen level, and Place teleports the hero onto an entity and runs a few frames so its
 * collision takes effect.
 */
using System;
using System.Linq;
using System.Reflection;
using EvnoTor;
using EvnoTor.Entities;
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Entities.Character;
using EvnoTor.Entities.GUI;
using EvnoTor.Factories;
using EvnoTor.Mechanics;
using EvnoTor.Mechanics.States;
using EvnoTor.Screens;
using FlatRedBall;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

// Keys of pad 1 on the keyboard: arrows = left stick, Z = A, A = X, Enter = Start.
public class GameTests
{
    /// <summary>
    /// as gives null while the current screen is not a LevelBase, such as the main or loading
    /// screen, so Hero throws NullReferenceException until a level is current; the waits in
    /// StartLevel1 check Level before touching Hero.
    /// </summary>
    static LevelBase Level => ScreenManager.CurrentScreen as LevelBase;
    static Hero Hero => Level.HeroInstance;

    /// <summary>
    /// Walks from the runtime type up through each base type, asking each for its own fields only,
    /// because GetField on a derived type does not return private fields declared in a base class;
    /// the nearest declaration of the name wins, a wrong T throws InvalidCastException, and no
    /// match anywhere throws MissingFieldException.
    /// </summary>
    static T Get<T>(object o, string name)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(o);
        }
        throw new MissingFieldException(name);
    }

    static T Entity<T>(string name) where T : class => Get<T>(Level, name);

    /// <summary>
    /// Counts the Projectile entries in the level's LevelObjects list, read fresh on each access.
    /// </summary>
    static int Projectiles => Get<FlatRedBall.Math.PositionedObjectList<GameEntity>>(Level, "LevelObjects").OfType<Projectile>().Count();

    /// <summary>From Program's start: StartGame (A) on the main menu fades out and the loading screen brings Level1.</summary>
    static GameDriver StartLevel1()
    {
        // The frame limits are the longest waits allowed: 10 frames for the main menu, 200 for the
        // fade and loading into Level1, and 120 for the hero to land.
        var driver = new GameDriver(new Game1());
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is MainMenu, 10));
        // Z is A, and StartGame is the menu's selection on entry, so one press picks it.
        driver.Press(Keys.Z);
        Assert.True(driver.Until(() => Level is Level1, 200));
        Assert.True(driver.Until(() => Hero.IsOnFloor, 120));
        return driver;
    }

    /// <summary>Level1 as above, then the given level through the loading screen.</summary>
    static GameDriver StartLevel<T>() where T : LevelBase
    {
        var driver = StartLevel1();
        // The target goes over as the type's full name, and both static settings are set before
        // the move, ahead of the loading screen's run.
        LoadingScreen.NextScreenToLoad = typeof(T).FullName;
        LoadingScreen.resetPhysics = true;
        Level.MoveToScreen(typeof(LoadingScreen));
        Assert.True(driver.Until(() => Level is T, 20));
        Assert.True(driver.Until(() => Hero.IsOnFloor, 120));
        return driver;
    }

    /// <summary>
    /// Moves the hero onto what's position, raised by dy, then runs frames (5 unless given) so the
    /// level's collision checks see the overlap; callers pass a small dy to stand on an entity's
    /// top and fewer frames where a later frame would change what they assert.
    /// </summary>
    static void Place(GameDriver driver, PositionedObject what, float dy = 0, int frames = 5)
    {
        Hero.X = what.X;
        Hero.Y = what.Y + dy;
        driver.Frames(frames);
    }

    [Fact]
    public void MainMenuSelectionMovesAndStartGameLoadsLevel1()
    {
        using var driver = new GameDriver(new Game1());
        var menu = ((MainMenu)ScreenManager.CurrentScreen).MainMenuGUI;
        Assert.Equal("StartGame", menu.Selected.Name);
        // StartGame is selected on entry; Down moves to Options and Up brings it back before Z.
        driver.Press(Keys.Down);
        Assert.Equal("Options", menu.Selected.Name);
        driver.Press(Keys.Up);
        driver.Press(Keys.Z);
        driver.Frames(30);
        Assert.IsType<MainMenu>(ScreenManager.CurrentScreen); // still fading out
        // 60 more frames bound the fade and load, and the level must begin in StateGamePlay.
        Assert.True(driver.Until(() => Level is Level1, 60));
        Assert.IsType<StateGamePlay>(Level.CurrentState);
    }

    [Fact]
    public void MainMenuQuitGameExits()
    {
        using var driver = new GameDriver(new Game1());
        // Up from StartGame lands on QuitGame, and Z asks the game to exit, which the driver
        // reports as ExitRequested.
        driver.Press(Keys.Up);
        Assert.Equal("QuitGame", ((MainMenu)ScreenManager.CurrentScreen).MainMenuGUI.Selected.Name);
        driver.Press(Keys.Z);
        Assert.True(driver.ExitRequested);
    }

    [Fact]
    public void MainMenuOptionsOpensTheOptionsAndBackReturns()
    {
        using var driver = new GameDriver(new Game1());
        var screen = (MainMenu)ScreenManager.CurrentScreen;
        driver.Press(Keys.Down);
        driver.Press(Keys.Z);
        // Choosing Options swaps which menu is Active on the same MainMenu screen instead of
        // changing screens.
        Assert.True(screen.OptionGUI.Active);
        Assert.False(screen.MainMenuGUI.Active);
        driver.Press(Keys.Up); // Back
        driver.Press(Keys.Z);
        Assert.False(screen.OptionGUI.Active);
        Assert.True(screen.MainMenuGUI.Active);
        Assert.Same(screen, ScreenManager.CurrentScreen);
    }

    [Fact]
    public void HeroWalksWithTheStickAndJumpsOnlyFromTheGround()
    {
        using var driver = StartLevel1();
        float x = Hero.X, y = Hero.Y;
        driver.Hold(Keys.Right);
        driver.Frames(20);
        driver.Release(Keys.Right);
        // At 60 frames a second, 20 frames at the commented speed is 3.84 / 3 = 1.28 units, inside
        // the 0.8 to 1.6 window.
        Assert.InRange(Hero.X - x, 0.8f, 1.6f); // about 3.84 units a second
        driver.Hold(Keys.Z);
        driver.Frames(10);
        Assert.False(Hero.IsOnFloor);
        // Ten frames of held jump must lift the hero off the floor and more than 0.6 above where
        // he started.
        Assert.True(Hero.Y > y + 0.6f);
        driver.Release(Keys.Z); // letting go early caps the rise at 2.8 a second
        driver.Frames(1);
        float before = Hero.Y;
        driver.Press(Keys.Z); // in the air: no second jump
        // 2 * 2.8 / 60 is about 0.093, no more than two frames of the capped rise, so the press in
        // the air must not add a new jump.
        Assert.True(Hero.Y - before < 2 * 2.8f / 60);
        driver.Frames(60);
        Assert.True(Hero.IsOnFloor);
        // Sixty frames bring the hero back to the floor at the starting height, within 0.05.
        Assert.InRange(Hero.Y, y - 0.05f, y + 0.05f);
    }

    /// <summary>Runs right until the hero is past x, then jumps holding A.</summary>
    static void JumpAt(GameDriver driver, float x)
    {
        // The caller keeps Right held; the hero has up to 300 frames to reach x, the jump is held
        // for 40 frames, and landing must follow within 60.
        Assert.True(driver.Until(() => Hero.X >= x, 300));
        driver.Hold(Keys.Z);
        driver.Frames(40);
        driver.Release(Keys.Z);
        Assert.True(driver.Until(() => Hero.IsOnFloor, 60));
    }

    [Fact]
    public void Level1IsWalkedFromItsStartToItsGateByKeys()
    {
        using var driver = StartLevel1();
        // Right stays held for the whole walk, across both JumpAt calls and the message.
        driver.Hold(Keys.Right);
        JumpAt(driver, -0.1f); // over the switch and the bat, onto the message's step
        Assert.True(driver.Until(() => Level.CurrentState is StateMessage, 60));
        // Z dismisses the message and play resumes with Right still held.
        driver.Press(Keys.Z);
        JumpAt(driver, 7.6f); // onto the gate's step
        Assert.True(driver.Until(() => Level.CurrentState is StateLevelFinished, 120));
        Assert.True(driver.Until(() => Level is Level2, 120));
    }

    [Fact]
    public void FireballOnlyInThePastWithCooldown()
    {
        using var driver = StartLevel<Level2>(); // Level1 has no Past ground: its hero would fall onto the spikes
        Assert.Equal(WorldTime.Present, Level.Time);
        // Keys.A is the fire button; in the Present it spawns nothing.
        driver.Press(Keys.A);
        Assert.Equal(0, Projectiles);
        Level.ChangeTime();
        Assert.Equal(WorldTime.Past, Level.Time);
        driver.Press(Keys.A);
        Assert.Equal(1, Projectiles);
        driver.Press(Keys.A); // within 0.5 s
        Assert.Equal(1, Projectiles);
        // Thirty frames, half a second at 60 frames a second, outlast the cooldown, so the next
        // press fires again.
        driver.Frames(30);
        driver.Press(Keys.A);
        Assert.Equal(2, Projectiles);
    }

    [Fact]
    public void PortalSwitchesTheEraOnceAPerCooldown()
    {
        using var driver = StartLevel<Level3>();
        Assert.Equal(WorldTime.Past, Level.Time);
        var portal = Entity<Portal>("PortalInstance");
        // Level3 starts in the Past; two frames on the portal flip it to the Present and swap
        // which layout Scene is visible.
        Place(driver, portal, 0, 2);
        Assert.Equal(WorldTime.Present, Level.Time);
        Assert.True(Get<Scene>(Level, "PresentLayout").Visible);
        Assert.False(Get<Scene>(Level, "PastLayout").Visible);
        driver.Frames(20);  // still touching, within the cooldown
        Assert.Equal(WorldTime.Present, Level.Time);
    }

    [Fact]
    public void ForeignProjectileKillsHeroWhoReturnsToTheCheckpoint()
    {
        using var driver = StartLevel1();
        float startX = Hero.X, startY = Hero.Y;
        driver.Hold(Keys.Right);
        driver.Frames(20);
        driver.Release(Keys.Right);
        // A projectile made directly and given the level's gate rather than the hero starts one
        // unit right of the hero heading left, so it reaches him within 30 frames.
        var shot = ProjectileFactory.CreateNew();
        shot.initProjectile(Projectile.VariableState.Arrow, Entity<Gate>("GateInstance"), new Vector2(-1, 0), new Vector2(Hero.X + 1, Hero.Y), 10, 0);
        Assert.True(driver.Until(() => Level.CurrentState is StateHeroDeath, 30));
        Assert.True(driver.Until(() => Level.CurrentState is StateGamePlay, 90));
        driver.Frames(60);
        // The hero walked 20 frames right before the hit, so landing back at the start within 0.05
        // shows the respawn used the start point, not where he died.
        Assert.InRange(Hero.X, startX - 0.05f, startX + 0.05f);
        Assert.InRange(Hero.Y, startY - 0.05f, startY + 0.05f);
    }

    [Fact]
    public void FallIntoAPitLandsOnItsSpikesAndReturnsTheHeroAtTheCheckpoint()
    {
        using var driver = StartLevel1();
        float startX = Hero.X, startY = Hero.Y;
        driver.Hold(Keys.Left); // off the start ledge into the pit on its left
        Assert.True(driver.Until(() => Level.CurrentState is StateHeroDeath, 120));
        driver.Release(Keys.Left);
        // He must have dropped more than 0.5 below the ledge, so the death came from the pit.
        Assert.True(Hero.Y < startY - 0.5f);
        Assert.True(driver.Until(() => Level.CurrentState is StateGamePlay, 120));
        driver.Frames(30);
        Assert.InRange(Hero.X, startX - 0.05f, startX + 0.05f);
        Assert.InRange(Hero.Y, startY - 0.05f, startY + 0.05f);
    }

    [Fact]
    public void TouchingAnEnemyKillsTheHero()
    {
        using var driver = StartLevel<Level6>();
        Level.ChangeTime(); // the skeleton walks in the Past only
        var skeleton = Entity<EvnoTor.Entities.Character.Enemies.Skeleton>("SkeletonInstance");
        Assert.False(skeleton.Disabled);
        // Ten frames on the skeleton are enough for the contact to put the level in
        // StateHeroDeath.
        Place(driver, skeleton, 0, 10);
        Assert.IsType<StateHeroDeath>(Level.CurrentState);
    }

    [Fact]
    public void FireballTakesOneHitPointFromASkeleton()
    {
        using var driver = StartLevel<Level6>();
        Level.ChangeTime(); // the skeletons walk in the Past only
        var skeleton = Entity<EvnoTor.Entities.Character.Enemies.Skeleton>("SkeletonInstance3");
        Hero.X = -13.6f; // the left end of its ledge, facing it
        Hero.Y = skeleton.Y;
        driver.Frames(5);
        driver.Press(Keys.A);
        // Waits for the first hit, then 10 more frames to show the fireball took exactly one of
        // the 3 hit points.
        Assert.True(driver.Until(() => Get<int>(skeleton, "currentHP") < 3, 60));
        driver.Frames(10);
        Assert.Equal(2, Get<int>(skeleton, "currentHP"));
    }

    [Fact]
    public void CheckpointActivatesOnTouchAndBecomesTheRespawnPoint()
    {
        using var driver = StartLevel<Level3>();
        var checkpoint = Entity<Checkpoint>("CheckpointInstance");
        Assert.False(checkpoint.Visited);
        // Touching the checkpoint marks it Visited and makes it the level's CurrentCheckpoint.
        Place(driver, checkpoint, -0.3f);
        Assert.True(checkpoint.Visited);
        Assert.Same(checkpoint, Level.CurrentCheckpoint);
        // Moving the hero 3 units away first lets the respawn position tell the checkpoint apart
        // from where he died; HitHero kills him without any hazard.
        Hero.X += 3;
        driver.Frames(2);
        Hero.HitHero();
        Assert.True(driver.Until(() => Level.CurrentState is StateGamePlay, 90));
        driver.Frames(30);
        Assert.InRange(Hero.X, checkpoint.X - 0.05f, checkpoint.X + 0.05f);
    }

    [Fact]
    public void CheckpointRestoresTheEraItWasVisitedIn()
    {
        using var driver = StartLevel<Level3>();
        var checkpoint = Entity<Checkpoint>("CheckpointInstance");
        Place(driver, checkpoint, -0.3f);
        // Level3 starts in the Past, so the checkpoint is visited in the Past; changing to the
        // Present before dying shows the respawn brings the Past back.
        Level.ChangeTime();
        Assert.Equal(WorldTime.Present, Level.Time);
        Hero.HitHero();
        Assert.True(driver.Until(() => Level.CurrentState is StateGamePlay, 90));
        Assert.Equal(WorldTime.Past, Level.Time);
    }

    [Fact]
    public void SwitchTogglesTheConnectedEntitiesOnce()
    {
        using var driver = StartLevel1();
        var bat = Entity<Bat>("BatInstance");
        var lever = Entity<EvnoTor.Entities.Activators.Puzzle.Switch>("SwitchInstance");
        // Standing on the lever activates the bat and hides the lever.
        Assert.False(bat.Activated);
        float batX = bat.X;
        Place(driver, lever, 0.2f);
        Assert.True(bat.Activated);
        Assert.True(lever.Hidden);
        Assert.True(driver.Until(() => Level.CurrentState is StateHeroDeath, 300)); // the bat flies at the hero
        Assert.NotEqual(batX, bat.X);
        // 90 frames cover the respawn; standing on the hidden lever again must leave the bat
        // active, where a second toggle would turn it off.
        driver.Frames(90);
        Place(driver, lever, 0.2f); // used once only
        Assert.True(bat.Activated);
    }

    [Fact]
    public void LoosePlatformShakesFallsAndReturns()
    {
        using var driver = StartLevel<Level3>();
        Level.ChangeTime(); // the platform is there in the Present only
        var platform = Entity<LoosePlatform>("LoosePlatformInstance");
        float y = platform.Y;
        Place(driver, platform, 1f, 30);
        Assert.True(platform.Activated);
        Assert.Equal(y, platform.Y); // shaking for FallTime
        // 2.5 s cover the shake and part of the fall; 3 more bring the platform back to its
        // height, to 3 decimal places.
        driver.Seconds(2.5);
        Assert.True(platform.Y < y - 0.5f);
        driver.Seconds(3);
        Assert.Equal(y, platform.Y, 3);
        Assert.True(driver.Until(() => Level.CurrentState is StateGamePlay, 120)); // the hero fell with it and is back at the start, in the Past
        Level.ChangeTime();
        Place(driver, platform, 1f, 30); // shaking again, its sound looping, when the level is left
        Assert.True(platform.Activated);
        // The sound instance is read before leaving, so it can be checked as disposed once Level4
        // has replaced the level.
        var sound = Get<SoundEffectInstance>(platform, "sound");
        Level.AdvanceLevel();
        Assert.True(driver.Until(() => Level is Level4, 120));
        Assert.True(sound.IsDisposed);
    }

    [Fact]
    public void SwitchTurnsOffTheStatueAndItsLaserSound()
    {
        using var driver = StartLevel<Level7>();
        var statue = Entity<EvnoTor.Entities.Activators.Traps.Statue>("StatueGate1");
        var laser = Get<SoundEffectInstance>(statue, "laserSound");
        // Waits until the statue has a shot in flight that has not hit yet; the switch must then
        // deactivate the statue and stop that sound.
        Assert.True(driver.Until(() => Get<Projectile>(statue, "currentShot") is { Impact: false }, 120)); // its laser sound loops
        Place(driver, Entity<EvnoTor.Entities.Activators.Puzzle.Switch>("SwitchInstance3"), 0.2f);
        Assert.False(statue.Activated);
        Assert.NotEqual(SoundState.Playing, laser.State);
    }

    [Fact]
    public void SkullGivesTheHatAndShowsItsMessage()
    {
        using var driver = StartLevel<Level2>();
        Assert.False(Hero.HasHat);
        Place(driver, Entity<Skull>("SkullInstance"), 0.4f);
        Assert.True(Hero.HasHat);
        var message = Assert.IsType<StateMessage>(Level.CurrentState);
        Assert.Equal("SkullRecieve", message.MessageId);
        Assert.Equal("You found your hat.", Level.SpeachBubble.Message);
        // Z closes the message, returns to play and clears the bubble's text to null.
        driver.Press(Keys.Z);
        Assert.IsType<StateGamePlay>(Level.CurrentState);
        Assert.Null(Level.SpeachBubble.Message);
    }

    [Fact]
    public void GateEndsTheLevelAndTheNextOneLoads()
    {
        using var driver = StartLevel1();
        // Two frames on the gate finish the level at once; loading Level2 then takes up to 120
        // frames.
        Place(driver, Entity<Gate>("GateInstance"), 0, 2);
        Assert.IsType<StateLevelFinished>(Level.CurrentState);
        Assert.True(driver.Until(() => Level is Level2, 120));
    }

    [Fact]
    public void LevelsFollowInOrderAndTheLastLeadsToTheMainMenu()
    {
        using var driver = StartLevel1();
        var order = new[] { typeof(Level1), typeof(Level2), typeof(Level3), typeof(Level4), typeof(Level5), typeof(Level6), typeof(Level7) };
        // Each pass checks the current level, advances it and waits for the next type; after
        // Level7 the next screen is MainMenu.
        for (int i = 0; i < order.Length; i++)
        {
            Assert.IsType(order[i], Level);
            Level.AdvanceLevel();
            var next = i + 1 < order.Length ? order[i + 1] : typeof(MainMenu);
            Assert.True(driver.Until(() => ScreenManager.CurrentScreen.GetType() == next, 120));
        }
    }

    [Fact]
    public void StartOpensThePauseMenuWhichFreezesPlayAndExitsToTheMainMenu()
    {
        using var driver = StartLevel1();
        // Enter is Start.
        driver.Press(Keys.Enter);
        Assert.True(Level.GameMenu.Active);
        float x = Hero.X;
        driver.Hold(Keys.Right);
        driver.Frames(10);
        driver.Release(Keys.Right);
        Assert.Equal(x, Hero.X); // the stick moves the selection, not the hero
        driver.Press(Keys.Enter);
        Assert.False(Level.GameMenu.Active);
        driver.Press(Keys.Enter);
        driver.Press(Keys.Z); // Resume: the push that picks it is the menu's, the hero does not jump
        Assert.False(Level.GameMenu.Active);
        driver.Frames(10);
        Assert.True(Hero.IsOnFloor);
        // The menu is opened again and walked down to its Exit entry, whose Z must return to the
        // main menu within 120 frames.
        driver.Press(Keys.Enter);
        while (Level.GameMenu.Selected.Name != "Exit") driver.Press(Keys.Down);
        driver.Press(Keys.Z);
        Assert.True(driver.Until(() => ScreenManager.CurrentScreen is MainMenu, 120));
    }

    [Fact]
    public void PauseMenuQuitGameExits()
    {
        using var driver = StartLevel1();
        driver.Press(Keys.Enter);
        // Up from the pause menu's first entry reaches its Quit entry.
        driver.Press(Keys.Up);
        Assert.Same(Level.GameMenu.Quit, Level.GameMenu.Selected);
        driver.Press(Keys.Z);
        Assert.True(driver.ExitRequested);
    }

    [Fact]
    public void OptionsToggleSoundAndChangeVolumes()
    {
        using var driver = StartLevel1();
        driver.Press(Keys.Enter);
        driver.Press(Keys.Down); // Options
        driver.Press(Keys.Z);
        Assert.True(Level.OptionGUI.Active);
        Assert.False(Level.GameMenu.Active);
        driver.Press(Keys.Z); // Fullscreen
        // Fullscreen is written both to VideoOptions and to Game1.Graphics, and a second Z turns
        // it back off.
        Assert.True(VideoOptions.Fullscreen);
        Assert.True(Game1.Graphics.IsFullScreen);
        driver.Press(Keys.Z);
        Assert.False(Game1.Graphics.IsFullScreen);
        driver.Press(Keys.Down); // Sound
        driver.Press(Keys.Z);
        // Turning sound off sets the effects volume to 0.
        Assert.False(AudioOptions.Sound);
        Assert.Equal(0f, AudioOptions.MasterSfxVolume);
        driver.Press(Keys.Z);
        Assert.True(AudioOptions.Sound);
        driver.Press(Keys.Down); // effects volume
        float sfx = AudioOptions.MasterSfxVolume;
        driver.Press(Keys.Left);
        // Each Left lowers a volume by 0.05, compared to 3 decimal places.
        Assert.Equal(sfx - 0.05f, AudioOptions.MasterSfxVolume, 3);
        driver.Press(Keys.Down); // music volume
        float music = AudioOptions.MasterMusicVolume;
        driver.Press(Keys.Left);
        driver.Press(Keys.Right);
        driver.Press(Keys.Right);
        // Left then Right twice nets +0.05, bounded by 1: from 1 it goes 0.95, 1, 1, and
        // Math.Min(1, 1.05) gives the expected 1.
        Assert.Equal(Math.Min(1f, music + 0.05f), AudioOptions.MasterMusicVolume, 3);
        driver.Press(Keys.Down); // Back
        driver.Press(Keys.Z);
        Assert.False(Level.OptionGUI.Active);
        Assert.True(Level.GameMenu.Active);
        // The volumes live on AudioOptions as statics, so they are set back to 1 for the tests
        // that run after this one in the same process.
        AudioOptions.MasterSfxVolume = AudioOptions.MasterMusicVolume = 1;
    }

    [Fact]
    public void MessageTriggerShowsItsTextUntilA()
    {
        using var driver = StartLevel1();
        Place(driver, Entity<Message>("MessageTest"), 0, 2);
        // Two frames on the trigger show its text in the speech bubble.
        Assert.Equal("Walk with the left stick, jump with A.", Level.SpeachBubble.Message);
        float y = Hero.Y;
        driver.Frames(10);
        Assert.Equal(y, Hero.Y); // play waits for A
        driver.Press(Keys.Z);
        Assert.IsType<StateGamePlay>(Level.CurrentState);
    }
}
