/*
 * Restores a saved game when constructed. If AutoSave.xml exists, it is deserialized into a
 * GameData object, and every field is passed in one positional call to GlobalData.LoadGame.
 */
using FlatRedBall;
using FlatRedBall.IO;


namespace Base_Defender.Data
{
    class LoadData
    {
        public LoadData()
        {
            GameData tgameData = new GameData();
            // When no save file exists, the constructor does nothing further, so GlobalData keeps
            // whatever values it already holds.
            if (FileManager.FileExists("AutoSave.xml"))
            {
                tgameData = FileManager.XmlDeserialize<GameData>("AutoSave.xml");
                // The arguments are positional, so their order must match the LoadGame parameter
                // list.
                GlobalData.LoadGame(tgameData.BaseHitPoints, tgameData.BaseShield, tgameData.BaseDmgMod, tgameData.BaseMissileRate, tgameData.BaseFireRate, tgameData.BaseFireToHit, tgameData.BaseShieldModifier, tgameData.BaseHasGun,
                    tgameData.BaseHasMissile, tgameData.BaseHasShield, tgameData.PlayerExpPoints, tgameData.PlayerSkillPoints, tgameData.PlayerLevel, tgameData.PlayerShields, tgameData.PlayerShootDamage,
                    tgameData.PlayerCredits, tgameData.PlayerAggility, tgameData.PlayerAggilityAccel, tgameData.PlayerShieldModifier, tgameData.PlayerArmor, tgameData.PlayerSpeed, tgameData.PlayerAccel, tgameData.PlayerArmorModifier,
                    tgameData.PlayerSmartBombs, tgameData.PlayerHasDrone, tgameData.PlayerDroneFireRate, tgameData.PlayerDroneShield, tgameData.PlayerDroneFireToHit, tgameData.PlayerMissileCount, tgameData.PlayerHasMissile,
                    tgameData.PlayerHighWave, tgameData.Wave, tgameData.OnWaveScreen, tgameData.Attackers, tgameData.Bombers, tgameData.Carriers, tgameData.Falkens, tgameData.GameVersion);
            }
        }
    }
}
