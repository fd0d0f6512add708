// Test helper shared by the parts' test projects: starts a game's own Game class as its Program does
// (under Xvfb), runs frames, and hands key, mouse and pad state in through the engine stand-in's one
// input seam (FlatRedBall.Input.InputManager.Source).
using System;
using System.Linq;
using System.Reflection;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using XnaKeys = Microsoft.Xna.Framework.Input.Keys;

public sealed class GameDriver : IDisposable
{
    public Game Game { get; }
    public InputSource Input { get; } = new InputSource();

    public GameDriver(Game game)
    {
        ReviveSound();
        Environment.CurrentDirectory = AppContext.BaseDirectory;
        InputManager.Source = Input;
        Game = game;
        Game.RunOneFrame();
    }

    /// <summary>MonoGame closes its OpenAL context when a Game is disposed and never reopens it; a later
    /// Game in the same test process gets it opened again here.</summary>
    static void ReviveSound()
    {
        var flags = BindingFlags.Static | BindingFlags.NonPublic;
        var controller = typeof(Microsoft.Xna.Framework.Audio.SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController");
        if (controller?.GetField("_instance", flags)?.GetValue(null) != null) return;
        var state = typeof(Microsoft.Xna.Framework.Audio.SoundEffect).GetField("_systemState", flags);
        state?.SetValue(null, Enum.ToObject(state.FieldType, 0));
        try { Microsoft.Xna.Framework.Audio.SoundEffect.Initialize(); } catch (Exception) { }
    }

    public void Frames(int count = 1)
    {
        for (int i = 0; i < count && !ExitRequested; i++)
        {
            OneStepDue();
            Game.RunOneFrame();
        }
    }

    /// <summary>MonoGame's fixed-step Tick runs as many updates as real time has passed; on a loaded machine
    /// a slow frame got two or more, so a key held for 60 frames moved the game further. Here exactly one
    /// 1/60 s step is due on each frame, whatever the clock says.</summary>
    void OneStepDue()
    {
        var flags = BindingFlags.NonPublic | BindingFlags.Instance;
        if (typeof(Game).GetField("_gameTimer", flags)?.GetValue(Game) is not System.Diagnostics.Stopwatch timer) return;
        typeof(Game).GetField("_previousTicks", flags)?.SetValue(Game, timer.Elapsed.Ticks);
        typeof(Game).GetField("_accumulatedElapsedTime", flags)?.SetValue(Game, Game.TargetElapsedTime);
    }

    public void Seconds(double seconds) => Frames((int)Math.Ceiling(seconds * 60));

    /// <summary>Runs frames until the condition holds; false when it never did within maxFrames.</summary>
    public bool Until(Func<bool> condition, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition()) return true;
            Frames();
        }
        return condition();
    }

    public void Hold(params XnaKeys[] keys) => Input.Keyboard = new KeyboardState(Input.Keyboard.GetPressedKeys().Union(keys).ToArray());

    public void Release(params XnaKeys[] keys) =>
        Input.Keyboard = new KeyboardState(keys.Length == 0 ? new XnaKeys[0] : Input.Keyboard.GetPressedKeys().Except(keys).ToArray());

    /// <summary>Holds the keys for one frame, then lets go and runs one more frame.</summary>
    public void Press(params XnaKeys[] keys)
    {
        Hold(keys);
        Frames();
        Release(keys);
        Frames();
    }

    public void MoveMouse(int x, int y, bool leftDown = false) =>
        Input.Mouse = new MouseState(x, y, 0, leftDown ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);

    public void Click(int x, int y)
    {
        MoveMouse(x, y); Frames();
        MoveMouse(x, y, true); Frames();
        MoveMouse(x, y); Frames();
    }

    /// <summary>True once the game has called Game.Exit().</summary>
    public bool ExitRequested
    {
        get
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            if (typeof(Game).GetField("_shouldExit", flags)?.GetValue(Game) is true) return true;
            var platform = typeof(Game).GetProperty("Platform", flags)?.GetValue(Game)
                ?? typeof(Game).GetField("Platform", flags)?.GetValue(Game);
            var exiting = platform?.GetType().GetField("_isExiting", flags)?.GetValue(platform);
            return exiting is int n && n > 0;
        }
    }

    public void Dispose()
    {
        InputManager.Source = null;
        Game.Dispose();
    }
}
