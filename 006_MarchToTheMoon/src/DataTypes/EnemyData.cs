/*
 * A plain data row describing an enemy type: each public field takes one column of the enemy
 * table, covering its look, sounds, stats, movement and collision size.
 */
namespace MarchToTheMoon.DataTypes
{
    /// <summary>One row of content/globalcontent/enemydata.csv, indexed by enemy id.</summary>
    public class EnemyData
    {
        public string Name;
        public string AnimationName;
        public bool Boss;
        public bool IsAnimal;
        public float Attack;
        public int HP;
        public int Experience;
        public int Skill;
        public string MovementRules;
        public float MovementSpeed;
        public double TimeBeforeMove;
        public string StartSFX;
        public string EndSFX;
        public float CollisionX;
        public float CollisionY;
        public float CollisionXOffset;
        public float CollisionYOffset;
        /// <summary>
        /// Abilities come as five fixed columns rather than a list.
        /// </summary>
        public int Ability1;
        public int Ability2;
        public int Ability3;
        public int Ability4;
        public int Ability5;
    }
}
