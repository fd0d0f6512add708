/*
 * Holds the Raptor enemy's tuning: fire, hunt, move and spawn rates and an integer move speed.
 */
using Base_Defender;

namespace Base_Defender.Data
{
	struct Raptor
	{
		public float FireRate { get; set; }
		public float HuntRate { get; set; }
		public float MoveRate { get; set; }
		public float SpawnRate { get; set; }
		public int MoveSpeed { get; set; }
	}//struct Raptor
}//namespace
