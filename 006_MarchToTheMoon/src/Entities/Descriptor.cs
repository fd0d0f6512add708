using MarchToTheMoon.DataTypes;

namespace MarchToTheMoon.Entities
{
    /// <summary>The description box of the skill popup: what the chosen ability or skill set is, and
    /// whether a learned ability of the set needs the chosen one (then its last point can't be refunded).</summary>
    public class Descriptor : Entity
    {
        public string DisplayText { get; private set; }
        public bool HasDependency { get; private set; }

        public Descriptor(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public void DisplayAbility(int index, int heroID, int skill)
        {
            HeroSave hero = GlobalData.saveData.HeroData[heroID];
            System.Collections.Generic.List<int> points = skill == hero.skill1 ? hero.skillPoints1 : hero.skillPoints2;
            AbilityData row = GlobalContent.Abilities[skill * 9 + index];
            HasDependency = false;
            for (int i = 0; i < 9; i++)
            {
                if (points[i] > 0 && GlobalContent.Abilities[skill * 9 + i].PreReq == index)
                {
                    HasDependency = true;
                }
            }
            DisplayText = row.Name + "\nLevel " + row.MinLevel + "  MP " + row.MPCost + (row.Passive ? "  (passive)" : "");
        }

        /// <summary>Shows a skill set; current marks the hero's own set rather than one to choose.</summary>
        public void DisplaySkill(int skill, bool current)
        {
            HasDependency = false;
            DisplayText = skill == -1 ? "Choose a skillset" : GlobalContent.Skills[skill].SkillName + (current ? "" : "\nPress accept to learn");
        }
    }
}
