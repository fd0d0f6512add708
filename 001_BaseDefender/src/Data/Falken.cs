/*
 * Settings for Falken ships. The Falken constructor copies them into each ship, and writes
 * defaults back here when MissileDamage, MissileHuntRate or MissileFireRate is zero.
 */
namespace Base_Defender.Data
{
	internal struct Falken
	{
		public int NumberOf{get;set;}
		public float FireRate{get;set;}
		public float MoveRate{get;set;}
		public float HuntRate{get;set;}
		public int MoveSpeed{get;set;}
		public int MissileMoveSpeed{get;set;}
		public float MissileSecondsToLast{get;set;}
		public float MissileFireRate{get;set;}
		public float MissileHuntRate{get;set;}
		public int MissileDamage{get;set;}
		public int HP{get;set;}
	}

}
