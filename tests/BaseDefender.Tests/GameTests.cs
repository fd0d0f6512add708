/*
 * xUnit tests that run Base Defender through a GameDriver around Game1 by holding and pressing
 * keys, clicking and stepping frames or seconds, then check the static GlobalData, the current
 * screen and the AutoSave.xml file in the test binaries' folder. Start clears that file and
 * GlobalData before each game and can write an edited save first, so a test begins from a known
 * state. The helpers reach the current GameScreen's private fields (player, attackers, bases) by
 * reflection and park shapes at fixed spots so collisions happen on a chosen frame. Because
 * GlobalData, the current screen and the save file are shared, each test opens its driver with
 * using so the game is disposed before the next one starts.
 */
using System;
using System.IO;
using System.Reflection;
using Base_Defender;
using Base_Defender.Data;
using Base_Defender.Screens;
using Base_Defender.Screens.UIScreens;
using Base_Defender.Sprites;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.IO;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Input;
using Xunit;
using FrbScreens = FlatRedBall.Screens.ScreenManager;

public class GameTests
{
    /// <summary>
    /// GetField with NonPublic and Instance finds private fields declared on the runtime type
    /// itself, not private fields of a base class; a wrong name gives null and GetValue then throws
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static object Current => FrbScreens.CurrentScreen;
    /// <summary>
    /// The cast throws InvalidCastException whenever the current screen is not a GameScreen, so
    /// Player and Attackers can only be read during play.
    /// </summary>
    static GameScreen Game => (GameScreen)FrbScreens.CurrentScreen;
    static PlayerShip Player => Field<PlayerShip>(Game, "Player");
    static AttackerShip Attackers => Field<AttackerShip>(Game, "Attacker");
    static string SavePath => Path.Combine(AppContext.BaseDirectory, "AutoSave.xml");

    /// <summary>Starts as Program does, from a fresh game, or from an AutoSave.xml edited by the caller.</summary>
    static GameDriver Start(Action<GameData> edit = null)
    {
        // Setting the working directory makes the relative name AutoSave.xml used throughout this
        // class refer to the same file as SavePath.
        Environment.CurrentDirectory = AppContext.BaseDirectory;
        // Deleting first keeps a save from an earlier test from being loaded; File.Delete does
        // nothing when the file does not exist.
        File.Delete(SavePath);
        GlobalData.NewGame();
        GlobalData.OnWaveScreen = false;
        if (edit != null)
        {
            var save = new GameData();
            edit(save);
            // The save has to be written before Game1 is built, since the tests show the new game
            // starting from its values (for example 900 credits in GameOverNWritesAFreshSave).
            FileManager.XmlSerialize(save, "AutoSave.xml");
        }
        return new GameDriver(new Game1());
    }

    /// <summary>Lets the 2 s enemy wait pass, leaving two attackers parked away from the ship.</summary>
    static void PastStartWait(GameDriver driver)
    {
        driver.Seconds(2.2);
        // Attackers are destroyed from the end down to index 2, so removals never shift an index
        // still to be visited; two remain.
        for (int i = Attackers.Collisions.Count - 1; i > 1; i--) Attackers.OneDistroyed(i);
        // The two survivors are parked 1500 units either side of the ship at height 250, far
        // enough that the tests assert they cause no hits before the test moves them.
        Park(Attackers.Collisions[0], Player.X + 1500, 250);
        Park(Attackers.Collisions[1], Player.X - 1500, 250);
    }

    static void Park(AxisAlignedRectangle shape, float x, float y)
    {
        // Zeroing the velocity keeps the shape at the chosen spot when the next frame moves the
        // managed shapes.
        shape.X = x; shape.Y = y; shape.XVelocity = 0; shape.YVelocity = 0;
    }

    static void Click(GameDriver driver, Window button)
    {
        // The tests treat a button moved below Y = 0 as hidden, so clicking one would not test the
        // shop.
        Assert.True(button.Y > 0, "button is shown");
        // Pixels per world unit: the client width over the visible world width; with a 1280-pixel
        // client and XEdge 320 this is 2, so a button at (100, 50) is clicked at (200, 100).
        float unit = FlatRedBallServices.ClientWidth / (2 * SpriteManager.Camera.XEdge);
        driver.Click((int)(button.X * unit), (int)(button.Y * unit));
    }

