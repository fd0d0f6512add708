// Stand-in for the FlatRedBall engine (see README): the old GUI's object displayer. It is not drawn; the
// window it makes holds the object and, as text, one "name: value" line per public field and property.
using System.Linq;
using System.Reflection;

namespace FlatRedBall.Gui
{
    public class ObjectDisplayManager
    {
        public TextDisplay GetObjectDisplayerForObject(object objectToDisplay)
        {
            var type = objectToDisplay.GetType();
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + ": " + f.GetValue(objectToDisplay))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => p.Name + ": " + p.GetValue(objectToDisplay)));
            var display = new TextDisplay(GuiManager.Cursor) { Name = type.Name, Text = string.Join("\n", values) };
            GuiManager.AddWindow(display);
            return display;
        }
    }
}
