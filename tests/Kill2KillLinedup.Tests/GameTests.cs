/*
 * Drives the game in xUnit tests through a GameDriver that steps it frame by frame and feeds it
 * keys and mouse clicks, checking the results in FlatRedBall's static ScreenManager and the game's
 * static settings. The coordinate helpers turn menu pixels or GUI units into client-pixel clicks.
 * MainMenu boots a fresh Game1, and StartMatch builds on it by clicking through the game menu into
 * a seeded two-player match. Static state such as Info and scrGame settings carries over between
 * tests, so tests that change it set or restore it themselves.
 */
using System.Linq;
using FlatRedBall;
using FlatRedBall.Instructions;
using Kill2Kill_Linedup;
using Kill2Kill_Linedup.GameObjects.Characters;
using Kill2Kill_Linedup.GameObjects.Projectiles;
using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;
using FrbScreens = FlatRedBall.Screens;

public class GameTests
{
    static FrbScreens.Screen Current => FrbScreens.ScreenManager.CurrentScreen;
    static string CurrentName => Current?.GetType().Name;
    static string PopupName => Current?.Popups.LastOrDefault()?.GetType().Name;
    /// <summary>
    /// The cast throws unless the current screen is a scrGame, so Match and P are only usable after
    /// StartMatch has reached the match.
    /// </summary>
    static scrGame Match => (scrGame)Current;
    /// <summary>
    /// Players are numbered from 1 here, while PlayerInfos_ is zero-based, so P(2) reads
    /// PlayerInfos_[1].
    /// </summary>
    static Player P(int number) => Match.PlayerInfos_[number - 1].objPlayerObject;

    /// <summary>Clicks a point given in pixels from the centre of the 1024x768 menu, Y downwards.</summary>
    static void ClickMenu(GameDriver d, int px, int py)
    {
        int w = FlatRedBallServices.ClientWidth, h = FlatRedBallServices.ClientHeight;
        // Offsets are scaled from the 1024x768 layout to the real client size with integer
        // division; at 800x600, (100, -30) clicks (400 + 78, 300 - 23) = (478, 277).
        d.Click(w / 2 + px * w / 1024, h / 2 + py * h / 768);
    }

    /// <summary>Clicks a point given in GUI units from the centre of the screen (a popup window's centre).</summary>
    static void ClickGui(GameDriver d, float gx, float gy)
    {
        var camera = SpriteManager.Camera;
        int w = FlatRedBallServices.ClientWidth, h = FlatRedBallServices.ClientHeight;
        // XEdge and YEdge are the camera's half-extents, so w / (2 * XEdge) is pixels per GUI
        // unit; gy is added without a sign flip.
        d.Click((int)(w / 2 + gx * w / (2 * camera.XEdge)), (int)(h / 2 + gy * h / (2 * camera.YEdge)));
    }

    /// <summary>From the start as Program runs it, through both splashes to the main menu.</summary>
    static GameDriver MainMenu()
    {
        var d = new GameDriver(new Game1());
        Assert.True(d.Until(() => CurrentName == "scrMainMenu", 900));
        return d;
    }

    /// <summary>Main menu, START GAME, the damage mode toggle and frag limit clicks given, READY FOR ACTION.</summary>
    static GameDriver StartMatch(int damageToggle, int fragLimitPlusClicks = 0)
    {
        var d = MainMenu();
        ClickMenu(d, 0, -30);
        Assert.Equal("scrGameMenu", CurrentName);
        // The damage toggle rows sit 35 pixels apart: 0 leaves the y=0 row, 1 clicks y=35, which
        // the tests read back as Normal.
        ClickMenu(d, -100, 35 * damageToggle);
        // Each click on this button raises the frag limit; with the limit reset to 0, one click
        // gives the 5 that a later test asserts.
        for (int i = 0; i < fragLimitPlusClicks; i++) ClickMenu(d, 100, -95);
        ClickMenu(d, 0, 180);
        // The expert guide popup only appears when it has not been shown yet, and
        // Info.bWasGuideShown is static, so whether it appears depends on earlier tests.
        if (PopupName == "ScrPopupExpertGuide")
        {
            // A press then a release, two frames apart, dismisses the popup.
            d.MoveMouse(0, 0, true); d.Frames(2); d.MoveMouse(0, 0); d.Frames(2);
        }
        Assert.Equal("scrGame", CurrentName);
        // The match starts with a respawn, so the test waits until both players are back at 100
        // health before giving input.
        Assert.True(d.Until(() => P(1).Health_ == 100 && P(2).Health_ == 100, 200), "both players respawned");
        d.Seconds(0.5);
        // Reseeding after all setup means only the match itself draws from the seeded sequence.
        FlatRedBallServices.Random = new System.Random(1);            // the same weapon spread each run
        return d;
    }

