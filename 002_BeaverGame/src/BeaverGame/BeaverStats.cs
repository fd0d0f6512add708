/*
 * Turns each beaver class into its movement, repair and attack-range figures. The per-class base
 * values are private constants, each scaled by a shared multiplier when it is returned. Attack
 * range first picks a tier from a wall's status, then the class value within that tier. Every
 * per-class lookup throws ArgumentOutOfRangeException for a value outside the three known classes.
 * The public constants hold shared tuning values, such as the overseer aura radius that
 * BeaverManager uses.
 */
using System;

namespace BeaverGame
{
  static class BeaverStats
  {
    // Movespeed is in game-pixels/second.
    private const float OVERSEER_MOVESPEED = 8.0f;
    private const float REPAIR_MOVESPEED = 7.0f;
    private const float SOLDIER_MOVESPEED = 10.0f;
    /// <summary>
    /// MoveSpeed multiplies by this, giving overseer 7200, repair 6300 and soldier 9000.
    /// </summary>
    private const float MOVESPEED_MULTIPLIER = 900;

    // Repair Speed is in effectiveness/second.
    private const float OVERSEER_REPAIRSPEED = 1.0f;
    private const float REPAIR_REPAIRSPEED = 3.0f;
    private const float SOLDIER_REPAIRSPEED = 1.0f;
    /// <summary>
    /// RepairSpeed multiplies by this, giving 100 for overseer and soldier and 300 for repair.
    /// </summary>
    private const float REPAIRSPEED_MULTIPLIER = 100;

    // Attack range is measured in tiles.
    private const float OVERSEER_NORMAL_ATTACKRANGE = 5f;
    private const float REPAIR_NORMAL_ATTACKRANGE = 2.5f;
    private const float SOLDIER_NORMAL_ATTACKRANGE = 10f;
    private const float OVERSEER_CRACKED_ATTACKRANGE = 10f;
    /// <summary>
    /// For repair the cracked range, 2, is below its normal 2.5, while overseer and soldier double
    /// from normal to cracked.
    /// </summary>
    private const float REPAIR_CRACKED_ATTACKRANGE = 2f;
    private const float SOLDIER_CRACKED_ATTACKRANGE = 20f;
    private const float OVERSEER_LESSERSPRAY_ATTACKRANGE = 20f;
    private const float REPAIR_LESSERSPRAY_ATTACKRANGE = 5f;
    /// <summary>
    /// Scaled by 80 this becomes 400000, far beyond the default FlyBound, which is 1200 wide.
    /// </summary>
    private const float SOLDIER_LESSERSPRAY_ATTACKRANGE = 5000f;
    /// <summary>
    /// AttackRange multiplies the tier value by this, e.g. soldier normal 10 * 80 = 800 and repair
    /// normal 2.5 * 80 = 200.
    /// </summary>
    private const float ATTACKRANGE_MULTIPLIER = 80;

    public const BeaverClass DEFAULT_CLASS = BeaverClass.SOLDIER;
    public const float OVERSEER_MOVE_MULTIPLIER = 1.2f;
    public const float OVERSEER_REPAIR_MULTIPLIER = 1.5f;
    /// <summary>
    /// Radius within which BeaverManager grants the overseer aura and sizes its debug circle.
    /// </summary>
    public const float OVERSEER_RANGE = 200f;
    public const float OVERSEER_BLEED_TIME = 1f;

    public const float REPAIR_RETARGET_1 = 100;
    public const float REPAIR_RETARGET_2 = 5000;
    public const float ATTACK_RANGE = 80;

    public const float GRAVITY = -300;
    public const int MAX_ATTACKERS = 4;
    public const float BEAVER_MOVE_TOL_SQ = 10;

    /// <summary>
    /// Returns the class's base speed times 900. Only the three listed classes have a value.
    /// </summary>
    public static float MoveSpeed(BeaverClass SkillClass)
    {
      switch (SkillClass)
      {
        case BeaverClass.OVERSEER:
          return OVERSEER_MOVESPEED*MOVESPEED_MULTIPLIER;
        case BeaverClass.REPAIR:
          return REPAIR_MOVESPEED * MOVESPEED_MULTIPLIER;
        case BeaverClass.SOLDIER:
          return SOLDIER_MOVESPEED * MOVESPEED_MULTIPLIER;
        default:
          throw new ArgumentOutOfRangeException("Invalid BeaverClass value.");
      }
    }

