// Wizard Duel from Program's start. One process runs one Game at a time and NetworkScreen keeps its
// network state in statics, so the Game plays one side (the host, or the client in the join test) and
// the other side is the test: in the lobby and wizard select it speaks through the Lidgren classes
// directly; in the duel it is a second GameScreen built as the client over the test's NetClient, whose
// message handling (and, while no input is given, its whole Activity) the test runs after each frame.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using FlatRedBall_XNA;
using Lidgren.Network;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TomShane.Neoforce.Controls;
using Wizard_Duel;
using Wizard_Duel.Screens;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor and Dispose bracket every test;
/// the Game always listens or connects on port 14242, which is why every peer must be stopped
/// before the next test starts.
/// </summary>
public class GameTests : IDisposable
{
    GameDriver driver;
    /// <summary>
    /// The test's own side: a NetClient when the Game hosts, a NetServer in the join test; Send and
    /// Next both go through it.
    /// </summary>
    NetPeer net;
    /// <summary>
    /// Set only by StartDuel: a GameScreen built as the client, so the duel tests can read both
    /// sides' wizards and spell lists.
    /// </summary>
    GameScreen peer;

    /// <summary>
    /// NetworkScreen keeps its flags and peers in statics that outlive a Game, so each test starts
    /// as neither host nor client with no peers; otherwise one test's network state would carry
    /// into the next.
    /// </summary>
    public GameTests()
    {
        NetworkScreen.isHost = NetworkScreen.isClient = false;
        NetworkScreen.server = null;
        NetworkScreen.client = null;
    }

