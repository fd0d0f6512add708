using FlatRedBall;
using FlatRedBall.Graphics;
using SN = MarchToTheMoon.StatusManager.StatusName;

namespace MarchToTheMoon.Entities
{
    /// <summary>
    /// The hero: moves with the direction input, regains MP, takes its stats from the hero's level
    /// and its four abilities (A/B/X/Y) from the hero's save, earns experience and levels up.
    /// </summary>
    public class Marcher : FighterBase
    {
        const float Speed = 200;
        public HeroSave saveInfo;
        public bool TookDamage;
        public bool JustLeveled { get; set; }
        Sprite Art;
        float mMPOwed;

        public Marcher(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            Art = new Sprite();
            Art.AttachTo(this, false);
            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            SpriteManager.AddSprite(Art);
            SpriteManager.AddToLayer(Art, layerToAddTo);
            myType = FighterType.Hero;
            Collision.ScaleX = 12;
            Collision.ScaleY = 20;
        }

        public override void Destroy()
        {
            base.Destroy();
            SpriteManager.RemoveSprite(Art);
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
        }

        public override void Activity()
        {
            base.Activity();
            ClearCollisionStatuses();
            if (isDead || IsStopped())
            {
                Stop();
                return;
            }
            float speed = Speed * (1 + SpeedMultiplier());
            if (IsDashing())
            {
                speed *= 2;
            }
            float sign = statuses[SN.Confused].Active ? -1 : 1;
            XVelocity = Controls.Input_Direction_X() * speed * sign;
            YVelocity = Controls.Input_Direction_Y() * speed * sign;
            if ((X < -380 && XVelocity < 0) || (X > 380 && XVelocity > 0)) XVelocity = 0;
            if ((Y < -220 && YVelocity < 0) || (Y > 280 && YVelocity > 0)) YVelocity = 0;
            // MP comes back at a twentieth of the maximum each second.
            mMPOwed += MPMax / 20f * TimeManager.SecondDifference;
            if (mMPOwed >= 1)
            {
                MP = System.Math.Min(MPMax, MP + (int)mMPOwed);
                mMPOwed -= (int)mMPOwed;
            }
        }

        /// <summary>Dresses the marcher in the saved outfit colour (the outfit art itself is not shipped).</summary>
        public void SetOutfitOnSave()
        {
            Art.Red = (saveInfo.color & 1) != 0 ? 1 : 0;
            Art.Green = (saveInfo.color & 2) != 0 ? 1 : 0;
            Art.Blue = (saveInfo.color & 4) != 0 ? 1 : 0;
        }

        /// <summary>HP and MP grow with the level; refill sets both to their maximum. Each learned passive
        /// ability raises the boost of its row's element (0 physical, 1 fire, 2 holy, 3 earth) by its
        /// number1, and evasion by its number2, at the points spent.</summary>
        public void CalculateStats(bool refill)
        {
            HPMax = 100 + 10 * (saveInfo.level - 1);
            MPMax = 50 + 5 * (saveInfo.level - 1);
            PhysicalBoost = FireBoost = HolyBoost = EarthBoost = Evasion = 0;
            for (int id = 0; id < GlobalContent.Abilities.Count; id++)
            {
                int points = GetAbilityScore(id);
                if (points > 0 && GlobalContent.Abilities[id].Passive)
                {
                    Ability passive = GetAbility(id, points);
                    if (passive.element == 0) PhysicalBoost += passive.number1;
                    else if (passive.element == 1) FireBoost += passive.number1;
                    else if (passive.element == 2) HolyBoost += passive.number1;
                    else EarthBoost += passive.number1;
                    Evasion += passive.number2;
                }
            }
            if (refill)
            {
                HP = HPMax;
                MP = MPMax;
            }
        }

        public void Activate()
        {
            isDead = false;
            Art.Visible = true;
            Art.Alpha = 1;
            Art.AlphaRate = 0;
        }

        /// <summary>Back to full health with no statuses, for a new level.</summary>
        public void RefreshStats()
        {
            statuses.HaltAll();
            dodgedBlasts.Clear();
            CalculateStats(true);
            Activate();
        }

        /// <summary>Rebuilds the A/B/X/Y abilities from the save; an unchanged one keeps its cooldown unless forced.
        /// The boosts are taken again too, so passives learned or refunded in the skill popup count at once.</summary>
        public void UpdateAbilities(bool forceUpdate)
        {
            CalculateStats(false);
            int[] ids = { saveInfo.abilityA, saveInfo.abilityB, saveInfo.abilityX, saveInfo.abilityY };
            for (int i = 0; i < ids.Length; i++)
            {
                if (!forceUpdate && i < myAbilities.Count && myAbilities[i].abilityID == ids[i])
                {
                    continue;
                }
                Ability a = ids[i] == -1 ? new Ability { abilityID = -1 } : GetAbility(ids[i], GetAbilityScore(ids[i]));
                a.cooldownCurr = a.cooldownMax;
                if (i < myAbilities.Count) myAbilities[i] = a;
                else myAbilities.Add(a);
            }
        }

        /// <summary>The points spent on that ability in whichever of the hero's skill sets holds it.</summary>
        public override int GetAbilityScore(int abilityID)
        {
            if (abilityID >= 0 && abilityID / 9 == saveInfo.skill1 && saveInfo.skillPoints1.Count == 9)
            {
                return saveInfo.skillPoints1[abilityID % 9];
            }
            if (abilityID >= 0 && abilityID / 9 == saveInfo.skill2 && saveInfo.skillPoints2.Count == 9)
            {
                return saveInfo.skillPoints2[abilityID % 9];
            }
            return 0;
        }

        /// <summary>A hit from a damager recorded within the last second takes nothing, as on the enemy side,
        /// so a touching enemy or a lasting blast hurts once a second.</summary>
        public override int TakeDamage(int damageIn, bool statusDamage, int damagerID)
        {
            if (!statusDamage && dodgedBlasts.ContainsKey(damagerID)) return 0;
            int damage = base.TakeDamage(damageIn, statusDamage, damagerID);
            if (!statusDamage) AddDodged(damagerID);
            if (damage > 0)
            {
                TookDamage = true;
            }
            return damage;
        }

        public void UseMagic(int mpCost)
        {
            MP -= mpCost;
        }

        public bool LowHP()
        {
            return HP < HPMax / 4;
        }

        public int DashDamage()
        {
            return (int)statuses[SN.Dash].Power;
        }

        public void ClearContinuousShot()
        {
            myContinuousBlast = null;
            continuousBlastCount = 0;
        }

        /// <summary>Total experience needed to reach a level: 50, 150, 300, ... for levels 2, 3, 4, ...</summary>
        public static int XPForLevel(int level)
        {
            return 25 * (level - 1) * level;
        }

        public int GetHUDXP()
        {
            return saveInfo.experience - XPForLevel(saveInfo.level);
        }

        public int GetHUDXPMax()
        {
            return XPForLevel(saveInfo.level + 1) - XPForLevel(saveInfo.level);
        }

        /// <summary>Adds experience; each level reached gives two ability points and raises the stats.</summary>
        public void EarnXP(int xp)
        {
            saveInfo.experience += xp;
            while (saveInfo.experience >= XPForLevel(saveInfo.level + 1))
            {
                saveInfo.level++;
                saveInfo.abilityPoints += 2;
                JustLeveled = true;
                CalculateStats(false);
            }
        }

        public bool Fading()
        {
            return Art.AlphaRate != 0;
        }

        public void FadeOut()
        {
            Art.AlphaRate = -.5f;
        }
    }
}
