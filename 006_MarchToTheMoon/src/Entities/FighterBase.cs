using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using MarchToTheMoon.Screens;
using SN = MarchToTheMoon.StatusManager.StatusName;

namespace MarchToTheMoon.Entities
{
    /// <summary>
    /// What the marcher, the enemies and the minions share: HP and MP, a collision box, abilities
    /// whose cooldowns run while the fighter is active, statuses, and damage taken through them.
    /// </summary>
    public class FighterBase : Entity
    {
        public enum FighterType { Hero, Minion, Enemy }

        public static new string ContentManagerName { get; set; }

        public FighterType myType;
        public FighterType MyType { get { return myType; } }
        public AxisAlignedRectangle Collision;
        public List<Ability> myAbilities = new List<Ability>();
        /// <summary>Blasts (by damager id) that already hit or missed this fighter, with the time.</summary>
        public Dictionary<int, double> dodgedBlasts = new Dictionary<int, double>();
        public int HP;
        public int HPMax;
        public int MP;
        public int MPMax;
        public bool IsAnimal;
        public bool isDead;
        public float Evasion;
        public int DamagerID;
        public double lastTimeGroundMade;
        public Ability myContinuousBlast;
        public int continuousBlastCount;
        public float FireBoost;
        public float HolyBoost;
        public float EarthBoost;
        public float PhysicalBoost;
        protected StatusManager statuses = new StatusManager();
        double mLastContinuousShot;
        float mPoisonOwed;