    /// <summary>
    /// Stops the LiteNetLib manager, read from the private mManager field, of each peer that
    /// exists, including the ones the Game left in NetworkScreen's statics. Then it disposes the
    /// driver, which also clears the input source; driver is null when a test failed before
    /// creating the Game.
    /// </summary>
    public void Dispose()
    {
        foreach (var p in new NetPeer[] { net, NetworkScreen.server, NetworkScreen.client })
            if (p != null)
                ((LiteNetLib.NetManager)typeof(NetPeer).GetField("mManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p)).Stop();
        driver?.Dispose();
    }

    /// <summary>
    /// Reads a non-public instance field of the runtime type by name; a wrong name makes GetField
    /// return null and the call throws NullReferenceException, and a wrong T throws
    /// InvalidCastException.
    /// </summary>
    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Whatever screen the Game shows now; after a duel restarts this is the new GameScreen, so a
    /// test keeps the old one in a local when it needs it.
    /// </summary>
    static GameScreen Host => (GameScreen)ScreenManager.CurrentScreen;

    /// <summary>
    /// Maps world units to window pixels around a centre of (400, 300), with world y pointing up.
    /// At 10 pixels per unit, world (15, 0) gives pixel (550, 300).
    /// </summary>
    static int Px(float x) => (int)MathF.Round(400 + x * SpriteManager.Camera.PixelsPerUnitAt(0));
    static int Py(float y) => (int)MathF.Round(300 - y * SpriteManager.Camera.PixelsPerUnitAt(0));

    /// <summary>The lobby's cursor sprite sits 2.1 right of and 1.2 above the mouse.</summary>
    void ClickLobby(float x, float y) => driver.Click(Px(x - 2.1f), Py(y - 1.2f));

    /// <summary>
    /// One click in three frames: move, press, release. MouseState takes left, middle, right in
    /// that order, so the left button goes down unless right or middle is asked for.
    /// </summary>
    void ClickWorld(float x, float y, bool right = false, bool middle = false)
    {
        int px = Px(x), py = Py(y);
        var up = ButtonState.Released;
        driver.MoveMouse(px, py); driver.Frames();
        driver.Input.Mouse = new MouseState(px, py, 0, right || middle ? up : ButtonState.Pressed,
            middle ? ButtonState.Pressed : up, right ? ButtonState.Pressed : up, up, up);
        driver.Frames();
        driver.MoveMouse(px, py); driver.Frames();
    }

    /// <summary>
    /// The 2 ms sleep per frame gives Lidgren's network threads time to deliver; the frame limit
    /// counts checks, not milliseconds.
    /// </summary>
    bool Wait(Func<bool> condition, int frames = 600) => driver.Until(() => { Thread.Sleep(2); return condition(); }, frames);

    /// <summary>
    /// Every message read that is not of the wanted type is dropped, because found is overwritten
    /// on the next poll. The test fails if none arrives within 600 frames.
    /// </summary>
    NetIncomingMessage Next(NetIncomingMessageType type)
    {
        NetIncomingMessage found = null;
        Assert.True(Wait(() => (found = net.ReadMessage()) != null && found.MessageType == type));
        return found;
    }

    /// <summary>
    /// Bytes and doubles are written as they are; anything else is unboxed as float, so callers
    /// must pass 8f rather than 8. A client sends to its server, a server to its first connection.
    /// </summary>
    void Send(params object[] fields)
    {
        var message = net.CreateMessage();
        foreach (var f in fields)
            if (f is byte b) message.Write(b); else if (f is double d) message.Write(d); else message.Write((float)f);
        if (net is NetClient client) client.SendMessage(message, NetDeliveryMethod.ReliableUnordered);
        else ((NetServer)net).SendMessage(message, net.Connections[0], NetDeliveryMethod.ReliableUnordered);
    }

    /// <summary>The Game hosts from the lobby; the test joins with these settings and picks wizard 0.</summary>
    void StartDuel(float startingHealth = 10, int port = 14242)
    {
        // The lobby's host area is opened and its Host button at (385, 476) clicked, which is what
        // makes the Game listen.
        driver = new GameDriver(new Game1());
        ClickLobby(0, 5);
        driver.Click(385, 476);
        net = new NetClient(new NetPeerConfiguration("WizardNetConfig"));
        net.Start();
        ((NetClient)net).Connect(port == 14242 ? "localhost" : "127.0.0.1", port);
        Assert.Equal(NetConnectionStatus.Connected, (NetConnectionStatus)Next(NetIncomingMessageType.StatusChanged).ReadByte());
        // The ten floats, in order: wizard speed, attractor power, attractor duration, fireball
        // damage, fireball speed, lightning damage, lightning speed, starting health, starting
        // mana, mana regen. The tests below lean on these values: speed 8, starting mana 10, regen
        // 1 a second.
        Send((byte)MessageTypes2.CHANGE_SETTINGS, 8f, 95f, 2f, 1f, 15f, 3f, 20f, startingHealth, 10f, 1f);
        Assert.True(Wait(() => ScreenManager.CurrentScreen is WizardSelectionScreen));
        // Drains the host's BEGIN_GAME so the next Data read is the host's wizard pick.
        Next(NetIncomingMessageType.Data);
        Send((byte)MessageTypes2.WIZARD_SELECTED, (byte)0);
        driver.Press(Keys.Enter);
        Assert.Equal(MessageTypes2.WIZARD_SELECTED, (MessageTypes2)Next(NetIncomingMessageType.Data).ReadByte());
        Assert.True(Wait(() => ScreenManager.CurrentScreen is GameScreen));

        // The NetworkScreen statics are shared with the Game, so they say client only while the
        // peer initializes over the test's NetClient. They are then put back to the host's state
        // before the Game runs again.
        NetworkScreen.isHost = false; NetworkScreen.isClient = true; NetworkScreen.client = (NetClient)net;
        peer = new GameScreen();
        peer.Initialize(true);
        NetworkScreen.isHost = true; NetworkScreen.isClient = false; NetworkScreen.client = null;
        // Two frames so that both screens have started before a test drives them.
        driver.Frames(2);
    }

    /// <summary>Frames in which the peer only reads the host's messages (input is the host's).</summary>
    bool PeerSees(Func<bool> condition) => Wait(() => { peer.client_routine(); return condition(); });

    /// <summary>Frames in which the peer runs its whole Activity; no input may be given meanwhile.</summary>
    bool BothRun(Func<bool> condition, int frames = 600) => Wait(() => { peer.Activity(false); return condition(); }, frames);

    /// <summary>Passes UDP between the test's client and the host, dropping what the host sends while Lose is set.</summary>
    sealed class LossyLink : IDisposable
    {
        /// <summary>
        /// outer is the loopback port the test's client connects to; inner is connected to the
        /// host's port 14242.
        /// </summary>
        readonly UdpClient outer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)), inner = new UdpClient();
        /// <summary>
        /// The test client's endpoint, learned from the last packet it sent; replies from the host
        /// go there.
        /// </summary>
        IPEndPoint client;
        /// <summary>
        /// Volatile because the forwarding task reads it while the test thread sets it.
        /// </summary>
        public volatile bool Lose;
        public int Port => ((IPEndPoint)outer.Client.LocalEndPoint).Port;

        public LossyLink()
        {
            inner.Connect(IPAddress.Loopback, 14242);
            // Client-to-host traffic is always passed on. Both loops end only when Dispose closes
            // the sockets and ReceiveAsync throws.
            Task.Run(async () => { while (true) { var r = await outer.ReceiveAsync(); client = r.RemoteEndPoint; await inner.SendAsync(r.Buffer, r.Buffer.Length); } });
            Task.Run(async () => { while (true) { var r = await inner.ReceiveAsync(); if (!Lose) await outer.SendAsync(r.Buffer, r.Buffer.Length, client); } });
        }

        public void Dispose() { outer.Dispose(); inner.Dispose(); }
    }

