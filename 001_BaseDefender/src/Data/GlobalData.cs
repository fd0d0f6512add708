/*
 * Holds all game state in static fields shared by every caller: view and world sizes, the player's
 * ship stats, credits and counters, four bases' stats in parallel arrays indexed 0 to 3, and the
 * enemy counts for the next wave. Combat code reports events through BaseHit, PlayerHit,
 * PlayerShot and PlayerHitTarget. NewWave then turns those counters and the base hitpoints into
 * credits, shield regrowth, level ups and a larger enemy mix before clearing the shot counters.
 * NewGame resets the run, LoadGame overwrites the state with saved values, and the radar helpers
 * map world positions onto the scaled-down radar.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Base_Defender.Data
{
    static class GlobalData
    {
        static int iVersion = 1;
        static int iWidth = 1280;
        static int iHight = 720;
        /// <summary>
        /// Computed once when the class is initialised, from the starting width: 1280 * 2 = 2560.
        /// Setting ViewWidth later does not change it.
        /// </summary>
        static int iWorldWidth = iWidth * 2;
        static int iWorldHight = 300;
        static bool bOnGameWaveScreen = false;
        static int iWave = 0;
        static int iPlayerHighestWave = 0;
        //Player
        static int iPlayerShots;
        static int iPlayerHits;
        static int iPlayerExpPoints = 00;
        static int iPlayerSkillPoints = 0;
        static int iPlayerCredits = 0;
        static float fPlayerX = 0.0f;
        static float fPlayerY = 0.0f;
        static float fCameraX = 0.0f;
        static int iPlayerLevel = 0;
        static int iPlayerSmartBombs = 2;
        static int iPlayerShootDamage = 10;
        static int iPlayerShield = 100;
        static int iPlayerShieldModifier = 0;
        static int iPlayerArmor = 15;
        static int iPlayerArmorModifier = 0;
        static float fPlayerFireTimer = 0.3f;
        static int iPlayerAggility = 300;
        static int iPlayerAggilityAccel = 1000;
        static int iPlayerSpeed = 600;
        static int iPlayerAccel = 500;
        static bool bPlayerHasDrone;
        static float fPlayerDroneFireRate;
        static int iPlayerDroneShield;
        static int iPlayerDroneFireToHit;
        static int iPlayerMissileCount;
        static bool bPlayerHasMissile;

        //Bases
        static int[] iBaseHitpoints = { 100, 100, 100, 100 };
        static int[] iBaseShield = new int[4];
        static int[] iBaseShieldModifier = new int[4];
        static int[] iBaseDmgMod = new int[4];
        static int[] iBaseMissileRate = new int[4];
        static int[] iBaseFireRate = new int[4];
        static int[] iBaseFireToHit = new int[4];
        static bool[] bBaseHasGun = new bool[4];
        static bool[] bBaseHasMissile = new bool[4];
        static bool[] bBaseHasShield = new bool[4];

        //Mats
        static int iAttackers = 9;
        static int iCarriers = 0;
        static int iBombers = 0;
        static int iFalkens = 0;

        public static bool OnWaveScreen
        {
            get { return bOnGameWaveScreen; }
            set { bOnGameWaveScreen = value; }
        }

        public static float CameraX
        {
            get { return fCameraX; }
            set { fCameraX = value; }
        }

        public static float PlayerX
        {
            get { return fPlayerX; }
            set { fPlayerX = value; }
        }

        public static float PlayerY
        {
            get { return fPlayerY; }
            set { fPlayerY = value; }
        }

        public static int PlayerSpeed
        {
            get { return iPlayerSpeed; }
        }

        public static int PlayerAccel
        {
            get { return iPlayerAccel; }
        }

        public static int PlayerAgility
        {
            get { return iPlayerAggility; }
        }

        public static int PlayerAgigityAccel
        {
            get { return iPlayerAggilityAccel; }
        }

        public static float PlayerDroneFireRate
        {
            get { return fPlayerDroneFireRate; }
        }

        public static int PlayerDroneShield
        {
            get { return iPlayerDroneShield; }
        }

        public static int PlayerDroneFireToHit
        {
            get { return iPlayerDroneFireToHit; }
        }

        public static bool PlayerHasDrone
        {
            get { return bPlayerHasDrone; }
        }

        public static int PlayerLevel
        {
            get { return iPlayerLevel; }
        }

        public static int PlayerShield
        {
            get { return iPlayerShield; }
        }

        public static int PlayerShootDamage
        {
            get { return iPlayerShootDamage; }
        }

        public static float PlayerFireTimer
        {
            get { return fPlayerFireTimer; }
        }

        public static int PlayerShieldModifier
        {
            get { return iPlayerShieldModifier; }
        }

        public static int PlayerArmor
        {
            get { return iPlayerArmor; }
        }

        public static int PlayerArmorModifier
        {
            get { return iPlayerArmorModifier; }
        }

        public static int PlayerMissileCount
        {
            get { return iPlayerMissileCount; }
        }

        public static bool PlayerHasMissile
        {
            get { return bPlayerHasMissile; }
        }

        public static int ViewWidth
        {
            set { iWidth = value; }
            get { return iWidth; }
        }

        public static int ViewHight
        {
            get { return iHight; }
            set { iHight = value; }
        }

        public static int WorldWidth
        {
            get { return iWorldWidth; }
        }

        public static int WorldHight
        {
            get { return iWorldHight; }
        }

        public static int PlayerSmartBombs
        {
            get { return iPlayerSmartBombs; }
        }

        /// <summary>
        /// The setter silently ignores the new value while either the shield or the armor is 0, so
        /// no experience is gained in that state.
        /// </summary>
        public static int PlayerExpPoints
        {
            set { if (iPlayerShield > 0 && iPlayerArmor > 0) iPlayerExpPoints = value; }
            get { return iPlayerExpPoints; }
        }

        public static int PlayerSkillPoints
        {
            get { return iPlayerSkillPoints; }
        }

        public static int PlayerCredits
        {
            get { return iPlayerCredits; }
        }

        public static int PlayerHighWave { get { return iPlayerHighestWave; } }

        /// <summary>
        /// The array getters hand out the live arrays, so callers that change elements change the
        /// game state directly.
        /// </summary>
        public static int[] BaseHitPoints
        {
            get { return iBaseHitpoints; }
        }

        public static int[] BaseShield
        {
            get { return iBaseShield; }
        }

        public static int[] BaseShieldModifier
        {
            get { return iBaseShieldModifier; }
        }

        public static int[] BaseDmgMod
        {
            get { return iBaseDmgMod; }
        }

        public static int[] BaseMissileRate
        {
            get { return iBaseMissileRate; }
        }

        public static int[] BaseFireRate
        {
            get { return iBaseFireRate; }
        }

        public static int[] BaseFireToHit
        {
            get { return iBaseFireToHit; }
        }

        public static bool[] BaseHasMissiles
        {
            get { return bBaseHasMissile; }
        }

        public static bool[] BaseHasGun
        {
            get { return bBaseHasGun; }
        }

        public static bool[] BaseHasShield
        {
            get { return bBaseHasShield; }
        }

        public static int NumberOfAttackersInWave
        {
            get { return iAttackers; }
        }

        public static int NumberOfCarriersInWave
        {
            get { return iCarriers; }
        }

        public static int NumberOfBombersInWave
        {
            get { return iBombers; }
        }

        public static int NumberOfFalkensInWave
        {
            get { return iFalkens; }
        }

        public static int GameWave
        {
            get { return iWave; }
        }

        public static int GameVersion
        {
            get { return iVersion; }
        }





        /// <summary>
        /// Replaces the whole saved state in one call, but only when Version equals iVersion; on
        /// any other version nothing changes. Arrays are adopted as given, so the caller's arrays
        /// become the game's arrays, and they need four entries for the base methods and the loops
        /// in NewWave and NewGame. Fire timer, position, camera and the shot counters keep their
        /// current values.
        /// </summary>
        public static void LoadGame(int[] BaseHitpoints,
                                int[] BaseShield,
                                int[] BaseDmgMod,
                                int[] BaseMissileRate,
                                int[] BaseFireRate,
                                int[] BaseFireToHit,
                                int[] BaseShieldModifier,
                                bool[] BaseHasGun,
                                bool[] BaseHasMissiles,
                                bool[] BaseHasShields,
                                int PlayerExpPoints,
                                int PlayerSkillPoints,
                                int PlayerLevel,
                                int PlayerShields,
                                int PlayerShootDamage,
                                int PlayerCredits,
                                int PlayerAggility,
                                int PlayerAggilityAccel,
                                int PlayerShieldModifier,
                                int PlayerArmor,
                                int PlayerSpeed,
                                int PlayerAccel,
                                int PlayerArmorModifier,
                                int PlayerSmartBombs,
                                bool PlayerHasDrone,
                                float PlayerDroneFireRate,
                                int PlayerDroneShield,
                                int PlayerDroneFireToHit,
                                int PlayerMissileCount,
                                bool PlayerHasMissile,
                                int PlayerHighWave,
                                int GameWave,
                                bool OnGameWave,
                                int Attackers,
                                int Bombers,
                                int Carriers,
                                int Falkens,
                                int Version)
        {
            if (Version == iVersion)
            {
                iBaseHitpoints = BaseHitpoints;
                iBaseDmgMod = BaseDmgMod;
                iBaseMissileRate = BaseMissileRate;
                iBaseFireRate = BaseFireRate;
                iBaseFireToHit = BaseFireToHit;
                iBaseShield = BaseShield;
                iBaseShieldModifier = BaseShieldModifier;
                bBaseHasGun = BaseHasGun;
                bBaseHasMissile = BaseHasMissiles;
                bBaseHasShield = BaseHasShields;
                iPlayerHighestWave = PlayerHighWave;
                iPlayerAccel = PlayerAccel;
                iPlayerAggility = PlayerAggility;
                iPlayerAggilityAccel = PlayerAggilityAccel;
                iPlayerArmor = PlayerArmor;
                iPlayerArmorModifier = PlayerArmorModifier;
                iPlayerShieldModifier = PlayerShieldModifier;
                iPlayerSpeed = PlayerSpeed;
                bPlayerHasDrone = PlayerHasDrone;
                fPlayerDroneFireRate = PlayerDroneFireRate;
                iPlayerDroneShield = PlayerDroneShield;
                iPlayerDroneFireToHit = PlayerDroneFireToHit;
                iPlayerMissileCount = PlayerMissileCount;
                bPlayerHasMissile = PlayerHasMissile;
                iPlayerSmartBombs = PlayerSmartBombs;
                iPlayerExpPoints = PlayerExpPoints;
                iPlayerSkillPoints = PlayerSkillPoints;
                iPlayerLevel = PlayerLevel;
                iPlayerShield = PlayerShields;
                iPlayerShootDamage = PlayerShootDamage;
                iPlayerCredits = PlayerCredits;
                iWave = GameWave;
                bOnGameWaveScreen = OnGameWave;
                iAttackers = Attackers;
                iBombers = Bombers;
                iCarriers = Carriers;
                iFalkens = Falkens;
            }
        }



        /// <summary>
        /// The shield takes the whole hit while it is above 0 and is floored at 0, with no
        /// spill-over: shield 30 and damage 50 leaves shield 0 and hitpoints unchanged. The
        /// hitpoint line runs first and tests the shield before it is reduced, so the hit that
        /// empties the shield never reaches the hitpoints; swapping the two lines would change
        /// that. Hitpoints are only reduced while above 0 and can end below 0 (5 - 10 = -5), which
        /// BaseReplaced counts as destroyed.
        /// </summary>
        public static void BaseHit(int Base, int Damage)
        {
            if (iBaseShield[Base] == 0 && iBaseHitpoints[Base] > 0) iBaseHitpoints[Base] -= Damage;
            if (iBaseShield[Base] > 0) iBaseShield[Base] = Math.Max(0, iBaseShield[Base] - Damage);
        }

        /// <summary>
        /// Costs one credit per hitpoint and works only on a base still above 0 hitpoints; a
        /// destroyed base needs BaseReplaced. Nothing caps the result at 100.
        /// </summary>
        public static void BaseRepair(int Base, int Repairs)
        {
            if (iBaseHitpoints[Base] > 0 && Repairs <= iPlayerCredits)
            {
                iBaseHitpoints[Base] += Repairs;
                iPlayerCredits -= Repairs;
            }
        }

        /// <summary>
        /// Costs two credits per shield point: adding 25 needs at least 50 credits, otherwise
        /// nothing changes.
        /// </summary>
        public static void BaseAddShielding(int Base, int ShieldAmount)
        {
            if (!(ShieldAmount * 2 > iPlayerCredits))
            {
                iBaseShield[Base] += ShieldAmount;
                bBaseHasShield[Base] = true;
                iPlayerCredits -= ShieldAmount * 2;
                if (!bBaseHasShield[Base]) bBaseHasShield[Base] = true;
            }
        }

        /// <summary>
        /// Adds without checking or spending credits.
        /// </summary>
        public static void BaseAddShieldModifier(int Base, int ShieldModAmount)
        {
            iBaseShieldModifier[Base] += ShieldModAmount;
        }

        /// <summary>
        /// Applies only when hitpoints are 0 or less. It costs 500 credits and restores the base to
        /// 100.
        /// </summary>
        public static void BaseReplaced(int Base)
        {
            // Only the hitpoints are restored; the base's shield and weapon entries keep their
            // values.
            if (iBaseHitpoints[Base] <= 0 && iPlayerCredits >= 500)
            {
                iPlayerCredits -= 500;
                iBaseHitpoints[Base] = 100;
            }
        }

        public static void PlayerShot()
        {
            iPlayerShots++;
        }

        public static void PlayerHitTarget()
        {
            iPlayerHits++;
        }

        /// <summary>
        /// Deducts without a balance check, so the caller must make sure the player can afford the
        /// purchase.
        /// </summary>
        public static void PlayerPurchased(int CreditsSpent)
        {
            iPlayerCredits -= CreditsSpent;
        }

        /// <summary>
        /// Closes the current wave. Example: base hitpoints 100, 100, 80, 60 sum to 340, average
        /// 85; a shield of 45 rises by half the gap, (85 - 45) / 2 = 20, to 65. With 30 hits from
        /// 60 shots in wave 3, hit credits are 0.5 * 10 * 30 = 150, and credits gain 150 + 85 =
        /// 235. The wave number is used before it is incremented, so wave 0 earns no hit credits.
        /// </summary>
        public static void NewWave()
        {
            int Repairs = 0;
            int HitCredits = 0;
            for (int X = 0; X < 4; X++) Repairs += iBaseHitpoints[X];
            if (iPlayerShield < Repairs / 4) iPlayerShield += (Repairs / 4 - iPlayerShield) / 2;
            // The shots check avoids dividing by zero when no shot was fired this wave.
            if (iPlayerShots > 0) HitCredits = (int)(((float)iPlayerHits / (float)iPlayerShots) * 10 * (iWave * 10));
            // At most one level per wave, needing more than level * 100 experience, so from level
            // 0 any experience at all levels up; each level brings 3 skill points.
            if (iPlayerExpPoints > iPlayerLevel * 100)
            {
                iPlayerLevel++;
                iPlayerSkillPoints += 3;
            }
            // From level 2 on, both damage modifiers equal the level and replace any earlier
            // value.
            if (iPlayerLevel > 1)
            {
                iPlayerShieldModifier = iPlayerLevel;
                iPlayerArmorModifier = iPlayerLevel;
            }
            iPlayerCredits += HitCredits + (Repairs / 4);
            iPlayerShots = 0;
            iPlayerHits = 0;
            iWave++;
            iAttackers += 1;

            // Tested against the new wave number: reaching wave 1 adds only an attacker, wave 2
            // adds a bomber, wave 3 a carrier, and wave 4 a bomber and a Falken. After that,
            // bombers and Falkens come on even waves and carriers on odd ones.
            if (iWave > 1 && iWave % 2 == 0)
            {
                iBombers++;
            }
            if (iWave > 2 && iWave % 2 != 0)
            {
                iCarriers++;
            }
            if (iWave > 3 && iWave % 2 == 0)
            {
                iFalkens++;
            }
        }

        /// <summary>
        /// Records the wave reached as the high wave before resetting it, then restores the
        /// starting values. Base arrays are cleared element by element, so the same array objects
        /// stay in use and anyone holding them sees the reset. Missile count, missile flag and fire
        /// timer are left as they are, and shoot damage goes to 15.
        /// </summary>
        public static void NewGame()
        {
            if (iWave > iPlayerHighestWave) iPlayerHighestWave = iWave;
            iAttackers = 9;
            iCarriers = 0;
            iBombers = 0;
            iFalkens = 0;
            iWave = 0;
            iPlayerDroneFireToHit = 0;
            iPlayerDroneShield = 0;
            fPlayerDroneFireRate = 0;
            bPlayerHasDrone = false;
            iPlayerAggility = 300;
            iPlayerAggilityAccel = 1000;
            iPlayerSpeed = 600;
            iPlayerAccel = 500;
            iPlayerArmor = 15;
            iPlayerArmorModifier = 0;
            iPlayerShield = 100;
            iPlayerShieldModifier = 0;
            iPlayerShootDamage = 15;
            iPlayerLevel = 0;
            iPlayerSmartBombs = 2;
            iPlayerExpPoints = 0;
            iPlayerSkillPoints = 0;
            iPlayerCredits = 0;

            for (int X = 0; X < 4; X++)
            {
                iBaseHitpoints[X] = 100;
                iBaseDmgMod[X] = 0;
                iBaseFireRate[X] = 0;
                iBaseFireToHit[X] = 0;
                iBaseMissileRate[X] = 0;
                iBaseShield[X] = 0;
                iBaseShieldModifier[X] = 0;
                bBaseHasGun[X] = false;
                bBaseHasMissile[X] = false;
                bBaseHasShield[X] = false;
            }
        }
        /// <summary>
        /// Armor is only touched when the shield was already 0 before this hit, because the armor
        /// lines test the shield before it is reduced, so the hit that empties the shield spares
        /// the armor. Example: shield 0, armor 15, armor modifier 2 and damage 10 give armor 15 - 8
        /// = 7; damage 15 or more sets armor to 0. With shield 100, shield modifier 3 and damage
        /// 10, the shield drops to 93.
        /// </summary>
        public static void PlayerHit(int Damage)
        {

            if (iPlayerShield == 0 && iPlayerArmor > Damage) iPlayerArmor -= Damage - iPlayerArmorModifier;
            else if (iPlayerShield == 0) iPlayerArmor = 0;
            if (iPlayerShield > Damage - iPlayerShieldModifier)
                iPlayerShield -= Damage - iPlayerShieldModifier;
            else
                iPlayerShield = 0;
        }

        /// <summary>
        /// Two credits per shield point, with no upper limit on the shield.
        /// </summary>
        public static void PlayerShieldRecharge(int Charge)
        {
            if (!(iPlayerCredits < Charge * 2))
            {
                iPlayerShield += Charge;
                iPlayerCredits -= Charge * 2;
            }
        }

        /// <summary>
        /// Does nothing when no smart bombs are left.
        /// </summary>
        public static void UsedSmartBomb()
        {
            if (iPlayerSmartBombs > 0) iPlayerSmartBombs--;
        }

        public static void PlayerWonSmartBomb()
        {
            iPlayerSmartBombs++;
        }

        public static void PlayerGotDrone()
        {
            bPlayerHasDrone = true;
        }

        /// <summary>
        /// Returns Math.Atan2 of the differences, in radians from -π to π with 0 pointing along +X;
        /// a target directly to the origin's left gives π.
        /// </summary>
        public static float AngleInRadians(float OriginX, float OriginY, float TargetX, float TargetY)
        {
            float XDifference, YDifference, AngleToTarget;
            XDifference = TargetX - OriginX;
            YDifference = TargetY - OriginY;
            AngleToTarget = (float)Math.Atan2((double)YDifference, (double)XDifference);
            return AngleToTarget;
        }

        /// <summary>
        /// Places a ship on the radar at one tenth of its distance from the camera, offset from the
        /// camera position, and wraps it across the world edge. WorldWidth / 10 is 256, so a dot
        /// more than 256 to either side moves 512 the other way. Example: camera 0 and ship at 3000
        /// give 300, which is past 256, so the dot lands at -212.
        /// </summary>
        public static float RadarDotX(float ShipX)
        {
            float DotX = ShipX;
            DotX -= GlobalData.CameraX;
            DotX = (DotX / 10f) + GlobalData.CameraX;
            if (DotX > GlobalData.CameraX + (WorldWidth / 10))
                DotX -= (WorldWidth / 10) * 2;
            else if (DotX < GlobalData.CameraX - (WorldWidth / 10))
                DotX += (WorldWidth / 10) * 2;

            return DotX;
        }

        /// <summary>
        /// Scales Y to one tenth, subtracts half the view height (integer division) and adds 30.
        /// Example: view height 720 and ship Y 300 give 30 - 360 + 30 = -300.
        /// </summary>
        public static float RadarDotY(float ShipY)
        {
            float DotY = (ShipY / 10f) - iHight / 2 + 30;
            return DotY;
        }


    }
}
