/*
 * Per-type live enemy tallies that GameEnemyControl.CountEnemies refills and sums to decide when a
 * wave ends.
 */
namespace Base_Defender.Data
{
	public struct EnemyCount
	{
		public int Attacker{get;set;}
		public int Bomber{get;set;}
		public int BomberMII{get;set;}
		public int Carrier{get;set;}
		public int CarrierMII{get;set;}
		public int Falken{get;set;}
		public bool Boss{get;set;}
	}

}
