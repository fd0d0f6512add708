/*
 * Holds one set of tuning numbers for the second bomber type: hit points, ship count, move speed,
 * and fire, move and mine timings.
 */
using Base_Defender;


namespace Base_Defender.Data
{
    struct BomberMarkII
    {
        public int HP { get; set; }
        public int NumberOf { get; set; }
        public int MoveSpeed { get; set; }
        public float FireRate { get; set; }
        public float MoveRate { get; set; }
        public float MineRate { get; set; }
        public float SecondsToLast { get; set; }
    }//struct BomberMarkII
}//namespace