    /// <summary>
    /// wizard1 is the host's wizard on both screens and wizard2 the client's: WASD on the Game
    /// moves W(Host, 1), and the test's own messages move W(Host, 2).
    /// </summary>
    static Wizard W(GameScreen s, int n) => Field<Wizard>(s, "wizard" + n);
    static PositionedObjectList<T> List<T>(GameScreen s, string name) where T : PositionedObject => Field<PositionedObjectList<T>>(s, name);

    [Fact]
    public void HostAreaOpensTheFormAndTheHostMovesOnWhenAPeerSendsItsSettings()
    {
        StartDuelLobbyOnly();
        var screen = ScreenManager.CurrentScreen;
        var window = Field<Window>(screen, "window");
        Assert.Equal("Network Menu", window.Text);
        driver.Click(385, 476);
        Assert.True(NetworkScreen.isHost);
        Assert.Equal("Waiting for connection...", window.Text);

        net = new NetClient(new NetPeerConfiguration("WizardNetConfig"));
        net.Start();
        ((NetClient)net).Connect("localhost", 14242);
        Next(NetIncomingMessageType.StatusChanged);
        // Ten distinct values, so a setting written into the wrong field shows up in the
        // comparison below.
        Send((byte)MessageTypes2.CHANGE_SETTINGS, 9f, 90f, 21f, 2f, 16f, 4f, 22f, 12f, 11f, 3f);
        Assert.True(Wait(() => ScreenManager.CurrentScreen is WizardSelectionScreen));
        Assert.False(window.Visible);
        Assert.Equal(new[] { 9f, 90f, 21f, 2f, 16f, 4f, 22f, 12f, 11f, 3f }, new[] { GameSettings.wizardSpeed,
            GameSettings.attractorPower, GameSettings.attractorDuration, GameSettings.fireballDamage, GameSettings.fireballSpeed,
            GameSettings.lightningDamage, GameSettings.lightningSpeed, GameSettings.startingHealth, GameSettings.startingMana,
            GameSettings.manaRegen });
        Assert.Equal(MessageTypes2.BEGIN_GAME, (MessageTypes2)Next(NetIncomingMessageType.Data).ReadByte());
    }

    /// <summary>
    /// Checks that the Game starts on NetworkScreen, then opens the host area without clicking
    /// Host.
    /// </summary>
    void StartDuelLobbyOnly()
    {
        driver = new GameDriver(new Game1());
        Assert.IsType<NetworkScreen>(ScreenManager.CurrentScreen);
        ClickLobby(0, 5);
    }

    [Fact]
    public void JoinSendsTheTypedSettingsAndMovesOnWhenTheHostAnswers()
    {
        // Here the test is the server, and it must be listening on 14242 before the Game joins.
        net = new NetServer(new NetPeerConfiguration("WizardNetConfig") { Port = 14242 });
        net.Start();
        driver = new GameDriver(new Game1());
        ClickLobby(0, -3);
        // The click focuses the speed box; one Back empties it, as the refusal below shows.
        driver.Click(280, 189);
        driver.Press(Keys.Back);
        driver.Click(465, 476);                         // Join with the speed box empty is refused
        Assert.False(NetworkScreen.isClient);
        Assert.Equal("Settings must be numbers", Field<Window>(ScreenManager.CurrentScreen, "window").Text);
        driver.Click(280, 189);
        // Typing 1 then 2 makes the speed 12, the first float sent; the other nine are the form's
        // untouched values.
        driver.Press(Keys.D1);
        driver.Press(Keys.D2);
        driver.Click(465, 476);
        Assert.True(NetworkScreen.isClient);

        Next(NetIncomingMessageType.StatusChanged);
        var settings = Next(NetIncomingMessageType.Data);
        Assert.Equal(MessageTypes2.CHANGE_SETTINGS, (MessageTypes2)settings.ReadByte());
        var sent = new List<float>();
        for (int i = 0; i < 10; i++) sent.Add(settings.ReadFloat());
        Assert.Equal(new[] { 12f, 95f, 20f, 1f, 15f, 3f, 20f, 10f, 10f, 1f }, sent);
        Assert.Equal(12f, GameSettings.wizardSpeed);
        Assert.IsType<NetworkScreen>(ScreenManager.CurrentScreen);

        // The server's answer; the Game leaves the lobby only after it arrives, as the assertion
        // before it shows.
        Send((byte)2);
        Assert.True(Wait(() => ScreenManager.CurrentScreen is WizardSelectionScreen));
    }

