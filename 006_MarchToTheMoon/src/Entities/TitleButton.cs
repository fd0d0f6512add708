namespace MarchToTheMoon.Entities
{
    /// <summary>A menu button: its label, a warning line, and its state (inactive, active = under the cursor, selected).</summary>
    public class TitleButton : Entity
    {
        public enum VariableState { Inactive, Active, Selected }

        public VariableState CurrentState { get; set; }
        public string TextDisplayDisplayText { get; set; }
        public string AnimName { get; set; }
        public bool TextWarningVisible { get; set; }
        public bool Visible { get; private set; } = true;

        public TitleButton(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public void MakeVisible(bool visible)
        {
            Visible = visible;
        }
    }
}