        public FighterBase(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            Collision = new AxisAlignedRectangle();
            Collision.AttachTo(this, false);
            DamagerID = Gameplay.GetDamagerID();
            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagersBottomUp(Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            ShapeManager.AddAxisAlignedRectangle(Collision);
        }

        public override void Destroy()
        {
            ShapeManager.Remove(Collision);
            base.Destroy();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        /// <summary>Runs the statuses and the cooldowns (milliseconds) for the time that passed.</summary>
        public override void Activity()
        {
            statuses.Update();
            float elapsedMs = TimeManager.SecondDifference * 1000 * (1 + SpeedMultiplier());
            foreach (Ability a in myAbilities)
            {
                if (a.cooldownCurr < a.cooldownMax)
                {
                    a.cooldownCurr = System.Math.Min(a.cooldownMax, a.cooldownCurr + elapsedMs);
                }
            }
            // Poison and disease take their power in HP each second.
            mPoisonOwed += (statuses[SN.Poisoned].Power + statuses[SN.Diseased].Power) * TimeManager.SecondDifference;
            if (mPoisonOwed >= 1)
            {
                TakeDamage((int)mPoisonOwed, true, -1);
                mPoisonOwed -= (int)mPoisonOwed;
            }
        }

        /// <summary>Takes damage after shield, bone armor and rockskin; sores add to it. Returns the HP lost.</summary>
        public virtual int TakeDamage(int damageIn, bool statusDamage, int damagerID)
        {
            if (isDead)
            {
                return 0;
            }
            int damage = damageIn;
            if (!statusDamage)
            {
                if (statuses[SN.Shield].Active)
                {
                    return 0;
                }
                damage = statuses[SN.BoneArmor].TakeDamage(damage);
                damage = (int)(damage * (1 + statuses[SN.Sores].Power) * (1 - System.Math.Min(1, statuses[SN.Rockskin].Power)));
            }
            damage = System.Math.Max(0, System.Math.Min(damage, HP));
            HP -= damage;
            if (HP <= 0)
            {
                isDead = true;
            }
            return damage;
        }

        public virtual int GetAbilityScore(int abilityID)
        {
            return 0;
        }

        /// <summary>The ability as the abilities table gives it for that many points.</summary>
        public Ability GetAbility(int abilityID, int skill)
        {
            DataTypes.AbilityData row = GlobalContent.Abilities[abilityID];
            Ability a = new Ability();
            a.abilityID = abilityID;
            a.cooldownMax = row.RechargeTime;
            a.MPCost = row.MPCost;
            a.number1 = row.BaseNo1 + row.SkillNo1 * skill;
            a.number2 = row.BaseNo2 + row.SkillNo2 * skill;
            a.number3 = row.BaseNo3 + row.SkillNo3 * skill;
            a.element = row.Element;
            return a;
        }

        public float GetAbilityNumber1(int abilityID, int skill)
        {
            return GetAbility(abilityID, skill).number1;
        }

        /// <summary>A random one of the other alchemy potions that act (ids 36-43 less the passive 37 and 41) at the given score.</summary>
        public Ability GetPotionOfChanceAbility(int score)
        {
            return GetAbility(new[] { 36, 38, 39, 40, 42, 43 }[GlobalData.rand.Next(6)], score);
        }

        /// <summary>Extra attack for every ability: the statuses, and the fire, holy and earth boosts (the physical
        /// boost counts apart, for physical abilities only).</summary>
        public float GetAttackBoost()
        {
            return statuses[SN.WarCry].Power + statuses[SN.Enraged].Power + statuses[SN.Conviction].Power - statuses[SN.Weakness].Power
                + FireBoost + HolyBoost + EarthBoost;
        }

        public float GetPhysicalBoost()
        {
            return PhysicalBoost;
        }

        public float PhysicalMultiplier()
        {
            return 1 + PhysicalBoost;
        }

        /// <summary>Speed up (celerity, caffeine) less slow down (crippling, numbness), as a fraction.</summary>
        public float SpeedMultiplier()
        {
            return statuses[SN.Celerity].Power + statuses[SN.Caffine].Power - statuses[SN.Crippling].Power - statuses[SN.Numbness].Power;
        }

        public float SuperDashDamage()
        {
            return statuses[SN.SuperDash].Power;
        }

        public void SetStatus(StatusManager.StatusName name, double duration, float power)
        {
            statuses[name].Activate(duration, power, true);
        }

        public void Heal(int amount)
        {
            HP = System.Math.Min(HPMax, HP + amount);
        }

        /// <summary>Status markers are drawn over the fighter's collision box; the stand-in draws none.</summary>
        public void SetStatusLocation()
        {
        }

        public bool IsStopped() { return statuses[SN.Trapped].Active || statuses[SN.Stopped].Active; }

        public void Stop()
        {
            XVelocity = 0;
            YVelocity = 0;
            XAcceleration = 0;
            YAcceleration = 0;
        }

        public bool IsBlind() { return statuses[SN.Blind].Active; }
        public bool IsDashing() { return statuses[SN.Dash].Active; }
        public bool IsSuperDashing() { return statuses[SN.SuperDash].Active; }
        public void StopSuperDashing() { statuses[SN.SuperDash].ForceHalt(); }
        public bool IsFireWalking() { return statuses[SN.FireWalking].Active; }
        public float FireWalkingPower() { return statuses[SN.FireWalking].Power; }
        public double FireWalkingTime() { return statuses[SN.FireWalking].Time; }
        public bool IsPoisonWalking() { return statuses[SN.PoisonWalking].Active; }
        public float PoisonWalkingPower() { return statuses[SN.PoisonWalking].Power; }
        public double PoisonWalkingTime() { return statuses[SN.PoisonWalking].Time; }
        public bool IsMirrorShielding() { return statuses[SN.MirrorShield].Active; }
        public float MirrorShieldChance() { return statuses[SN.MirrorShield].Power; }

        /// <summary>A continuous blast fires its shots a tenth of a second apart until its count runs out.</summary>
        public bool TimeForContinuousShot()
        {
            double now = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            if (myContinuousBlast == null || continuousBlastCount <= 0 || now - mLastContinuousShot < .1)
            {
                return false;
            }
            continuousBlastCount--;
            mLastContinuousShot = now;
            return true;
        }

        public void AddDodged(int damagerID)
        {
            dodgedBlasts[damagerID] = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        /// <summary>Forgets the blasts older than a second, so a lasting blast can hit again.</summary>
        public void ClearCollisionStatuses()
        {
            double now = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            List<int> old = new List<int>();
            foreach (KeyValuePair<int, double> pair in dodgedBlasts)
            {
                if (now - pair.Value > 1) old.Add(pair.Key);
            }
            foreach (int key in old)
            {
                dodgedBlasts.Remove(key);
            }
        }
    }
}
