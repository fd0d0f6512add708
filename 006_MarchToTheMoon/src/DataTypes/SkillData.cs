namespace MarchToTheMoon.DataTypes
{
    /// <summary>One row of content/globalcontent/skills.csv: a skill set of nine abilities.</summary>
    public class SkillData
    {
        public string SkillName;
    }
}
