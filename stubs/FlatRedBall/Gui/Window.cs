// Stand-in for the FlatRedBall engine (see README): a window of the engine's old GUI. It is not drawn;
// it holds its place (centre X/Y and half-sizes ScaleX/ScaleY in GUI units, a child's relative to its
// parent's centre), its children, and the mouse events that GuiManager raises on it.
using System.Collections.Generic;

namespace FlatRedBall.Gui
{
    public delegate void GuiMessage(Window callingWindow);

    public class Window
    {
        readonly List<Window> mChildren = new List<Window>();
        bool mVisible = true;

        public Window(Cursor cursor) { }

        public float X { get; set; }
        public float Y { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Alpha { get; set; } = 1;
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Window Parent { get; private set; }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible == value) return;
                mVisible = value;
                VisibleChange?.Invoke(this);
            }
        }

        public event GuiMessage VisibleChange;
        public event GuiMessage Click;
        public event GuiMessage RollingOn;
        public event GuiMessage RollingOff;

        public void AddWindow(Window window)
        {
            window.Parent = this;
            mChildren.Add(window);
        }

        internal float AbsoluteX => Parent == null ? X : Parent.AbsoluteX + X;
        internal float AbsoluteY => Parent == null ? Y : Parent.AbsoluteY + Y;
        internal bool IsShown => Visible && (Parent == null || Parent.IsShown);

        /// <summary>The deepest shown window of this tree under the GUI point, or null.</summary>
        internal Window WindowAt(float x, float y)
        {
            if (!Visible) return null;
            for (int i = mChildren.Count - 1; i >= 0; i--)
            {
                Window over = mChildren[i].WindowAt(x, y);
                if (over != null) return over;
            }
            bool inside = System.Math.Abs(x - AbsoluteX) <= ScaleX && System.Math.Abs(y - AbsoluteY) <= ScaleY;
            return inside ? this : null;
        }

        internal void RaiseRollingOn() => RollingOn?.Invoke(this);
        internal void RaiseRollingOff() => RollingOff?.Invoke(this);

        internal virtual void OnClick() => Click?.Invoke(this);
    }
}