    [Fact]
    public void SplashesFadeOneAfterAnotherIntoTheMainMenu()
    {
        using var d = new GameDriver(new Game1());
        // The first splash is still showing after three seconds, so the switch has not come early.
        Assert.Equal("scrSplashObraNia", CurrentName);
        d.Seconds(3);
        Assert.Equal("scrSplashObraNia", CurrentName);
        Assert.True(d.Until(() => CurrentName == "scrSplashFRB", 300));
        Assert.True(d.Until(() => CurrentName == "scrMainMenu", 400));
    }

    [Fact]
    public void EscapeQuitsOnlyWhenHeldHalfASecond()
    {
        using var d = MainMenu();
        // A short tap followed by a second of waiting must not quit, while a hold of 0.7 s, longer
        // than half a second, does.
        d.Press(Keys.Escape);
        d.Seconds(1);
        Assert.False(d.ExitRequested);
        d.Hold(Keys.Escape);
        d.Seconds(0.7);
        Assert.True(d.ExitRequested);
    }

    [Fact]
    public void MainMenuButtonsOpenGameMenuGuideAndQuit()
    {
        using var d = MainMenu();
        // The button 40 pixels below centre opens the guide popup and marks it shown.
        ClickMenu(d, 0, 40);
        Assert.Equal("ScrPopupExpertGuide", PopupName);
        Assert.True(Info.bWasGuideShown);
        d.MoveMouse(0, 0, true); d.Frames(2); d.MoveMouse(0, 0); d.Frames(2);
        Assert.Empty(Current.Popups);

        ClickMenu(d, 0, -30);
        Assert.Equal("scrGameMenu", CurrentName);
        d.Press(Keys.Escape);
        Assert.Equal("scrMainMenu", CurrentName);

        // After returning from the game menu, the button at y=180 quits.
        ClickMenu(d, 0, 180);
        Assert.True(d.ExitRequested);
    }

    [Fact]
    public void KeybinderBindsTheNextKeyAndEscapeCancels()
    {
        using var d = MainMenu();
        // The binding is static and shared by later tests, so it is saved here and restored in
        // finally.
        var old = Info.enuKey_PlayerFire[1];
        try
        {
            // Keybinder rows are 22 pixels apart from a top at -62, plus 55; row 12 gives -62 +
            // 264 + 55 = 257.
            ClickMenu(d, -290, -62 + (7 + 5) * 22 + 55);   // player 2, fire
            Assert.Equal("ScrPopupKeybinder", PopupName);
            // The key is held for two frames and then released; the popup closes on its own and
            // the key becomes the new binding.
            d.Hold(Keys.K); d.Frames(2); d.Release(Keys.K); d.Frames();
            Assert.Empty(Current.Popups);
            Assert.Equal(Keys.K, Info.enuKey_PlayerFire[1]);

            ClickMenu(d, -290, -62 + (7 + 5) * 22 + 55);
            // Escape closes a second keybinder without changing the binding, so K is still bound.
            d.Press(Keys.Escape);
            d.Frames();
            Assert.Empty(Current.Popups);
            Assert.Equal(Keys.K, Info.enuKey_PlayerFire[1]);
        }
        finally { Info.enuKey_PlayerFire[1] = old; }
    }

