using System.Collections.Generic;
using FlatRedBall;
using FRBCytelor.DataTypes;
using FRBCytelor.Interfaces;

namespace FRBCytelor.Entities.Enemies
{
    /// <summary>
    /// Makes the enemies of a level from its CSV rows: Type picks Small, Medium or Boss, and X, Y,
    /// Limit and Rect go to Initialize. Their sprites are added to the list passed in.
    /// </summary>
    public class EnemyFactory
    {
        private SpriteList sprites;

        public SpriteList Sprites { get { return sprites; } }

        public EnemyFactory(SpriteList mSprites)
        {
            this.sprites = mSprites;
        }

        public void AddEnemy(string file, out List<ICharacter> enemies)
        {
            enemies = new List<ICharacter>();
            List<SpriteLocation> locations = new List<SpriteLocation>();
            FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(SpriteLocation), @"Content/Data/" + file, locations);

            foreach (SpriteLocation location in locations)
            {
                ICharacter enemy;
                switch ((Enumerator.EnemyType)System.Enum.Parse(typeof(Enumerator.EnemyType), location.Type))
                {
                    case Enumerator.EnemyType.Medium: enemy = new MediumEnemyCharacter(); break;
                    case Enumerator.EnemyType.Boss: enemy = new BossIbirapueraCharacter(); break;
                    default: enemy = new SmallEnemyCharacter(); break;
                }
                enemy.Initialize(location.X, location.Y, location.Limit, location.Rect);
                if (enemy is BossIbirapueraCharacter boss)
                {
                    foreach (Sprite sprite in boss.UsedSprites) sprites.Add(sprite);
                }
                else
                {
                    sprites.Add(enemy.CharacterSprite);
                }
                enemies.Add(enemy);
            }
        }
    }
}
