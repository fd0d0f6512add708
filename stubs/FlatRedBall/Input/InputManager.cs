// Stand-in for the FlatRedBall engine (see README): keyboard, mouse and Xbox 360 pads read from MonoGame
// once a frame; pushed and released come from the last two frames. With no pad connected, pad 1 takes its
// buttons and sticks from the keyboard through its button map (the default map is set at start).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    /// <summary>The one seam through which a test hands in device state; null reads MonoGame's devices.</summary>
    public class InputSource
    {
        public KeyboardState Keyboard;
        public MouseState Mouse;
        public GamePadState[] GamePads = new GamePadState[4];
    }

    public static partial class InputManager
    {
        public static InputSource Source;
        public static Keyboard Keyboard { get; } = new Keyboard();
        public static Mouse Mouse { get; } = new Mouse();
        public static Xbox360GamePad[] Xbox360GamePads { get; } =
            Enumerable.Range(0, 4).Select(i => new Xbox360GamePad((PlayerIndex)i)).ToArray();
        public static bool CurrentFrameInputSuspended { get; set; }
        /// <summary>The GUI control that takes the keys; null while none does.</summary>
        public static Gui.Window ReceivingInput { get; set; }
        public static int NumberOfConnectedGamePads => Xbox360GamePads.Count(p => p.IsConnected);

        internal static void Initialize()
        {
            Update();
            if (!Xbox360GamePads[0].IsConnected) Xbox360GamePads[0].CreateDefaultButtonMap();
        }

        public static void Update()
        {
            bool active = Source != null || FlatRedBallServices.Game == null || FlatRedBallServices.Game.IsActive;
            Keyboard.Update(Source?.Keyboard ?? (active ? Microsoft.Xna.Framework.Input.Keyboard.GetState() : default));
            Mouse.Update(Source?.Mouse ?? Microsoft.Xna.Framework.Input.Mouse.GetState());
            foreach (var pad in Xbox360GamePads)
                pad.Update(Source != null ? Source.GamePads[(int)pad.PlayerIndex] : GamePad.GetState(pad.PlayerIndex), Keyboard);
            CurrentFrameInputSuspended = false;
        }
    }

    public partial class Keyboard
    {
        KeyboardState mLast, mCurrent;
        readonly HashSet<Keys> mIgnored = new HashSet<Keys>();
        readonly Dictionary<Keys, double> mHeldSince = new Dictionary<Keys, double>();
        readonly HashSet<Keys> mTypedThisFrame = new HashSet<Keys>();
        const double RepeatDelay = 0.5, RepeatRate = 0.05;

        internal void Update(KeyboardState state)
        {
            mIgnored.Clear();
            mLast = mCurrent;
            mCurrent = state;
            mTypedThisFrame.Clear();
            foreach (var key in mCurrent.GetPressedKeys())
            {
                if (!mLast.IsKeyDown(key)) { mHeldSince[key] = TimeManager.CurrentTime; mTypedThisFrame.Add(key); }
                else if (mHeldSince.TryGetValue(key, out var since) && TimeManager.CurrentTime - since >= RepeatDelay)
                {
                    mHeldSince[key] = since + RepeatRate;
                    mTypedThisFrame.Add(key);
                }
            }
        }

        public KeyboardState KeyboardState => mCurrent;
        public KeyboardState GetState() => mCurrent;
        // While InputManager.CurrentFrameInputSuspended is set, the rest of the frame reads no keys.
        bool Ignored(Keys key) => InputManager.CurrentFrameInputSuspended || mIgnored.Contains(key);
        public bool KeyDown(Keys key) => !Ignored(key) && mCurrent.IsKeyDown(key);
        public bool KeyPushed(Keys key) => !Ignored(key) && mCurrent.IsKeyDown(key) && !mLast.IsKeyDown(key);
        public bool KeyReleased(Keys key) => !Ignored(key) && !mCurrent.IsKeyDown(key) && mLast.IsKeyDown(key);
        public bool KeyTyped(Keys key) => !mIgnored.Contains(key) && mTypedThisFrame.Contains(key);
        public void IgnoreKeyForOneFrame(Keys key) => mIgnored.Add(key);
    }

    public partial class Mouse
    {
        public enum MouseButtons { LeftButton, RightButton, MiddleButton }
        MouseState mLast, mCurrent;

        internal void Update(MouseState state) { mLast = mCurrent; mCurrent = state; }

        static ButtonState Of(MouseState state, MouseButtons button) => button switch
        {
            MouseButtons.LeftButton => state.LeftButton,
            MouseButtons.RightButton => state.RightButton,
            _ => state.MiddleButton
        };

        public int X => mCurrent.X;
        public int Y => mCurrent.Y;
        public bool ButtonDown(MouseButtons button) => Of(mCurrent, button) == ButtonState.Pressed;
        public bool ButtonPushed(MouseButtons button) => ButtonDown(button) && Of(mLast, button) == ButtonState.Released;
        public bool ButtonReleased(MouseButtons button) => !ButtonDown(button) && Of(mLast, button) == ButtonState.Pressed;
        public float WorldXAt(float z) => SpriteManager.Camera.WorldXAt(X, z);
        public float WorldYAt(float z) => SpriteManager.Camera.WorldYAt(Y, z);
    }
}
