/*
 * Holds one menu entry's position, label, action text and two flags; strings default empty,
 * Enabled true.
 */
namespace FRBCytelor.DataTypes
{
    public class MenuLocation
    {
        public float X;
        public float Y;
        public string Label = string.Empty;
        public bool Loading = false;
        public string Action = string.Empty;
        public bool Enabled = true;
    }
}
