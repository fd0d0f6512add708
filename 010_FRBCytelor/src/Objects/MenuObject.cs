using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FRBCytelor.DataTypes;

namespace FRBCytelor.Objects
{
    /// <summary>
    /// Builds a menu from a layout CSV under Content/Data: one text per row, centred on the given X
    /// plus the row's X, at the row's Y. Every text goes into the list passed to the constructor.
    /// </summary>
    public class MenuObject
    {
        private PositionedObjectList<Text> texts;
        private List<MenuItem> menuItems = new List<MenuItem>();

        public PositionedObjectList<Text> Texts { get { return texts; } }
        public List<MenuItem> MenuItems { get { return menuItems; } }

        public MenuObject(PositionedObjectList<Text> mTexts)
        {
            this.texts = mTexts;
        }

        public void AddMenuItem(string file, Enumerator.FontType fontType, float centerX)
        {
            List<MenuLocation> locations = new List<MenuLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(MenuLocation), @"Content/Data/" + file, locations);
            BitmapFont font = new BitmapFont(@"Content\Font\" + fontType, @"Content\Font\" + fontType + ".fnt", FlatRedBallServices.GlobalContentManager);

            foreach (MenuLocation location in locations)
            {
                Text text = TextManager.AddText(location.Label);
                text.Font = font;
                text.Scale = text.Spacing = (int)fontType;
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.X = centerX + location.X;
                text.Y = location.Y;
                texts.Add(text);
                menuItems.Add(new MenuItem(text, location));
            }
        }
    }

    /// <summary>
    /// One menu row: its text, whether it can be chosen, and the screen or option its Action names.
    /// The selected item is drawn yellow, a disabled one grey.
    /// </summary>
    public class MenuItem
    {
        private Text text;
        private MenuLocation location;
        private bool selected;

        public MenuItem(Text text, MenuLocation location)
        {
            this.text = text;
            this.location = location;
            Selected = false;
        }

        public Text Text { get { return text; } }
        public bool Enabled { get { return location.Enabled; } }
        public string Action { get { return location.Action; } }
        public bool UseLoading { get { return location.Loading; } }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                float shade = Enabled ? 1 : 0.5f;
                text.Red = shade;
                text.Green = shade;
                text.Blue = selected ? 0 : shade;
            }
        }
    }
}