    [Fact]
    public void WaveStartsWithBasesEnemiesHudAndAutosave()
    {
        using var driver = Start();
        Assert.IsType<GameScreen>(Current);
        Assert.Equal(9, Attackers.Collisions.Count);
        Assert.Equal(4, Field<PlayerBase>(Game, "Base").Collision.Count);
        Assert.Equal(2, SpriteManager.Cameras.Count);
        Assert.StartsWith("Wave: 1 Shield: 100% Armor: 15", Field<FlatRedBall.Graphics.Text>(Game, "text").DisplayText);
        // The first wave is stored as 0 while the HUD shows it as 1.
        Assert.Equal(0, FileManager.XmlDeserialize<GameData>("AutoSave.xml").Wave);
    }

    [Fact]
    public void ArrowsFlyTheShipAndTheWorldWraps()
    {
        using var driver = Start();
        driver.Hold(Keys.Right, Keys.Up);
        driver.Seconds(0.5);
        Assert.True(Player.XVelocity > 100 && Player.X > 20 && Player.Y > 20);
        Player.X = 2600;
        driver.Frames(4);
        // 2600 lies past the +2560 edge, so within four frames the ship reappears on the far side
        // below -2400, and the camera follows it.
        Assert.True(Player.X < -2400, "past +2560 the ship comes in at -2560");
        Assert.True(GlobalData.CameraX < -2560 / 1.33f);
        // The second camera stays one world width (2 × 2560 = 5120) to the right of the main one,
        // within 20 units.
        Assert.Equal(SpriteManager.Camera.X + 5120, SpriteManager.Cameras[1].X, 20.0);
        driver.Release();
        driver.Hold(Keys.Left);
        driver.Seconds(1.5);
        Assert.True(Player.XVelocity < 0 && Player.RotationY != 0);
    }

    [Fact]
    public void LeftShiftFiresBulletsThatKillAndExpire()
    {
        using var driver = Start();
        PastStartWait(driver);
        driver.Hold(Keys.LeftShift);
        driver.Frames();
        driver.Release();
        // Holding fire for one frame adds exactly one bullet; 0.7 s after release none is added on
        // that frame.
        Assert.Single(Player.BulletsAddedThisFrame);
        driver.Seconds(0.7);
        Assert.Empty(Player.BulletsAddedThisFrame);
        Assert.Empty(Player.BulletSpritesAddedThisFrame);

        int exp = GlobalData.PlayerExpPoints;
        driver.Hold(Keys.LeftShift);
        Assert.True(driver.Until(() =>
        {
            // The attacker is parked 300 units ahead and 8 below the ship on every frame until it
            // dies, giving the held fire up to 120 frames to kill it and leave one of the two
            // attackers.
            if (Attackers.Collisions.Count > 0) Park(Attackers.Collisions[0], Player.X + 300, Player.Y - 8);
            return Attackers.Collisions.Count == 1;
        }, 120));
        Assert.Equal(exp + 10, GlobalData.PlayerExpPoints);
    }

    [Fact]
    public void RightControlSmartBombDestroysEnemiesInView()
    {
        using var driver = Start();
        driver.Seconds(2.2);
        for (int i = 0; i < Attackers.Collisions.Count; i++)
            Park(Attackers.Collisions[i], GlobalData.CameraX + (i < 3 ? 100 * i : 1500), 250);
        driver.Press(Keys.RightControl);
        Assert.Equal(1, GlobalData.PlayerSmartBombs);
        Assert.Equal(6, Attackers.Collisions.Count);
    }

    [Fact]
    public void RamsAndBulletsTakeTheShieldThenTheArmorThenTheShipAndGameOverFollows()
    {
        using var driver = Start();
        PastStartWait(driver);
        Park(Attackers.Collisions[0], Player.X, Player.Y);
        driver.Frames();
        // One ram takes the shield from 100 to 50, leaves the armor at 15 and destroys the rammer,
        // so one attacker is left.
        Assert.Equal(50, GlobalData.PlayerShield);
        Assert.Equal(15, GlobalData.PlayerArmor);
        Assert.Single(Attackers.Collisions);

        // Each spawned fighter at the ship's position hits it once; at most seven tries are made,
        // and the loop stops early when the armor reaches 0.
        for (int hits = 0; hits < 7 && GlobalData.PlayerArmor > 0; hits++)
        {
            Field<FighterShip>(Game, "Fighter").Spawn("Fighter", (int)Player.X, (int)Player.Y);
            driver.Frames();
        }
        Assert.Equal(0, GlobalData.PlayerShield);
        Assert.Equal(0, GlobalData.PlayerArmor);
        driver.Seconds(1.5);
        Assert.IsType<GameScreen>(Current);
        // The game-over screen comes between 1.5 s and 2.5 s after the ship is lost.
        driver.Seconds(1);
        Assert.IsType<GameOverScreen>(Current);
    }

