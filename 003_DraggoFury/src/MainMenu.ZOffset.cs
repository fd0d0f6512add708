public sealed partial class MainMenu
{
    private sealed partial class ZOffsetContext
    {
        public void ApplyOffset(FlatRedBall.PositionedObject item)
        {
            // Adds to the item's current Z, so repeated calls accumulate.
            item.Z += offset;
        }
    }
}
