namespace BeaverGame
{
    /// <summary>
    /// Holds the level's beaver manager for the beavers and walls (GlobalData.Beavers).
    /// </summary>
    public class Beavers
    {
        public BeaverManager Manager { get; set; }
    }
}
