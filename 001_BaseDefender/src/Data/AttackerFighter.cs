namespace Base_Defender.Data
{
    using Microsoft.Xna.Framework.Graphics;
    /// <summary>
    /// All fields stay zero until LoadFighterData fills them.
    /// </summary>
    struct AttackerFighter
    {
        public float FireRate { get; set; } /*Gray_Shot_Rate - Maximum rate at which Fighter Ships Fires, minimum fire for Fighter Ships is 1 second (plus random amount)*/
        public float MoveRate { get; set; } /*How often the fighter changes direction*/
        public float HuntRate { get; set; } /*How often the fighter looks for the player*/
        public int MoveSpeed { get; set; } /*The speed at which the fighter moves*/
        public int HP { get; set; } /*Gray_HP - Number of hits a Fighter_ship will take before being destroyed*/
    }
}
