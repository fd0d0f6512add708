namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// The aim arrow attached to a player; its RelativeRotationZ is the throwing angle, and the arrow
    /// sprite turns with it.
    /// </summary>
    public class ThrowingDirectionIndicator : EntityBase
    {
        public ThrowingDirectionIndicator(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void PostInitialize()
        {
            CreateSprite(null);
            EntitySprite.RelativeX = 12;
        }
    }
}