    [Fact]
    public void EachSidePicksAWizardAndTheDuelStartsWithBothPicks()
    {
        StartDuelLobbyOnly();
        driver.Click(385, 476);
        net = new NetClient(new NetPeerConfiguration("WizardNetConfig"));
        net.Start();
        ((NetClient)net).Connect("localhost", 14242);
        Next(NetIncomingMessageType.StatusChanged);
        Send((byte)MessageTypes2.CHANGE_SETTINGS, 8f, 95f, 20f, 1f, 15f, 3f, 20f, 10f, 10f, 1f);
        Assert.True(Wait(() => ScreenManager.CurrentScreen is WizardSelectionScreen));
        Next(NetIncomingMessageType.Data);

        // Two Lefts from the starting choice land on wizard 9, the value asserted in the pick.
        driver.Press(Keys.Left);
        driver.Press(Keys.Left);
        driver.Press(Keys.Enter);
        var pick = Next(NetIncomingMessageType.Data);
        Assert.Equal(MessageTypes2.WIZARD_SELECTED, (MessageTypes2)pick.ReadByte());
        Assert.Equal(9, pick.ReadByte());
        // Ninety frames with no pick from the other side leave the host on the selection screen,
        // and a further WIZARD_SELECTED arrives meanwhile.
        driver.Frames(90);
        Assert.IsType<WizardSelectionScreen>(ScreenManager.CurrentScreen);
        Assert.Equal(MessageTypes2.WIZARD_SELECTED, (MessageTypes2)Next(NetIncomingMessageType.Data).ReadByte());

        Send((byte)MessageTypes2.WIZARD_SELECTED, (byte)4);
        Assert.True(Wait(() => ScreenManager.CurrentScreen is GameScreen));
        // player1wizard holds the host's pick and player2wizard the test's.
        Assert.Equal((9, 4), (GameSettings2.player1wizard, GameSettings2.player2wizard));
    }

    [Fact]
    public void WasdMovesTheOwnWizardAndEachSideSeesTheOthersMoves()
    {
        using var link = new LossyLink();
        StartDuel(port: link.Port);
        driver.Hold(Keys.W, Keys.A);
        driver.Frames(30);
        // W and A give (-8, 8): the wizard speed of 8 from StartDuel's settings, left and up.
        Assert.Equal((-8f, 8f), (W(Host, 1).XVelocity, W(Host, 1).YVelocity));
        Assert.True(W(Host, 1).Y > 3 && W(Host, 1).X < -18);
        Assert.True(PeerSees(() => W(peer, 1).XVelocity == -8 && W(peer, 1).YVelocity == 8));
        driver.Release(Keys.W, Keys.A);
        driver.Frames(1);
        Assert.Equal(0f, W(Host, 1).YVelocity);
        Assert.True(PeerSees(() => W(peer, 1).XVelocity == 0 && W(peer, 1).YVelocity == 0));

        // For 50 frames everything the host sends is dropped while S is held; the peer must still
        // end up with the move once the link carries traffic again.
        link.Lose = true;
        driver.Hold(Keys.S);
        Wait(() => false, 50);
        link.Lose = false;
        Assert.True(PeerSees(() => W(peer, 1).YVelocity == -8), "a move lost on the way still reaches the peer");
        link.Lose = true;
        driver.Release(Keys.S);
        Wait(() => false, 50);
        link.Lose = false;
        Assert.True(PeerSees(() => W(peer, 1).YVelocity == 0), "a stop lost on the way still reaches the peer");

        // The test's own moves arrive at the host as wizard 2's, at the same speed of 8.
        Send((byte)MessageTypes.MOVE_DOWN);
        Assert.True(Wait(() => W(Host, 2).YVelocity == -8));
        Send((byte)MessageTypes.VERTICAL_STOP);
        Assert.True(Wait(() => W(Host, 2).YVelocity == 0));
    }

