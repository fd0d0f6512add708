/*
 * Plain holder for bomber settings, with no logic of its own.
 */
namespace Base_Defender.Data
{
	internal struct Bomber
	{
		public int NumberOf{get;set;}
		public float FireRate{get;set;}
		public int MoveSpeed{get;set;}
		public int HP{get;set;}
		public float SecondsToLast{get;set;}
	}

	
	

}
