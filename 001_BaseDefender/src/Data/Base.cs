/*
 * Per-base stat arrays; CityBase.BaseHit writes a base's current Shield and HitPoints back into
 * these arrays at that base's Index.
 */
namespace Base_Defender.Data
{
	internal struct Base
	{
		public int[] HitPoints{get;set;}
		public int[] Shield{get;set;}
		public int[] DmgMod{get;set;}
		public int[] MissileRate{get;set;}
		public int[] ShieldModifier{get;set;}
		public int[] FireRate{get;set;}
		public int[] FireToHit{get;set;}
		public bool[] HasGun{get;set;}
		public bool[] HasMissile{get;set;}
		public bool[] HasShield{get;set;}
	}

}