    [Fact]
    public void TheArenaWallsStopAWizard()
    {
        StartDuel();
        driver.Hold(Keys.A, Keys.S);
        // 300 frames at speed 8 is 40 units, far more than the arena allows, so the position has
        // to end pinned at the wall corner.
        driver.Frames(300);
        Assert.InRange(W(Host, 1).X, -23f, -20f);
        Assert.InRange(W(Host, 1).Y, -17f, -14f);
    }

    [Fact]
    public void AFireballCostsManaAndItsHitLowersHealthOnBothSides()
    {
        using var link = new LossyLink();
        StartDuel(port: link.Port);
        link.Lose = true;
        // The cast happens while the host's messages are being dropped, so the peer sees the
        // fireball only after the link opens again.
        ClickWorld(15, 0);
        Wait(() => false, 50);
        link.Lose = false;
        Assert.Single(List<Fireball>(Host, "fireballs"));
        Assert.Equal(9f, W(Host, 1).mana);
        Assert.True(PeerSees(() => List<Fireball>(peer, "fireballs").Count == 1));
        var copy = List<Fireball>(peer, "fireballs")[0];
        Assert.Same(W(peer, 1), copy.owner);
        // The copy's speed of 15 is the fireball speed from StartDuel's settings.
        Assert.Equal(15f, copy.XVelocity, 3);
        Assert.Equal(9f, W(peer, 1).mana);

        // The fireball damage of 1 takes health from 10 to 9; both sides must count the hit, and
        // the fireball must then be gone from both lists.
        Assert.True(BothRun(() => W(peer, 2).health == 9 && W(Host, 2).health == 9, 300));
        Assert.Empty(List<Fireball>(Host, "fireballs"));
        Assert.Empty(List<Fireball>(peer, "fireballs"));
    }

    [Fact]
    public void SpellsHaveCostsAndCooldownsAndManaComesBackOverTime()
    {
        StartDuel();
        driver.MoveMouse(Px(5), Py(0));
        driver.Press(Keys.Q);
        var imp = Assert.Single(List<Imp>(Host, "imps"));
        Assert.Equal(5f, imp.X, 0.1f);
        Assert.Equal(0f, imp.Y, 0.2f);
        // Starting mana is 10, and after the imp only 4 is left, which is not enough for the
        // lightning cast below.
        Assert.Equal(4f, W(Host, 1).mana);
        ClickWorld(0, 10, right: true);
        Assert.Empty(List<Lightning>(Host, "lightnings"));
        var noMana = Field<FlatRedBall.Graphics.Text>(Host, "notEnoughManaText");
        Assert.True(noMana.Visible && noMana.DisplayText == "You need more mana!");
        ClickWorld(15, 0);
        // The second fireball falls within the cooldown: only one exists, and mana goes from 4 to
        // 3 once.
        ClickWorld(15, 0);
        Assert.Single(List<Fireball>(Host, "fireballs"));
        Assert.True(Field<FlatRedBall.Graphics.Text>(Host, "spellIsRechargingText").Visible);
        Assert.Equal(3f, W(Host, 1).mana);
        Assert.True(PeerSees(() => List<Imp>(peer, "imps").Count == 1 && W(peer, 1).mana == 3));

        driver.Seconds(2);
        // A regen of 1 a second brings 3 to 5 in two seconds, which the lightning cast then spends
        // to reach 0.
        Assert.Equal(5f, W(Host, 1).mana);
        Assert.NotEqual(0f, imp.YVelocity);
        ClickWorld(0, 10, right: true);
        Assert.Single(List<Lightning>(Host, "lightnings"));
        Assert.Equal(0f, W(Host, 1).mana);
        Assert.True(PeerSees(() => List<Lightning>(peer, "lightnings").Count == 1 && W(peer, 1).mana == 0));
    }

