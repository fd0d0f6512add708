// Stand-in for the FlatRedBall engine (see README): a button of the engine's old GUI (not drawn).
namespace FlatRedBall.Gui
{
    public class Button : Window
    {
        public Button(Cursor cursor) : base(cursor) { }

        public string Text { get; set; }
    }
}
