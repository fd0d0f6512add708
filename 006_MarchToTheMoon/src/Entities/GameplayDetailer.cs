/*
 * Holds the bottom HUD's values as plain strings and arrays for something else to draw; nothing
 * here draws. Each setter overwrites one value, and the three four-slot arrays share the same
 * order: index 0 to 3 is A, B, X, Y. The HP, MP and XP setters format their pair as "current/max".
 */
namespace MarchToTheMoon.Entities
{
    /// <summary>The HUD at the bottom of a level: hero name and level, HP/MP/XP, the four ability slots with their keys and cooldowns.</summary>
    public class GameplayDetailer : Entity
    {
        public string HeroName { get; private set; }
        public int Level { get; private set; }
        public string HPText { get; private set; }
        public string MPText { get; private set; }
        public string XPText { get; private set; }
        public string[] ButtonText { get; private set; } = { "", "", "", "" };
        /// <summary>
        /// -1 marks an empty slot. SetCooldown treats such a slot as ready.
        /// </summary>
        public int[] Abilities { get; private set; } = { -1, -1, -1, -1 };
        /// <summary>How far each slot's cooldown has run, 0 (just used) to 1 (ready).</summary>
        public float[] Cooldowns { get; private set; } = new float[4];

        public GameplayDetailer(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public void SetName(string name) { HeroName = name; }
        public void SetLevel(int level) { Level = level; }
        public void SetHP(int hp, int max) { HPText = hp + "/" + max; }
        public void SetMP(int mp, int max) { MPText = mp + "/" + max; }
        public void SetXP(int xp, int max) { XPText = xp + "/" + max; }

        public void SetButtonText(string a, string b, string x, string y)
        {
            // A new array replaces the old one, so a caller still holding the previous ButtonText
            // array keeps the old labels.
            ButtonText = new[] { a, b, x, y };
        }

        public void ClearButtonText()
        {
            ButtonText = new[] { "", "", "", "" };
        }

        public void SetAbilities(int a, int b, int x, int y)
        {
            Abilities = new[] { a, b, x, y };
        }

        public void SetCooldownA(int abilityID, float current, int max) { SetCooldown(0, abilityID, current, max); }
        public void SetCooldownB(int abilityID, float current, int max) { SetCooldown(1, abilityID, current, max); }
        public void SetCooldownX(int abilityID, float current, int max) { SetCooldown(2, abilityID, current, max); }
        public void SetCooldownY(int abilityID, float current, int max) { SetCooldown(3, abilityID, current, max); }

        void SetCooldown(int slot, int abilityID, float current, int max)
        {
            // An empty slot, or a max of zero or less, reads as 1. That also keeps the division
            // from dividing by zero. For example, current 1500 and max 3000 gives 0.5.
            Cooldowns[slot] = abilityID == -1 || max <= 0 ? 1 : current / max;
        }
    }
}
