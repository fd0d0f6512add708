// Stand-in for the FlatRedBall engine (see README): an Xbox 360 pad. A pad that is not connected but has a
// button map takes its buttons, triggers and sticks from the keyboard keys of that map.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public class KeyboardButtonMap
    {
        public Keys A, B, X, Y, Start, Back, LeftShoulder, RightShoulder, LeftTrigger, RightTrigger;
        public Keys DPadLeft, DPadRight, DPadUp, DPadDown;
        public Keys LeftAnalogLeft, LeftAnalogRight, LeftAnalogUp, LeftAnalogDown;
        public Keys RightAnalogLeft, RightAnalogRight, RightAnalogUp, RightAnalogDown;
    }

    public class AnalogButton
    {
        public float Position { get; private set; }
        public float LastPosition { get; private set; }
        internal void Update(float position) { LastPosition = Position; Position = position; }
    }

    public class AnalogStick
    {
        const float Threshold = 0.5f;
        Vector2 mLast;
        double mRepeatTime;
        public Vector2 Position { get; private set; }
        public float Magnitude => Position.Length();
        public float Angle => (float)System.Math.Atan2(Position.Y, Position.X);

        public void Update(Vector2 position) { mLast = Position; Position = position; }

        static bool Down(Vector2 p, Xbox360GamePad.DPadDirection d) => d switch
        {
            Xbox360GamePad.DPadDirection.Left => p.X < -Threshold,
            Xbox360GamePad.DPadDirection.Right => p.X > Threshold,
            Xbox360GamePad.DPadDirection.Up => p.Y > Threshold,
            _ => p.Y < -Threshold
        };

        public bool AsDPadDown(Xbox360GamePad.DPadDirection direction) => Down(Position, direction);
        public bool AsDPadPushed(Xbox360GamePad.DPadDirection direction) => Down(Position, direction) && !Down(mLast, direction);

        public bool AsDPadPushedRepeatRate(Xbox360GamePad.DPadDirection direction)
        {
            if (AsDPadPushed(direction)) { mRepeatTime = TimeManager.CurrentTime + 0.35; return true; }
            if (AsDPadDown(direction) && TimeManager.CurrentTime >= mRepeatTime) { mRepeatTime = TimeManager.CurrentTime + 0.1; return true; }
            return false;
        }
    }

    public partial class Xbox360GamePad
    {
        public enum Button
        {
            A, B, X, Y, LeftShoulder, RightShoulder, Back, Start, LeftStick, RightStick,
            DPadUp, DPadDown, DPadLeft, DPadRight, LeftTrigger, RightTrigger,
            LeftStickButton = LeftStick, RightStickButton = RightStick
        }
        public enum DPadDirection { Up, Down, Left, Right }

        const int ButtonCount = 16;
        readonly bool[] mDown = new bool[ButtonCount];
        readonly bool[] mLastDown = new bool[ButtonCount];
        readonly double[] mRepeatTime = new double[ButtonCount];
        bool mConnected;

        public PlayerIndex PlayerIndex { get; }
        public AnalogStick LeftStick { get; } = new AnalogStick();
        public AnalogStick RightStick { get; } = new AnalogStick();
        public AnalogButton LeftTrigger { get; } = new AnalogButton();
        public AnalogButton RightTrigger { get; } = new AnalogButton();
        public KeyboardButtonMap ButtonMap { get; set; }
        public bool FakeIsConnected { get; set; }
        public bool IsConnected => mConnected || FakeIsConnected;
        public GamePadState State { get; private set; }

        public Xbox360GamePad(PlayerIndex playerIndex) { PlayerIndex = playerIndex; }

        /// <summary>The keyboard map (README): arrows = left stick and d-pad, Z = A, X = B, A = X, S = Y,
        /// Enter = Start, Escape = Back, Q/E = shoulders, C/V = left/right trigger, I/J/K/L = right stick.</summary>
        public void CreateDefaultButtonMap()
        {
            ButtonMap = new KeyboardButtonMap
            {
                A = Keys.Z, B = Keys.X, X = Keys.A, Y = Keys.S, Start = Keys.Enter, Back = Keys.Escape,
                LeftShoulder = Keys.Q, RightShoulder = Keys.E, LeftTrigger = Keys.C, RightTrigger = Keys.V,
                DPadLeft = Keys.Left, DPadRight = Keys.Right, DPadUp = Keys.Up, DPadDown = Keys.Down,
                LeftAnalogLeft = Keys.Left, LeftAnalogRight = Keys.Right, LeftAnalogUp = Keys.Up, LeftAnalogDown = Keys.Down,
                RightAnalogLeft = Keys.J, RightAnalogRight = Keys.L, RightAnalogUp = Keys.I, RightAnalogDown = Keys.K
            };
        }

        internal void Update(GamePadState state, Keyboard keyboard)
        {
            State = state;
            mConnected = state.IsConnected;
            Array.Copy(mDown, mLastDown, ButtonCount);
            Vector2 left = state.ThumbSticks.Left, right = state.ThumbSticks.Right;
            float leftTrigger = state.Triggers.Left, rightTrigger = state.Triggers.Right;
            var b = state.Buttons; var d = state.DPad;
            bool[] down =
            {
                b.A == ButtonState.Pressed, b.B == ButtonState.Pressed, b.X == ButtonState.Pressed, b.Y == ButtonState.Pressed,
                b.LeftShoulder == ButtonState.Pressed, b.RightShoulder == ButtonState.Pressed, b.Back == ButtonState.Pressed,
                b.Start == ButtonState.Pressed, b.LeftStick == ButtonState.Pressed, b.RightStick == ButtonState.Pressed,
                d.Up == ButtonState.Pressed, d.Down == ButtonState.Pressed, d.Left == ButtonState.Pressed, d.Right == ButtonState.Pressed,
                leftTrigger > 0.5f, rightTrigger > 0.5f
            };
            var map = ButtonMap;
            if (!mConnected && map != null)
            {
                Keys[] keys = { map.A, map.B, map.X, map.Y, map.LeftShoulder, map.RightShoulder, map.Back, map.Start, Keys.None, Keys.None,
                    map.DPadUp, map.DPadDown, map.DPadLeft, map.DPadRight, map.LeftTrigger, map.RightTrigger };
                for (int i = 0; i < ButtonCount; i++) down[i] |= keys[i] != Keys.None && keyboard.KeyDown(keys[i]);
                left = Axis(keyboard, map.LeftAnalogLeft, map.LeftAnalogRight, map.LeftAnalogDown, map.LeftAnalogUp, left);
                right = Axis(keyboard, map.RightAnalogLeft, map.RightAnalogRight, map.RightAnalogDown, map.RightAnalogUp, right);
                if (down[(int)Button.LeftTrigger]) leftTrigger = 1;
                if (down[(int)Button.RightTrigger]) rightTrigger = 1;
            }
            Array.Copy(down, mDown, ButtonCount);
            LeftStick.Update(left); RightStick.Update(right);
            LeftTrigger.Update(leftTrigger); RightTrigger.Update(rightTrigger);
        }

        static Vector2 Axis(Keyboard keyboard, Keys negX, Keys posX, Keys negY, Keys posY, Vector2 fallback)
        {
            var v = new Vector2(
                (keyboard.KeyDown(posX) && posX != Keys.None ? 1 : 0) - (keyboard.KeyDown(negX) && negX != Keys.None ? 1 : 0),
                (keyboard.KeyDown(posY) && posY != Keys.None ? 1 : 0) - (keyboard.KeyDown(negY) && negY != Keys.None ? 1 : 0));
            return v == Vector2.Zero ? fallback : v;
        }

        public bool ButtonDown(Button button) => mDown[(int)button];
        public bool ButtonPushed(Button button) => mDown[(int)button] && !mLastDown[(int)button];
        public bool ButtonReleased(Button button) => !mDown[(int)button] && mLastDown[(int)button];
        public bool AnyButtonPushed()
        {
            for (int i = 0; i < ButtonCount; i++) if (mDown[i] && !mLastDown[i]) return true;
            return false;
        }

        public bool ButtonRepeatRate(Button button)
        {
            int i = (int)button;
            if (ButtonPushed(button)) { mRepeatTime[i] = TimeManager.CurrentTime + 0.35; return true; }
            if (mDown[i] && TimeManager.CurrentTime >= mRepeatTime[i]) { mRepeatTime[i] = TimeManager.CurrentTime + 0.1; return true; }
            return false;
        }

        public void SetVibration(float leftMotor, float rightMotor)
        {
            if (mConnected) GamePad.SetVibration(PlayerIndex, leftMotor, rightMotor);
        }
    }
}