    [Fact]
    public void GameOverEnterReloadsTheAutosaveAndNStartsANewGame()
    {
        using var driver = Start();
        PastStartWait(driver);
        for (int i = 0; i < 4 && GlobalData.PlayerArmor > 0; i++)
        {
            Park(Attackers.Collisions[0], Player.X, Player.Y);
            Field<FighterShip>(Game, "Fighter").Spawn("Fighter", (int)Player.X, (int)Player.Y);
            driver.Frames();
        }
        Assert.True(driver.Until(() => Current is GameOverScreen, 200));
        var save = FileManager.XmlDeserialize<GameData>("AutoSave.xml");
        // The save is edited after game over, so 321 credits after Enter shows that Enter reloads
        // the file as it stands on disk at that moment.
        save.PlayerCredits = 321;
        FileManager.XmlSerialize(save, "AutoSave.xml");
        driver.Press(Keys.Enter);
        Assert.IsType<GameScreen>(Current);
        Assert.Equal(321, GlobalData.PlayerCredits);
        Assert.Equal(100, GlobalData.PlayerShield);

        GameTestKey(driver, Keys.G);
        Assert.Equal(0, GlobalData.PlayerCredits);
    }

    static void GameTestKey(GameDriver driver, Keys key) => driver.Press(key);

    [Fact]
    public void GameOverNWritesAFreshSave()
    {
        using var driver = Start(s => { s.PlayerCredits = 900; s.Wave = 3; s.PlayerHighWave = 0; });
        Assert.Equal(900, GlobalData.PlayerCredits);
        // MoveToScreen only requests the change; two frames let it take effect.
        FrbScreens.CurrentScreen.MoveToScreen(typeof(GameOverScreen).FullName);
        driver.Frames(2);
        Assert.IsType<GameOverScreen>(Current);
        driver.Press(Keys.N);
        Assert.IsType<GameScreen>(Current);
        var save = FileManager.XmlDeserialize<GameData>("AutoSave.xml");
        Assert.Equal(0, save.PlayerCredits);
        Assert.Equal(0, save.Wave);
        // The new save keeps 0 credits and wave 0, while the wave reached (3) is kept as the high
        // wave.
        Assert.Equal(3, GlobalData.PlayerHighWave);
    }

    [Fact]
    public void WaveEndsWhenTheCountedEnemiesAreGoneNotTheRaptors()
    {
        using var driver = Start();
        driver.Seconds(2.2);
        driver.Press(Keys.R);
        Assert.NotEmpty(Field<RaptorShip>(Game, "Raptor").Collisions);
        Attackers.OneDistroyed(0);
        // After attacker 0, the rest except the new index 0 are destroyed from the end down, and
        // the survivor is parked out of reach.
        for (int i = Attackers.Collisions.Count - 1; i > 0; i--) Attackers.OneDistroyed(i);
        Park(Attackers.Collisions[0], Player.X + 1500, 250);
        driver.Frames(2);
        // Raptors are still alive here, yet the wave only waits for the last counted attacker.
        Assert.IsType<GameScreen>(Current);
        Attackers.OneDistroyed(0);
        driver.Frames(2);
        Assert.IsType<NewWaveScreen>(Current);
        Assert.Equal(1, GlobalData.GameWave);
        // The second wave, stored as 1, brings one attacker more than the nine of the first.
        Assert.Equal(10, GlobalData.NumberOfAttackersInWave);
        Assert.True(FileManager.XmlDeserialize<GameData>("AutoSave.xml").OnWaveScreen);
    }