    [Fact]
    public void ScreenOptionsApplyTheChosenResolutionAndEscapeCloses()
    {
        using var d = MainMenu();
        ClickMenu(d, 0, 110);
        Assert.Equal("ScrPopupScreenOptions", PopupName);
        d.Press(Keys.Escape);
        d.Frames();
        Assert.Empty(Current.Popups);

        ClickMenu(d, 0, 110);
        ClickGui(d, -10, -11);                              // 800x600
        ClickMenu(d, -70, 140);                             // apply
        Assert.Empty(Current.Popups);
        // The chosen width is both stored in the setting and applied to the client area.
        Assert.Equal(800, Info.iSettingResolutionWidth);
        Assert.Equal(800, FlatRedBallServices.ClientWidth);
        Assert.Equal("scrMainMenu", CurrentName);
    }

    [Fact]
    public void PlayersRunJumpAndAPistolShotHurtsTheOther()
    {
        using var d = StartMatch(damageToggle: 1);
        Assert.Equal(scrGame.enuDamageMode.Normal, Match.damageMode_);
        float x2 = P(2).X, y2 = P(2).Y;
        // D and T move and jump player 2, and RightControl fires for player 1, as the health
        // checks show.
        d.Hold(Keys.D); d.Seconds(0.5); d.Release(Keys.D); d.Frames();
        Assert.True(P(2).X > x2 + 1, "player 2 runs right");
        d.Hold(Keys.T); d.Frames(3); d.Release(Keys.T); d.Frames(10);
        Assert.True(P(2).Y > y2 + 1, "player 2 jumps");
        d.Seconds(2);
        d.Press(Keys.RightControl);
        d.Seconds(1.5);
        // A pistol hit of 20 is scaled by 0.5 to 1.5 by hit height, as the last test checks, so
        // health lands between 100 - 30 = 70 and 100 - 10 = 90.
        Assert.True(P(2).Health_ >= 70 && P(2).Health_ <= 90, $"hp {P(2).Health_} p2 {P(2).X},{P(2).Y} p1 {P(1).X},{P(1).Y}");
        Assert.Equal(100, P(1).Health_);
    }

    [Fact]
    public void SuddenDeathShotKillsAndTheFragLimitEndsTheRound()
    {
        // The frag limit setting is static, so it is reset before the menu clicks raise it to 5.
        scrGame.iSettingFraglimit = 0;
        using var d = StartMatch(damageToggle: 0, fragLimitPlusClicks: 1);
        Assert.Equal(5, Match.FragLimit_);
        d.Press(Keys.RightControl);
        // PlayerInfos_[1] is player 2; in sudden death one shot leaves it at 0 health and counts
        // one death and one kill for player 1.
        Assert.True(d.Until(() => Match.PlayerInfos_[1].iDeaths == 1, 120));
        Assert.Equal(1, Match.PlayerInfos_[0].iKills);
        Assert.Equal(0, P(2).Health_);
        Assert.True(d.Until(() => P(2).Health_ == 100, 240), "player 2 respawns");
        // After respawning, the player holds weapon 1 with 20 ammo.
        Assert.Equal(1, P(2).WeaponManager_.CurrentWeapon_);
        Assert.Equal(20, P(2).WeaponManager_.Ammo_);

        // Kills are reported directly rather than played out; with the one above they reach the
        // frag limit of 5.
        for (int i = 0; i < 4; i++) Match.ReportKill(2, 1);
        d.Seconds(1);
        // The pause menu does not appear at once but within the next second, and it pauses the
        // engine.
        Assert.Empty(Match.Popups);
        d.Seconds(1);
        Assert.Equal("ScrPopupPauseMenu", PopupName);
        Assert.True(InstructionManager.IsEnginePaused);
        // Escape from the end-of-round menu goes back to the game menu, and the engine is unpaused
        // once the match is left.
        d.Press(Keys.Escape);
        Assert.Equal("scrGameMenu", CurrentName);
        d.Seconds(2);
        Assert.False(InstructionManager.IsEnginePaused);
    }

