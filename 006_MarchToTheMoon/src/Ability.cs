namespace MarchToTheMoon
{
    /// <summary>
    /// An ability as a fighter holds it: its numbers for the points spent (from the abilities table),
    /// its MP cost and its cooldown in milliseconds. cooldownCurr counts up to cooldownMax while the
    /// fighter is active; the ability is ready when it gets there.
    /// </summary>
    public class Ability
    {
        public int abilityID;
        public int cooldownMax;
        public float cooldownCurr;
        public int MPCost;
        public float number1;
        public float number2;
        public float number3;
        public int element;
        public double timeOfLastUse;
        /// <summary>Extra attack, as a fraction (0.5 = +50%), from the user's boosts.</summary>
        public float AttackMultiplier;
        float mPhysicalBoost;

        /// <summary>The user's physical boost for this use; it raises the damage of physical (element 0) abilities.</summary>
        public void TempPhysicalBoost(float boost)
        {
            mPhysicalBoost = boost;
        }

        public float AttackDamage1()
        {
            return number1 * Multiplier();
        }

        public float AttackDamage2()
        {
            return number2 * Multiplier();
        }

        float Multiplier()
        {
            return 1 + AttackMultiplier + (element == 0 ? mPhysicalBoost : 0);
        }

        public bool EnoughMP(int mp)
        {
            return mp >= MPCost;
        }

        /// <summary>True when the cooldown is over and mp pays for it; the use then starts a new cooldown.</summary>
        public bool CanUse(int mp)
        {
            if (cooldownCurr < cooldownMax || !EnoughMP(mp))
            {
                return false;
            }
            cooldownCurr = 0;
            timeOfLastUse = FlatRedBall.TimeManager.CurrentTime * 1000;
            return true;
        }
    }
}
