/*
 * Value type grouping three float rates with an integer move speed.
 */
namespace Base_Defender.Data
{
    struct Seeker
    {
        public float FireRate { get; set; }
        public float MoveRate { get; set; }
        public float HuntRate { get; set; }
        public int MoveSpeed { get; set; }
    }
}
