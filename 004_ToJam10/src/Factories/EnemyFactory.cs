using ToJam10.Entities;

namespace ToJam10.Factories
{
	/// <summary>
	/// The Factory used to create Enemy Entities and put them in the screen's list.
	/// </summary>
	public class EnemyFactory : EntityFactory<Enemy>
	{
	}
}