    [Fact]
    public void ShopButtonsBuyAtTheirPriceAndEnterStartsTheNextWaveWithTheDrone()
    {
        // OnWaveScreen in the save makes the game open on the shop (NewWaveScreen) instead of a
        // wave.
        using var driver = Start(s =>
        {
            s.OnWaveScreen = true; s.PlayerCredits = 1000; s.PlayerShields = 40; s.Wave = 4;
            s.BaseHitPoints = new[] { 70, 0, 100, 100 };
            s.BaseHasShield = new[] { false, false, true, false };
            s.BaseShield = new[] { 0, 0, 60, 0 };
        });
        driver.Frames(2);
        var shop = Assert.IsType<NewWaveScreen>(Current);
        Button B(string name) => Field<Button>(shop, name);

        Click(driver, B("buttonBaseOne"));
        Assert.Equal(100, GlobalData.BaseHitPoints[0]);
        // Repairing base one from 70 to 100 hit points costs 30 credits (1000 to 970).
        Assert.Equal(970, GlobalData.PlayerCredits);
        Assert.True(B("buttonBaseOne").Y < 0, "a repaired base's button is put away");

        Click(driver, B("buttonPlayerShield"));
        Assert.Equal(100, GlobalData.PlayerShield);
        // The ship's shield goes from 40 to 100 for 120 credits, 2 per point.
        Assert.Equal(850, GlobalData.PlayerCredits);

        Click(driver, B("buttonBaseShieldThree"));
        Assert.Equal(100, GlobalData.BaseShield[2]);
        // Base three's shield goes from 60 to 100 for 80 credits, again 2 per point.
        Assert.Equal(770, GlobalData.PlayerCredits);

        Click(driver, B("buttonBaseShieldOne"));
        Assert.True(GlobalData.BaseHasShield[0]);
        // A new shield for base one costs 300 credits (770 to 470), and the drone 400 (470 to 70).
        Assert.Equal(470, GlobalData.PlayerCredits);

        Click(driver, B("buttonPlayerDrone"));
        Assert.True(GlobalData.PlayerHasDrone);
        Assert.Equal(70, GlobalData.PlayerCredits);
        Assert.True(B("buttonReplaceBaseTwo").Y < 0, "500 for a new base is out of reach now");

        driver.Press(Keys.Enter);
        Assert.IsType<GameScreen>(Current);
        Assert.False(GlobalData.OnWaveScreen);
        Assert.NotNull(Field<PlayerDrone>(Game, "Drone").TargetCollision);
    }

    [Fact]
    public void ShopShowsAnOfferOnlyWhenTheCreditsCoverItsCharge()
    {
        using var driver = Start(s =>
        {
            s.OnWaveScreen = true; s.PlayerCredits = 99; s.Wave = 4;
            s.BaseHasShield = new[] { true, false, false, false };
            s.BaseShield = new[] { 50, 0, 0, 0 };
        });
        driver.Frames(2);
        var shop = Assert.IsType<NewWaveScreen>(Current);
        // Base one's 50-point shield would cost 2 × 50 = 100 to refill, one credit more than the
        // 99 held, so its button stays hidden.
        Assert.True(Field<Button>(shop, "buttonBaseShieldOne").Y < 0);
        Assert.True(Field<Button>(shop, "buttonPlayerDrone").Y < 0);
        Assert.True(Field<Button>(shop, "buttonBaseShieldTwo").Y < 0);
    }

    [Fact]
    public void AutosaveRoundTripsAndASaveOfAnotherVersionIsIgnored()
    {
        using (var driver = Start(s => { s.PlayerCredits = 250; s.BaseHasGun = new[] { true, false, false, false }; }))
        {
            Assert.Equal(250, GlobalData.PlayerCredits);
            Assert.True(GlobalData.BaseHasGun[0]);
            Assert.False(GlobalData.BaseHasMissiles[0]);
        }
        // The first driver is disposed before this one starts; a save with GameVersion 2 is not
        // loaded, so credits stay at the new game's 0.
        using (var driver = Start(s => { s.PlayerCredits = 250; s.GameVersion = 2; }))
            Assert.Equal(0, GlobalData.PlayerCredits);
    }

    [Fact]
    public void AnAttackerParkedOverABaseHitsIt()
    {
        using var driver = Start(s => { s.BaseHasShield = new[] { true, false, false, false }; s.BaseShield = new[] { 5, 0, 0, 0 }; });
        PastStartWait(driver);
        var bases = Field<PlayerBase>(Game, "Base");
        // Attacker 0 sits on base 2, which has no shield, and attacker 1 on base 0, whose 5-point
        // shield takes the first hit.
        Park(Attackers.Collisions[0], bases.Collision[2].X, bases.Collision[2].Y);
        Park(Attackers.Collisions[1], bases.Collision[0].X, bases.Collision[0].Y);
        driver.Frames();
        Assert.True(Attackers.IsAttackingBase[0]);
        driver.Seconds(10.2);
        // Within about 10 s each attacked base is hit once for 10: base 2 loses 10 hit points and
        // base 0 loses its whole shield; the next hit, in the following 10 s, reaches base 0's hit
        // points.
        Assert.Equal(90, GlobalData.BaseHitPoints[2]);
        Assert.Equal(0, GlobalData.BaseShield[0]);
        driver.Seconds(10);
        Assert.Equal(90, GlobalData.BaseHitPoints[0]);
    }

