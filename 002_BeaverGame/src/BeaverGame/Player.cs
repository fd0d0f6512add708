namespace BeaverGame
{
    /// <summary>
    /// Holds the player's woodpecker for the beavers and walls that react to him (GlobalData.Player).
    /// </summary>
    public class Player
    {
        public Entities.WoodpeckerEntity Wally { get; set; }
    }
}
