/*
 * Builds a snapshot of the game's global state as one flat object. Each public field is set, in
 * declaration order, from the matching member of a Global data holder when an instance is
 * constructed. This copies game, player, base and enemy settings into plain fields. The class has
 * no methods and nothing here writes the fields back to Global.
 */
using FlatRedBall.IO;
using FlatRedBall.Utilities;

namespace Base_Defender.Data
{
    /// <summary>
    /// Fields are read when the object is created, not later. A scalar field keeps the value Global
    /// held at construction, and later changes to Global do not update an existing instance.
    /// </summary>
    public class GameLoadData
    {
        // GameData
        public bool OnWaveScreen = Global.GameData.OnWaveScreen;
        public int Difficulty = Global.GameData.Difficulty;
        public int Wave = Global.GameData.Wave;

        // PlayerData
        public int PlayerHighWave = Global.PlayerData.HighWave;
        public int PlayerLevel = Global.PlayerData.Level;
        public int PlayerExpPoints = Global.PlayerData.ExpPoints;
        public int PlayerSkillPoints = Global.PlayerData.SkillPoints;
        public int PlayerShields = Global.PlayerData.Shields;
        public int PlayerShieldModifier = Global.PlayerData.ShieldModifier;
        public int PlayerArmor = Global.PlayerData.Armor;
        public int PlayerArmorModifier = Global.PlayerData.ArmorModifier;
        public int PlayerShootDamage = Global.PlayerData.ShootDamage;
        public int PlayerCredits = Global.PlayerData.Credits;
        public int PlayerSmartBombs = Global.PlayerData.SmartBombs;
        public float PlayerFireTimer = Global.PlayerData.FireTimer;
        public int PlayerAggility = Global.PlayerData.Aggility;
        public int PlayerAggilityAccel = Global.PlayerData.AggilityAccel;
        public int PlayerSpeed = Global.PlayerData.Speed;
        public int PlayerAccel = Global.PlayerData.Accel;
        public bool PlayerHasDrone = Global.PlayerData.HasDrone;
        public float PlayerDroneFireRate = Global.PlayerData.DroneFireRate;
        public int PlayerDroneShield = Global.PlayerData.DroneShield;
        public int PlayerDroneFireToHit = Global.PlayerData.DroneFireToHit;
        public int PlayerMissileCount = Global.PlayerData.MissileCount;
        public bool PlayerHasMissile = Global.PlayerData.HasMissile;

        // BaseData
        public int[] BaseHitPoints = Global.BaseData.HitPoints;
	    public int[] BaseShield = Global.BaseData.Shield;
	    public int[] BaseDmgMod = Global.BaseData.DmgMod;
	    public int[] BaseMissileRate = Global.BaseData.MissileRate;
	    public int[] BaseShieldModifier = Global.BaseData.ShieldModifier;
	    public int[] BaseFireRate = Global.BaseData.FireRate;
	    public int[] BaseFireToHit = Global.BaseData.FireToHit;
	    public bool[] BaseHasGun = Global.BaseData.HasGun;
	    public bool[] BaseHasMissile = Global.BaseData.HasMissile;
	    public bool[] BaseHasShield = Global.BaseData.HasShield;

        // AttackerData
        public int Attackers = Global.AttackerData.NumberOf;
        public float AttackerFireRate = Global.AttackerData.FireRate;
        public float AttackerMoveRate = Global.AttackerData.MoveRate;
        /// <summary>
        /// These two fields come from AttackerBomberData rather than AttackerData.
        /// AttackerBaseAttackDelay is filled from BaseBombRate and AttackerBaseDamage from
        /// BaseDamage.
        /// </summary>
        public float AttackerBaseAttackDelay = Global.AttackerBomberData.BaseBombRate;
        public int AttackerBaseDamage = Global.AttackerBomberData.BaseDamage;
        public int AttackerMoveSpeed = Global.AttackerData.MoveSpeed;
        public int AttackerHP = Global.AttackerData.HP;

