// Stand-in for the FlatRedBall engine (see README): a toggle button of the engine's old GUI (not drawn).
// A click flips IsPressed before the Click event is raised.
namespace FlatRedBall.Gui
{
    public class ToggleButton : Button
    {
        public ToggleButton(Cursor cursor) : base(cursor) { }

        public bool IsPressed { get; set; }

        public void Toggle() => IsPressed = !IsPressed;

        internal override void OnClick()
        {
            Toggle();
            base.OnClick();
        }
    }
}
