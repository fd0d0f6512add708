/*
 * Takes a snapshot of GlobalData's player, base and wave state when an instance is created,
 * because every field initializer reads the matching GlobalData property at that moment. A
 * GameData made earlier therefore does not follow later changes to scalar values. Every field
 * except PlayerFireTimer has a matching parameter in GlobalData.LoadGame, which can take the
 * values back.
 */
namespace Base_Defender.Data
{
    public class GameData
    {
        /// <summary>
        /// GlobalData.LoadGame applies a load only when the version passed equals its own, so this
        /// value decides whether a stored snapshot is accepted.
        /// </summary>
        public int GameVersion = GlobalData.GameVersion;
        //Game
        public bool OnWaveScreen = GlobalData.OnWaveScreen;
        public int Wave = GlobalData.GameWave;
        public int PlayerHighWave = GlobalData.PlayerHighWave;
        public int PlayerLevel = GlobalData.PlayerLevel;
        public int PlayerExpPoints = GlobalData.PlayerExpPoints;
        public int PlayerSkillPoints = GlobalData.PlayerSkillPoints;
        public int PlayerShields = GlobalData.PlayerShield;
        public int PlayerShieldModifier = GlobalData.PlayerShieldModifier;
        public int PlayerArmor = GlobalData.PlayerArmor;
        public int PlayerArmorModifier = GlobalData.PlayerArmorModifier;
        public int PlayerShootDamage = GlobalData.PlayerShootDamage;
        public int PlayerCredits = GlobalData.PlayerCredits;
        public int PlayerSmartBombs = GlobalData.PlayerSmartBombs;
        public float PlayerFireTimer = GlobalData.PlayerFireTimer;
        public int PlayerAggility = GlobalData.PlayerAgility;
        public int PlayerAggilityAccel = GlobalData.PlayerAgigityAccel;
        public int PlayerSpeed = GlobalData.PlayerSpeed;
        public int PlayerAccel = GlobalData.PlayerAccel;
        public bool PlayerHasDrone = GlobalData.PlayerHasDrone;
        public float PlayerDroneFireRate = GlobalData.PlayerDroneFireRate;
        public int PlayerDroneShield = GlobalData.PlayerDroneShield;
        public int PlayerDroneFireToHit = GlobalData.PlayerDroneFireToHit;
        public int PlayerMissileCount = GlobalData.PlayerMissileCount;
        public bool PlayerHasMissile = GlobalData.PlayerHasMissile;
        /// <summary>
        /// The array fields hold the same array objects GlobalData uses, not copies, so later
        /// BaseHit, repair and NewGame calls that change elements in place also show up in this
        /// snapshot.
        /// </summary>
        public int[] BaseHitPoints = GlobalData.BaseHitPoints;
        public int[] BaseShield = GlobalData.BaseShield;
        public int[] BaseDmgMod = GlobalData.BaseDmgMod;
        public int[] BaseMissileRate = GlobalData.BaseMissileRate;
        public int[] BaseShieldModifier = GlobalData.BaseShieldModifier;
        public int[] BaseFireRate = GlobalData.BaseFireRate;
        public int[] BaseFireToHit = GlobalData.BaseFireToHit;
        public bool[] BaseHasGun = GlobalData.BaseHasGun;
        public bool[] BaseHasMissile = GlobalData.BaseHasMissiles;
        public bool[] BaseHasShield = GlobalData.BaseHasShield;
        public int Attackers = GlobalData.NumberOfAttackersInWave;
        public int Bombers = GlobalData.NumberOfBombersInWave;
        public int Carriers = GlobalData.NumberOfCarriersInWave;
        public int Falkens = GlobalData.NumberOfFalkensInWave;

    }
}
