namespace SuperGrumpOff.Entities
{
    /// <summary>The icon shown over a winning player's HUD slot at the end of a round.</summary>
    public class WinnerIcon : EntityBase
    {
        public WinnerIcon(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            CreateSprite(null);
        }

        public bool Visible
        {
            get { return EntitySprite.Visible; }
            set { EntitySprite.Visible = value; }
        }
    }
}