    public static float RepairSpeed(BeaverClass SkillClass)
    {
      switch (SkillClass)
      {
        case BeaverClass.OVERSEER:
          return OVERSEER_REPAIRSPEED * REPAIRSPEED_MULTIPLIER;
        case BeaverClass.REPAIR:
          return REPAIR_REPAIRSPEED * REPAIRSPEED_MULTIPLIER;
        case BeaverClass.SOLDIER:
          return SOLDIER_REPAIRSPEED * REPAIRSPEED_MULTIPLIER;
        default:
          throw new ArgumentOutOfRangeException("Invalid BeaverClass value.");
      }
    }

    public static float AttackRange(BeaverClass SkillClass, BeaverGame.Entities.WallSection.WallStatus Damage)
    {
      // Transition statuses take the lower tier: Lesser_Greater_Spray_Transition uses the
      // lesser-spray values and Cracked_Spray_Transition the cracked ones. An unlisted status
      // falls back to the normal range, so only an unknown class throws.
      switch (Damage)
      {
        case BeaverGame.Entities.WallSection.WallStatus.Greater_Spray:
          return GreaterSprayAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        case BeaverGame.Entities.WallSection.WallStatus.Lesser_Greater_Spray_Transition:
          return LesserSprayAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        case BeaverGame.Entities.WallSection.WallStatus.Lesser_Spray:
          return LesserSprayAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        case BeaverGame.Entities.WallSection.WallStatus.Cracked_Spray_Transition:
          return CrackedAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        case BeaverGame.Entities.WallSection.WallStatus.Cracked:
          return CrackedAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        case BeaverGame.Entities.WallSection.WallStatus.Undamaged:
          return NormalAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
        default:
          return NormalAttackRange(SkillClass) * ATTACKRANGE_MULTIPLIER;
      }
    }

    public static float NormalAttackRange(BeaverClass SkillClass)
    {
      switch (SkillClass)
      {
        case BeaverClass.OVERSEER:
          return OVERSEER_NORMAL_ATTACKRANGE;
        case BeaverClass.REPAIR:
          return REPAIR_NORMAL_ATTACKRANGE;
        case BeaverClass.SOLDIER:
          return SOLDIER_NORMAL_ATTACKRANGE;
        default:
          throw new ArgumentOutOfRangeException("Invalid BeaverClass value.");
      }
    }

    public static float CrackedAttackRange(BeaverClass SkillClass)
    {
      switch (SkillClass)
      {
        case BeaverClass.OVERSEER:
          return OVERSEER_CRACKED_ATTACKRANGE;
        case BeaverClass.REPAIR:
          return REPAIR_CRACKED_ATTACKRANGE;
        case BeaverClass.SOLDIER:
          return SOLDIER_CRACKED_ATTACKRANGE;
        default:
          throw new ArgumentOutOfRangeException("Invalid BeaverClass value.");
      }
    }

    public static float LesserSprayAttackRange(BeaverClass SkillClass)
    {
      switch (SkillClass)
      {
        case BeaverClass.OVERSEER:
          return OVERSEER_LESSERSPRAY_ATTACKRANGE;
        case BeaverClass.REPAIR:
          return REPAIR_LESSERSPRAY_ATTACKRANGE;
        case BeaverClass.SOLDIER:
          return SOLDIER_LESSERSPRAY_ATTACKRANGE;
        default:
          throw new ArgumentOutOfRangeException("Invalid BeaverClass value.");
      }
    }

    public static float GreaterSprayAttackRange(BeaverClass SkillClass)
    {
      // Greater spray has no constants of its own and returns the lesser-spray values, e.g. 20 for
      // an overseer.
      return BeaverStats.LesserSprayAttackRange(SkillClass);
    }
  }
}
