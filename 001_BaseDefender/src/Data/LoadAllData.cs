/*
 * Reads a saved game from an XML file into a GameLoadData object, then copies its fields into
 * Global through a series of loader calls. The constructor does a full load: attacker tuning,
 * every alien type, base, player, and finally the wave, difficulty and wave-screen flag.
 * LoadDifficultyData reads a file the same way but refreshes only the alien tuning. If the file
 * does not exist, both do nothing: no exception, LoadData keeps its previous contents and Global
 * is not touched.
 */
using FlatRedBall.IO;
using Base_Defender;


namespace Base_Defender.Data
{
    class LoadAllData
    {
        /// <summary>
        /// Starts as a default instance and is replaced entirely on each successful read. The
        /// private loaders only read from it, so they must run after the deserialize.
        /// </summary>
        GameLoadData LoadData = new GameLoadData();

        public LoadAllData(string FileName)
        {
            if (FileManager.FileExists(FileName))
            {
                LoadData = FileManager.XmlDeserialize<GameLoadData>(FileName);

                AttackerData();
                AlienData();
                LoadBaseData();
        
                LoadPlayerData();
                LoadGameData();

            }
        }//LoadAllData()

        /// <summary>
        /// Only the alien values are pushed to Global. LoadData is still overwritten as a whole, so
        /// player and base values from an earlier load are lost from this object, though they
        /// remain wherever Global stored them.
        /// </summary>
        public void LoadDifficultyData(string FileName)
        {
            if (FileManager.FileExists(FileName))
            {
                LoadData = FileManager.XmlDeserialize<GameLoadData>(FileName);

                AlienData();
            }
        }

        /// <summary>
        /// All 22 player values are passed by position. Their order must match the parameter order
        /// of Global.LoadPlayerData, because a swap between two values of the same type still
        /// compiles.
        /// </summary>
        void LoadPlayerData()
        {
            Global.LoadPlayerData(
            LoadData.PlayerAccel,
            LoadData.PlayerAggility,
            LoadData.PlayerAggilityAccel,
            LoadData.PlayerArmor,
            LoadData.PlayerArmorModifier,
            LoadData.PlayerCredits,
            LoadData.PlayerDroneFireRate,
            LoadData.PlayerDroneFireToHit,
            LoadData.PlayerDroneShield,
            LoadData.PlayerExpPoints,
            LoadData.PlayerFireTimer,
            LoadData.PlayerHasDrone,
            LoadData.PlayerHasMissile,
            LoadData.PlayerHighWave,
            LoadData.PlayerLevel,
            LoadData.PlayerMissileCount,
            LoadData.PlayerShieldModifier,
            LoadData.PlayerShields,
            LoadData.PlayerShootDamage,
            LoadData.PlayerSkillPoints,
            LoadData.PlayerSmartBombs,
            LoadData.PlayerSpeed
            );
        }//LoadPlayerData() 
        /// <summary>
        /// The ten base values are passed by position, so their order must match
        /// Global.LoadBaseData.
        /// </summary>
        void LoadBaseData()
        {
            Global.LoadBaseData(
            LoadData.BaseDmgMod,
            LoadData.BaseFireRate,
            LoadData.BaseFireToHit,
            LoadData.BaseHasGun,
            LoadData.BaseHasMissile,
            LoadData.BaseHasShield,
            LoadData.BaseHitPoints,
            LoadData.BaseMissileRate,
            LoadData.BaseShield,
            LoadData.BaseShieldModifier
            );
        }//LoadBaseData()
        /// <summary>
        /// Passes the attacker count and attacker stats, in the order Global.LoadAttackerData
        /// expects.
        /// </summary>
        void AttackerData()
        {
            Global.LoadAttackerData(
            LoadData.Attackers,
            LoadData.AttackerBaseAttackDelay,
            LoadData.AttackerBaseDamage,
            LoadData.AttackerFireRate,
            LoadData.AttackerHP,
            LoadData.AttackerMoveRate,
            LoadData.AttackerMoveSpeed
            );
        }//AttackerData()
        /// <summary>
        /// Pushes tuning for seven enemy types. The carrier call also carries the Seaker values,
        /// and the Falken call also carries its missile values. The bomber arguments are not
        /// alphabetical, so their order must be checked against Global.LoadBomberData.
        /// </summary>
        void AlienData()
        {
            // Fighter			
            Global.LoadFighterData(
            LoadData.FighterFireRate,
            LoadData.FighterHP,
            LoadData.FighterHuntRate,
            LoadData.FighterMoveRate,
            LoadData.FighterMoveSpeed);

            // Bomber
            Global.LoadBomberData(
            LoadData.Bombers,
            LoadData.BomberFireRate,
            LoadData.BomberSecondsToLast,
            LoadData.BomberMoveSpeed,
            LoadData.BomberHP);

            // Carrier
            Global.LoadCarrierData(
            LoadData.Carriers, 
            LoadData.CarrierMoveRate,
            LoadData.CarrierMoveSpeed,
            LoadData.SeakerFireRate,
            LoadData.SeakerHuntRate,
            LoadData.SeakerMoveRate,
            LoadData.SeakerMoveSpeed);

            // Falken
            Global.LoadFalkenData(
            LoadData.Falkens,
            LoadData.FalkenFireRate,
            LoadData.FalkenHP,
            LoadData.FalkenHuntRate,
            LoadData.FalkenMissileMoveSpeed,
            LoadData.FalkenMissileSecondsToLast,
            LoadData.FalkenMissileFireRate,
            LoadData.FalkenMissileHuntRate,
            LoadData.FalkenMoveRate,
            LoadData.FalkenMoveSpeed);

            // Raptor
            Global.LoadRaptorData( 
            LoadData.RaptorFireRate,
            LoadData.RaptorHuntRate,
            LoadData.RaptorMoveRate,
            LoadData.RaptorMoveSpeed,
            LoadData.RaptorSpawnRate);

            // The BombFireRate and BombSecondsToLast fields are passed here beside the ship's own
            // fire rate, so the position of each argument decides which value Global receives.
            Global.LoadBomberMarkIIData(
            LoadData.BomberMarkIIs,
            LoadData.BomberMarkIIMoveSpeed,
            LoadData.BomberMarkIIFireRate,
            LoadData.BomberMarkIIBombFireRate,
            LoadData.BomberMarkIIMoveRate,
            LoadData.BomberMarkIIBombSecondsToLast,
            LoadData.BomberMarkIIHP);

            Global.LoadCarrierMarkIIData(
            LoadData.CarrierMarkIIs,
            LoadData.CarrierMarkIIMoveSpeed,
            LoadData.CarrierMarkIIFireRate,
            LoadData.CarrierMarkIIMoveRate);
        }//AlienData()
        /// <summary>
        /// Restores the wave number, the difficulty and whether play resumes on the wave screen.
        /// </summary>
        void LoadGameData()
        {
            Global.LoadGame(LoadData.Wave, LoadData.Difficulty,LoadData.OnWaveScreen);
        }//LoadGameData()        

    }//class LoadAllData
}//namespace