    [Fact]
    public void DroneFollowsTheShipAndFiresAtAnEnemyInItsSights()
    {
        using var driver = Start();
        PastStartWait(driver);
        driver.Press(Keys.D);
        var drone = Field<PlayerDrone>(Game, "Drone");
        Assert.True(GlobalData.PlayerHasDrone);
        driver.Hold(Keys.Right);
        driver.Seconds(1.5);
        driver.Release();
        // After 1.5 s of flying right the drone is still within 400 units of the ship.
        Assert.InRange(drone.X - Player.X, -400, 400);
        Assert.True(driver.Until(() =>
        {
            // The attacker is put on the drone's target every frame, so within 60 frames the drone
            // must fire at least once.
            Park(Attackers.Collisions[0], drone.TargetCollision.X, drone.TargetCollision.Y);
            return drone.BulletsAddedThisFrame.Count > 0;
        }, 60));
    }

    [Fact]
    public void DebugKeysSpawnRechargeShieldBasesAndRestartTheWave()
    {
        using var driver = Start(s => { s.PlayerCredits = 1000; s.PlayerShields = 50; });
        driver.Press(Keys.S);
        // S adds 100 shield for 200 credits; B then fills base four's shield for the remaining
        // 800.
        Assert.Equal(150, GlobalData.PlayerShield);
        Assert.Equal(800, GlobalData.PlayerCredits);
        driver.Press(Keys.B);
        Assert.Equal(100, GlobalData.BaseShield[3]);
        Assert.Equal(0, GlobalData.PlayerCredits);
        driver.Press(Keys.W);
        Assert.Equal(1, GlobalData.GameWave);
        for (int i = Attackers.Collisions.Count - 1; i > 0; i--) Attackers.OneDistroyed(i);
        driver.Press(Keys.N);
        // N restarts the current wave, stored as 1, with its full ten attackers and the ship
        // stopped.
        Assert.Equal(10, Attackers.Collisions.Count);
        Assert.Equal(0f, Player.XVelocity);
    }

    [Fact]
    public void EnemiesInViewShootAndABulletCostsTenShield()
    {
        using (var seakerDriver = Start(s => s.Wave = 3))
        {
            // Wave 3 (shown as 4) brings the first carrier; the seakers it lets out fire again and again.
            PastStartWait(seakerDriver);
            var seakers = Field<SeakerShip>(Game, "Seaker");
            seakers.Spawn("Seakers", (int)Player.X + 300, 200);
            // A set counts each bullet once though it stays in seakers.Bullets for several frames.
            var shots = new System.Collections.Generic.HashSet<AxisAlignedRectangle>();
            for (int frame = 0; frame < 240; frame++)
            {
                // The seakers are held in a column 300 units ahead of the ship, 20 units apart, on
                // every one of the 240 frames.
                for (int i = 0; i < seakers.Collisions.Count; i++) Park(seakers.Collisions[i], Player.X + 300, 200 - 20 * i);
                shots.UnionWith(seakers.Bullets);
                seakerDriver.Frames();
            }
            Assert.True(shots.Count > 2 * seakers.Collisions.Count, $"{shots.Count} shots from {seakers.Collisions.Count} seakers in 4 s");
        }

        // A save at wave 9 gives attackers that shoot, which the test waits up to 200 frames to
        // see.
        using var driver = Start(s => s.Wave = 9);
        PastStartWait(driver);
        Assert.True(driver.Until(() =>
        {
            Park(Attackers.Collisions[0], Player.X + 300, 200);
            return Attackers.Bullets.Count > 0;
        }, 200));
        var bullet = Attackers.Bullets[0];
        Park(bullet, Player.X, Player.Y);
        driver.Frames();
        Assert.Equal(90, GlobalData.PlayerShield);
        // A bullet that hits the ship takes 10 off the shield and is removed from the list.
        Assert.DoesNotContain(bullet, Attackers.Bullets);

        // The attacker is moved away so the raptor's bullet is the only hit counted next.
        Park(Attackers.Collisions[0], Player.X + 1500, 250);
        driver.Press(Keys.R);
        var raptors = Field<RaptorShip>(Game, "Raptor");
        Assert.True(driver.Until(() =>
        {
            Park(raptors.Collisions[0], Player.X + 300, 200);
            return raptors.BulletsAddedThisFrame.Count > 0;
        }, 200));
        int shield = GlobalData.PlayerShield;
        Park(raptors.BulletsAddedThisFrame[0], Player.X, Player.Y);
        driver.Frames();
        Assert.Equal(shield - 10, GlobalData.PlayerShield);
    }
}