    [Fact]
    public void PickupsAddAmmoHealAndWithThePickupKeySwitchTheWeapon()
    {
        using var d = StartMatch(damageToggle: 1);
        d.Press(Keys.RightControl);
        // Player 2 is wounded first so that the health pickup has something to heal.
        Assert.True(d.Until(() => P(2).Health_ < 100, 90));
        int hurt = P(2).Health_;
        var weapons = P(2).WeaponManager_;
        Assert.Equal(1, weapons.CurrentWeapon_);                   // respawned with the machinegun
        Assert.Equal(20, weapons.Ammo_);
        d.Hold(Keys.A);
        Assert.True(d.Until(() => P(2).X < -2, 400), "player 2 runs left over machinegun and health");
        d.Release(Keys.A);
        // Running over the machinegun adds 20 to the 20 held, and the health pickup heals 30,
        // capped at 100.
        Assert.Equal(40, weapons.Ammo_);
        Assert.Equal(System.Math.Min(100, hurt + 30), P(2).Health_);

        d.Seconds(9);                                               // the shotgun shows 10 s after the start
        d.Hold(Keys.A);
        Assert.True(d.Until(() => P(2).X < -10, 400));
        Assert.Equal(1, weapons.CurrentWeapon_);                    // passed over without the pickup key
        d.Release(Keys.A);
        // D and the pickup key Y are held together so the shotgun is taken while running back over
        // it; it gives 10 ammo.
        d.Hold(Keys.D, Keys.Y);
        Assert.True(d.Until(() => weapons.CurrentWeapon_ == 2, 400), "shotgun taken with the pickup key");
        Assert.Equal(10, weapons.Ammo_);
    }

    [Fact]
    public void EscapePausesTheMatchAndTheMenuResumesRestartsOrExits()
    {
        using var d = StartMatch(damageToggle: 1);
        // The match is kept so that a restart can be shown to create a new screen instance.
        var match = Match;
        d.Press(Keys.Escape);
        Assert.Equal("ScrPopupPauseMenu", PopupName);
        float x2 = P(2).X;
        d.Hold(Keys.D); d.Seconds(0.5); d.Release(Keys.D);
        // While the pause menu is open, held movement keys do not move player 2.
        Assert.Equal(x2, P(2).X);
        d.Press(Keys.Escape);
        d.Frames();
        Assert.Empty(Match.Popups);
        Assert.False(InstructionManager.IsEnginePaused);
        d.Hold(Keys.D); d.Seconds(0.5); d.Release(Keys.D);
        Assert.True(P(2).X > x2 + 1, "player 2 runs again");

        d.Press(Keys.Escape);
        // Escape then R restarts the match; Escape then Q leaves it for the game menu.
        d.Press(Keys.R);
        Assert.Equal("scrGame", CurrentName);
        Assert.NotSame(match, Match);

        d.Frames(5);
        d.Press(Keys.Escape);
        d.Press(Keys.Q);
        Assert.Equal("scrGameMenu", CurrentName);

        ClickMenu(d, -100, 35);                             // the chosen Normal, then Rambo, then Normal again
        ClickMenu(d, -100, 70);
        ClickMenu(d, -100, 35);
        ClickMenu(d, 0, 180);
        // Only the last damage toggle click counts, so clicking Normal, Rambo and Normal again
        // starts a Normal match.
        Assert.Equal(scrGame.enuDamageMode.Normal, Match.damageMode_);
    }

    [Fact]
    public void AHitDealsHalfToOneAndAHalfTimesTheDamageFromFeetToHeadAndOwnShotsDoNone()
    {
        using var d = StartMatch(damageToggle: 1);
        Player target = P(2);
        // Builds a 20-damage bullet at the target's X with height dy above the bounding box's Y,
        // reports the hit directly and returns the health lost.
        float Hit(float dy, int owner)
        {
            // The bounding boxes are refreshed first so the hit height is measured against current
            // positions.
            target.ForceBBoxUpdate();
            var bullet = new Bullet(Match, target.X, target.objBoundingBox_.Y + dy, 0, 0, owner, 20);
            bullet.ForceBBoxUpdate();
            int before = target.Health_;
            target.ReportHit(bullet);
            bullet.Destroy();
            return before - target.Health_;
        }
        Assert.Equal(30, Hit(5, 1));      // above the head counts as the top
        Assert.Equal(10, Hit(-5, 1));     // below the feet as the bottom
        Assert.Equal(20, Hit(0, 1));
        Assert.Equal(0, Hit(0, 2));       // a player's own bullet
        // 100 - 30 - 10 - 20 - 0 = 40, so no other damage or respawn happened during the calls.
        Assert.Equal(40, target.Health_);
    }
}
