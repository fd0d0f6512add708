// Stand-in for the FlatRedBall engine (see README): the GUI cursor, following MonoGame's mouse.
using System;
using FlatRedBall.Input;

namespace FlatRedBall.Gui
{
    public partial class Cursor
    {
        public bool Visible { get; set; } = true;
        /// <summary>Set when a screen switch should not pass its click on; the stand-in has no click handling to skip.</summary>
        public bool IgnoreNextClick { get; set; }
        public int ScreenX => InputManager.Mouse.X;
        public int ScreenY => InputManager.Mouse.Y;
        public bool PrimaryPush => InputManager.Mouse.ButtonPushed(Mouse.MouseButtons.LeftButton);
        public bool PrimaryClick => InputManager.Mouse.ButtonReleased(Mouse.MouseButtons.LeftButton);
    }
}
