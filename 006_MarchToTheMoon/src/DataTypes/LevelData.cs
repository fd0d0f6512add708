namespace MarchToTheMoon.DataTypes
{
    /// <summary>One line of a level script (content/globalcontent/lvlN.csv): at Distance seconds
    /// after the start either Output is shown as a caption, or (Output empty) enemy EnemyID enters at X = Position.</summary>
    public class LevelData
    {
        public float Distance;
        public string Output;
        public int EnemyID;
        public float Position;
    }
}
