namespace FRBCytelor.DataTypes
{
    /// <summary>
    /// The game's enums. Names are compared with sprite names and CSV text, and a FontType's name
    /// is its font file name while its value is the text scale and spacing.
    /// </summary>
    public static class Enumerator
    {
        public enum CharacterState { Standing, Walking, Jumping, Attacking, Dying }

        public enum CollisionType { None, Scene, Ground, Stone, Platform, Trap, Box }

        public enum Direction { Up, Down, Left, Right }

        public enum EnemyType { Small, Medium, Boss }

        public enum ItemType { Life, Energy }

        public enum FontType { Verdana_20px = 10, Verdana_40px = 20, Copasetic_60px = 30 }
    }
}
