namespace MarchToTheMoon.Entities
{
    /// <summary>A row of the skill list: shows a skill set, or an ability of a set with the points the hero spent on it.</summary>
    public class CharacterSelecter : Entity
    {
        public enum VariableState { Inactive, Active }

        public VariableState CurrentState { get; set; }
        public string CharacterNameDisplayText { get; set; }
        public bool BackgroundVisible { get; set; }

        public CharacterSelecter(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>Shows ability index of skill set skill ("Name  points/limit"), or nothing when no set is chosen.</summary>
        public void DisplayAbility(int index, int heroID, int skill)
        {
            if (skill == -1)
            {
                CharacterNameDisplayText = "";
                return;
            }
            HeroSave hero = GlobalData.saveData.HeroData[heroID];
            int points = skill == hero.skill1 ? hero.skillPoints1[index] : hero.skillPoints2[index];
            CharacterNameDisplayText = GlobalContent.Abilities[skill * 9 + index].Name + "  " + points + "/" + Screens.SkillPopUp.AbilityPointsLimit;
        }

        public void DisplaySkill(int skill)
        {
            CharacterNameDisplayText = GlobalContent.Skills[skill].SkillName;
        }
    }
}
