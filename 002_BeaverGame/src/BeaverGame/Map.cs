namespace BeaverGame
{
    /// <summary>
    /// Holds the dam's wall sections for the beavers' search for leaks (GlobalData.Map).
    /// </summary>
    public class Map
    {
        public FlatRedBall.Math.PositionedObjectList<Entities.WallSection> Walls { get; set; }
    }
}
