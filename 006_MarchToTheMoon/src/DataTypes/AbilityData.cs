namespace MarchToTheMoon.DataTypes
{
    /// <summary>One row of content/globalcontent/abilities.csv; the id is skill * 9 + slot for the hero
    /// skill sets, higher ids are enemy-only. Numbers grow by SkillNo per point spent.</summary>
    public class AbilityData
    {
        public string Name;
        public int RechargeTime;
        public int MPCost;
        public float BaseNo1;
        public float SkillNo1;
        public float BaseNo2;
        public float SkillNo2;
        public float BaseNo3;
        public float SkillNo3;
        public int Element;
        public int MinLevel;
        public int PreReq;
        public bool Passive;
    }
}
