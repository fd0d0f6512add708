using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;

/// <summary>
/// The options screen's menu: a carousel over rows of a label and a value; the cursor and the
/// indicators follow the selected row.
/// </summary>
public class OptionsMenu : CarouselSelector
{
    public class OptionRow
    {
        public Text Label;
        public Text Value;
    }

    public List<OptionRow> Rows;

    public OptionsMenu(List<OptionRow> rows, Sprite cursor, PositionedObject anchor)
        : base(rows.Select(row => (PositionedObject)row.Label), cursor, anchor)
    {
        Rows = rows;
    }

    /// <summary>Moves the rows and the cursor by the given amounts.</summary>
    public void SetOffset(int x, int y)
    {
        foreach (OptionRow row in Rows)
        {
            row.Label.X += x;
            row.Label.Y += y;
            row.Value.X += x;
            row.Value.Y += y;
        }
        GetCursorSprite().X += x;
        ChangeBehaviorSetSelected();
    }
}
