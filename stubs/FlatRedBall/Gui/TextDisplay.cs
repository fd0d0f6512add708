// Stand-in for the FlatRedBall engine (see README): a text display of the engine's old GUI; it holds
// its text, which is not drawn.
namespace FlatRedBall.Gui
{
    public class TextDisplay : Window
    {
        public TextDisplay(Cursor cursor) : base(cursor) { }

        public string Text { get; set; }
    }
}
