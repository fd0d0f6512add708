// Stand-in for the FlatRedBall engine (see README): the old GUI's manager. Windows are not drawn; once a
// frame (from FlatRedBallServices.Update) the mouse cursor is turned into GUI units (the screen spans
// twice the camera's XEdge by twice its YEdge, Y downwards) and raises RollingOn/RollingOff on the window
// it enters and leaves, and Click on the window under it when the left button is pushed and released
// there. While a perishable window is up, only it gets events, and a push outside it hides and drops it.
using System.Collections.Generic;
using System.Linq;

namespace FlatRedBall.Gui
{
    public static partial class GuiManager
    {
        static readonly List<Window> mWindows = new List<Window>();
        static readonly List<Window> mPerishableWindows = new List<Window>();
        static Window mWindowOver;
        static Window mWindowPushed;

        public static Cursor Cursor { get; } = new Cursor();
        public static bool IsUIEnabled { get; set; } = true;
        public static bool ShowingCursorTextBox { get; set; }
        public static ObjectDisplayManager ObjectDisplayManager { get; } = new ObjectDisplayManager();

        /// <summary>Shows the text as a perishable window: a push outside it drops it.</summary>
        public static void ShowMessageBox(string text, string title) =>
            AddPerishableWindow(new TextDisplay(Cursor) { Name = title, Text = text });

        public static Button AddButton()
        {
            var button = new Button(Cursor);
            mWindows.Add(button);
            return button;
        }

        public static void AddWindow(Window window)
        {
            if (!mWindows.Contains(window)) mWindows.Add(window);
        }

        public static void AddPerishableWindow(Window window)
        {
            if (!mPerishableWindows.Contains(window)) mPerishableWindows.Add(window);
        }

        public static void RemoveWindow(Window window)
        {
            if (window == null) return;
            mWindows.Remove(window);
            mPerishableWindows.Remove(window);
            if (mWindowOver == window) mWindowOver = null;
            if (mWindowPushed == window) mWindowPushed = null;
        }

        /// <summary>Text is not drawn by the stand-in, so there is no text size to refresh.</summary>
        public static void RefreshTextSize() { }

        /// <summary>The engine's start begins with no windows.</summary>
        internal static void Initialize()
        {
            mWindows.Clear();
            mPerishableWindows.Clear();
            mWindowOver = mWindowPushed = null;
            IsUIEnabled = true;
        }

        internal static void Control()
        {
            if (!IsUIEnabled || SpriteManager.Camera == null || FlatRedBallServices.ClientWidth == 0)
            {
                mWindowOver = mWindowPushed = null;
                return;
            }
            var camera = SpriteManager.Camera;
            float x = Cursor.ScreenX * 2 * camera.XEdge / FlatRedBallServices.ClientWidth;
            float y = Cursor.ScreenY * 2 * camera.YEdge / FlatRedBallServices.ClientHeight;

            var roots = (mPerishableWindows.Count > 0 ? mPerishableWindows : mWindows).ToArray();
            Window over = null;
            for (int i = roots.Length - 1; i >= 0 && over == null; i--) over = roots[i].WindowAt(x, y);

            if (over != mWindowOver)
            {
                var left = mWindowOver;
                mWindowOver = over;
                left?.RaiseRollingOff();
                over?.RaiseRollingOn();
            }

            if (Cursor.PrimaryPush)
            {
                if (over == null && mPerishableWindows.Count > 0)
                {
                    foreach (var window in mPerishableWindows.ToArray())
                    {
                        RemoveWindow(window);
                        window.Visible = false;
                    }
                }
                mWindowPushed = over;
            }
            if (Cursor.PrimaryClick)
            {
                var pushed = mWindowPushed;
                mWindowPushed = null;
                if (pushed != null && pushed == over && pushed.Enabled) pushed.OnClick();
            }
        }
    }
}