    [Fact]
    public void AnAttractorStopsAtTheReticuleAndPullsShotsThatPass()
    {
        StartDuel();
        // A middle click casts an attractor toward the reticule at (-5, 3).
        ClickWorld(-5, 3, middle: true);
        var attractor = List<Attractor>(Host, "attractors")[0];
        driver.Seconds(1);
        Assert.Equal(0f, attractor.Velocity.Length());
        Assert.Equal(-5f, attractor.X, 0);
        Assert.Equal(3f, attractor.Y, 0);
        Assert.True(PeerSees(() => List<Attractor>(peer, "attractors").Count == 1));

        // Both shots go right along the wizard's own row, passing below the attractor at y 3.
        ClickWorld(15, W(Host, 1).Y);
        var fireball = List<Fireball>(Host, "fireballs")[0];
        ClickWorld(15, W(Host, 1).Y, right: true);
        var lightning = List<Lightning>(Host, "lightnings")[0];
        driver.Frames(40);
        Assert.True(fireball.Y > W(Host, 1).Y + 0.5f, "the attractor above the path pulls the fireball up");
        // By now the attractor's duration of 2 has run out, so it is gone and the lightning's pull
        // is cleared.
        driver.Seconds(2);
        Assert.Empty(List<Attractor>(Host, "attractors"));
        Assert.Equal(Vector3.Zero, lightning.Acceleration);
    }

    [Fact]
    public void ThePeersAttractorArrivesWithItsTravelTimeAndExpiresOnItsOwnDeadline()
    {
        StartDuel();
        // The attractor starts at x 15 and moves at -15 for 0.5 s, so it stops near 15 - 7.5 =
        // 7.5. The last two fields set wizard 2's mana to 5 and its mana bar near 5.5.
        Send((byte)MessageTypes.NEW_ATTRACTOR, 15f, 0f, -15f, 0f, 0.5, 5f, 5.5f);
        Assert.True(Wait(() => List<Attractor>(Host, "attractors").Count == 1));
        var attractor = List<Attractor>(Host, "attractors")[0];
        Assert.Same(W(Host, 2), attractor.owner);
        Assert.Equal(5f, W(Host, 2).mana);
        Assert.InRange(W(Host, 2).manabar, 5.5f, 5.6f);
        driver.Seconds(1);
        Assert.Single(List<Attractor>(Host, "attractors"));
        Assert.Equal(0f, attractor.XVelocity);
        Assert.InRange(attractor.X, 7f, 8.1f);
        // Two seconds and more after it arrived, it has reached the deadline set by its duration
        // of 2 and is removed.
        driver.Seconds(1.2);
        Assert.Empty(List<Attractor>(Host, "attractors"));
    }

    [Fact]
    public void TheHealthBarFollowsHealthAtOneUnitASecond()
    {
        StartDuel();
        Send((byte)MessageTypes.HEALTH_UPDATE, 7f);
        Assert.True(Wait(() => W(Host, 2).health == 7));
        float start = W(Host, 2).healthbar;
        double since = FlatRedBall.TimeManager.CurrentTime;
        driver.Seconds(1);
        // The bar moves toward health at one unit per second of game time, so after one second it
        // has dropped by the measured elapsed time.
        Assert.Equal(start - (float)(FlatRedBall.TimeManager.CurrentTime - since), W(Host, 2).healthbar, 1);
        // Four seconds in all cover the three units from 10 to 7.
        driver.Seconds(3);
        Assert.Equal(7f, W(Host, 2).healthbar, 1);
        Assert.Equal("7", W(Host, 2).healthText.DisplayText);
    }

    [Fact]
    public void AWizardAtNoHealthEndsTheDuelAndBothSidesRestartAfterFiveSeconds()
    {
        // A starting health of 1 and a fireball damage of 1 mean that one hit ends the duel.
        StartDuel(startingHealth: 1);
        ClickWorld(15, 0);
        Assert.True(BothRun(() => W(Host, 2).health == 0, 300));
        driver.Frames(1);
        Assert.Equal("Wizard 1 wins!", Field<FlatRedBall.Graphics.Text>(Host, "gameOverText").DisplayText);
        Assert.Equal("Wizard 1 wins!", Field<FlatRedBall.Graphics.Text>(peer, "gameOverText").DisplayText);
        var ended = Host;
        // Once the duel is over a click casts nothing.
        ClickWorld(15, 0);
        Assert.Empty(List<Fireball>(Host, "fireballs"));

        // Up to 400 frames cover the five-second wait of 300 frames. The host then shows a new
        // GameScreen, and the peer finishes with GameScreen as its next screen.
        Assert.True(BothRun(() => ScreenManager.CurrentScreen != ended, 400));
        Assert.True(peer.IsActivityFinished);
        Assert.Equal(typeof(GameScreen).FullName, peer.NextScreen);
        // The new duel gives wizard 2 the starting health of 1 again.
        Assert.Equal(1f, W(Host, 2).health);
    }
}