        // AttackerFighterData, 
        public float FighterFireRate = Global.AttackerFighterData.FireRate;
        public float FighterMoveRate = Global.AttackerFighterData.MoveRate;
        public float FighterHuntRate = Global.AttackerFighterData.HuntRate;
        public int FighterMoveSpeed = Global.AttackerFighterData.MoveSpeed;
        public int FighterHP = Global.AttackerFighterData.HP;

        // Carrier
        public int Carriers = Global.CarrierData.NumberOf;
        public float CarrierMoveRate = Global.CarrierData.MoveRate;
        public int CarrierMoveSpeed = Global.CarrierData.MoveSpeed;

        // SeakerData
        public float SeakerFireRate = Global.SeekerData.FireRate;
        public float SeakerMoveRate = Global.SeekerData.MoveRate;
        public float SeakerHuntRate = Global.SeekerData.HuntRate;
        public int SeakerMoveSpeed = Global.SeekerData.MoveSpeed;

        // BomberAttack
        public int Bombers = Global.BomberData.NumberOf;
        public float BomberFireRate = Global.BomberData.FireRate;
        public float BomberSecondsToLast = Global.BomberData.SecondsToLast;
        public int BomberMoveSpeed = Global.BomberData.MoveSpeed;
        public int BomberHP = Global.BomberData.HP;

        // FalkenAttack
        public int Falkens = Global.FalkenData.NumberOf;
        public float FalkenFireRate = Global.FalkenData.FireRate;
        /// <summary>
        /// Filled from FalkenData.MoveRate.
        /// </summary>
        public float FalkenMoveRate = Global.FalkenData.MoveRate;
        public float FalkenHuntRate = Global.FalkenData.HuntRate;
        public int FalkenMoveSpeed = Global.FalkenData.MoveSpeed;
        public int FalkenMissileMoveSpeed = Global.FalkenData.MissileMoveSpeed;
        public int FalkenMissileDamage = Global.FalkenData.MissileDamage;
        public float FalkenMissileSecondsToLast = Global.FalkenData.MissileSecondsToLast;
        public float FalkenMissileHuntRate = Global.FalkenData.MissileHuntRate;
        public float FalkenMissileFireRate = Global.FalkenData.MissileFireRate;
        public int FalkenHP = Global.FalkenData.HP;

        // RapterAttack
        public float RaptorFireRate = Global.RaptorData.FireRate;
        public float RaptorHuntRate = Global.RaptorData.HuntRate;
        public int RaptorMoveSpeed = Global.RaptorData.MoveSpeed;
        public float RaptorMoveRate = Global.RaptorData.MoveRate;
        public float RaptorSpawnRate = Global.RaptorData.SpawnRate;

        // BomberMarkII
        public int BomberMarkIIs = Global.BomberMarkIIData.NumberOf;
        public int BomberMarkIIMoveSpeed = Global.BomberMarkIIData.MoveSpeed;
        public float BomberMarkIIFireRate = Global.BomberMarkIIData.FireRate;
        public float BomberMarkIIMoveRate = Global.BomberMarkIIData.MoveRate;
        /// <summary>
        /// BomberMarkIIBombFireRate is filled from MineRate, and BomberMarkIIBombSecondsToLast from
        /// SecondsToLast.
        /// </summary>
        public float BomberMarkIIBombFireRate = Global.BomberMarkIIData.MineRate;
        public float BomberMarkIIBombSecondsToLast = Global.BomberMarkIIData.SecondsToLast;
        public int BomberMarkIIHP = Global.BomberMarkIIData.HP;

        // CarrierMarkII
        public int CarrierMarkIIs = Global.CarrierMarkIIData.NumberOf;
        public int CarrierMarkIIMoveSpeed = Global.CarrierMarkIIData.MoveSpeed;
        public float CarrierMarkIIFireRate = Global.CarrierMarkIIData.FireRate;
        public float CarrierMarkIIMoveRate = Global.CarrierMarkIIData.MoveRate;
    }
}
