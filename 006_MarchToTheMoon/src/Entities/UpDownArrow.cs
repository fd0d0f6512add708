namespace MarchToTheMoon.Entities
{
    /// <summary>The scroll arrow of a list: up or down, lit when there is more to scroll to.</summary>
    public class UpDownArrow : Entity
    {
        public enum VariableState { UpInactive, UpActive, DownActive, DownInactive }

        public VariableState CurrentState { get; set; }
        public bool ArrowArtVisible { get; set; } = true;

        public UpDownArrow(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }
    }
}
