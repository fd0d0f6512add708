// Stand-in for the Neoforce GUI controls (see README): the members Wizard Duel calls. Controls keep their
// properties and nest in their parents; the manager takes the mouse and keyboard state each frame, raises
// Click when the left button is pressed and let go over the same visible button, and hands typed keys to
// the focused text box. Drawing is not rebuilt.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace TomShane.Neoforce.Controls
{
    /// <summary>
    /// A minimal GUI layer: the Manager keeps top-level controls and, on each Update, compares the
    /// mouse and keyboard with the previous call; a fresh left press focuses the topmost visible
    /// control under the pointer, a release over that same control calls its OnClick (which a
    /// Button turns into Click), and keys newly down are typed into a focused TextBox while it is
    /// shown. Controls place themselves through their parents' ScreenBounds and client offsets;
    /// nothing is drawn, and the game passed to Manager and the Init call do nothing here.
    /// </summary>
    public class EventArgs : System.EventArgs { }

    public delegate void EventHandler(object sender, EventArgs e);

    [Flags]
    public enum Anchors { Left = 1, Top = 2, Right = 4, Bottom = 8, All = Left | Top | Right | Bottom }

    public class Manager
    {
        readonly List<Control> mControls = new List<Control>();
        MouseState mLastMouse;
        KeyboardState mLastKeyboard;
        Control mPressed;
        Control mFocused;

        public Manager(Game game) { }

        public void Add(Control control)
        {
            if (!mControls.Contains(control)) mControls.Add(control);
        }

        internal bool Holds(Control control) => mControls.Contains(control);

        public void Update(MouseState mouse, KeyboardState keyboard)
        {
            var point = new Point(mouse.X, mouse.Y);
            if (mouse.LeftButton == ButtonState.Pressed && mLastMouse.LeftButton == ButtonState.Released)
                mFocused = mPressed = HitTest(point);
            else if (mouse.LeftButton == ButtonState.Released && mLastMouse.LeftButton == ButtonState.Pressed)
            {
                var released = HitTest(point);
                if (released != null && released == mPressed) released.OnClick();
                mPressed = null;
            }

            if (mFocused is TextBox box && box.Shown)
            {
                bool shift = keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift);
                foreach (var key in keyboard.GetPressedKeys())
                    if (!mLastKeyboard.IsKeyDown(key)) box.Type(key, shift);
            }
            mLastMouse = mouse;
            mLastKeyboard = keyboard;
        }

        Control HitTest(Point point)
        {
            for (int i = mControls.Count - 1; i >= 0; i--)
            {
                var hit = mControls[i].HitTest(point);
                if (hit != null) return hit;
            }
            return null;
        }
    }

    public class Control
    {
        readonly List<Control> mChildren = new List<Control>();
        Control mParent;

        internal Manager Manager { get; }
        public virtual string Text { get; set; } = string.Empty;
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; } = 64;
        public int Height { get; set; } = 24;
        public Anchors Anchor { get; set; } = Anchors.Left | Anchors.Top;
        public bool Visible { get; set; } = true;

        public Control(Manager manager) { Manager = manager; }

        public virtual void Init() { }

        public Control Parent
        {
            get => mParent;
            set
            {
                mParent?.mChildren.Remove(this);
                mParent = value;
                value?.mChildren.Add(this);
            }
        }

        public void Remove(Control control)
        {
            if (mChildren.Remove(control)) control.mParent = null;
        }

        /// <summary>Where the children's Left and Top count from, inside this control.</summary>
        protected virtual Point ClientOffset => Point.Zero;

        internal Rectangle ScreenBounds
        {
            get
            {
                if (mParent == null) return new Rectangle(Left, Top, Width, Height);
                var origin = mParent.ScreenBounds.Location + mParent.ClientOffset;
                return new Rectangle(origin.X + Left, origin.Y + Top, Width, Height);
            }
        }

        /// <summary>Visible itself and through every parent up to one the manager holds.</summary>
        internal bool Shown => Visible && (mParent == null ? Manager.Holds(this) : mParent.Shown);

        internal Control HitTest(Point point)
        {
            if (!Visible || !ScreenBounds.Contains(point)) return null;
            for (int i = mChildren.Count - 1; i >= 0; i--)
            {
                var hit = mChildren[i].HitTest(point);
                if (hit != null) return hit;
            }
            return this;
        }

        internal virtual void OnClick() { }
    }

    public class Window : Control
    {
        const int Border = 4, TitleHeight = 24;

        public Window(Manager manager) : base(manager) { }

        public int ClientWidth => Width - 2 * Border;
        public int ClientHeight => Height - TitleHeight - Border;
        protected override Point ClientOffset => new Point(Border, TitleHeight);
    }

    public class Button : Control
    {
        public event EventHandler Click;

        public Button(Manager manager) : base(manager) { }

        internal override void OnClick() => Click?.Invoke(this, new EventArgs());
    }

    public class Label : Control
    {
        public Label(Manager manager) : base(manager) { }
    }

    public class TextBox : Control
    {
        public TextBox(Manager manager) : base(manager) { }

        /// <summary>Types one key at the end of the text: letters, digits, '.', '-', and Back to delete.</summary>
        internal void Type(Keys key, bool shift)
        {
            if (key == Keys.Back) { if (Text.Length > 0) Text = Text.Substring(0, Text.Length - 1); return; }
            char c = key switch
            {
                >= Keys.A and <= Keys.Z => (char)((shift ? 'A' : 'a') + (key - Keys.A)),
                >= Keys.D0 and <= Keys.D9 when !shift => (char)('0' + (key - Keys.D0)),
                >= Keys.NumPad0 and <= Keys.NumPad9 => (char)('0' + (key - Keys.NumPad0)),
                Keys.OemPeriod or Keys.Decimal => '.',
                Keys.OemMinus or Keys.Subtract => '-',
                _ => '\0'
            };
            if (c != '\0') Text += c;
        }
    }
}
