namespace Base_Defender.Data
{
    using Base_Defender.Other;
    using Base_Defender.Screens;
    using Microsoft.Xna.Framework;


    /// <summary>
    /// Every member is a struct, so a field must be changed in place, as Global.PlayerData.Credits
    /// -= n. Changing a local copy leaves the shared value untouched.
    /// </summary>
    internal static class Global
    {      

        #region Module Data Definitions

        /* General Game data */
        public static Game GameData;

        /* Player Data */
        public static Player PlayerData;

        /* Base Data */
        public static Base BaseData;

        /* Enemy Data */
        public static Attacker AttackerData;
        public static AttackerBomber AttackerBomberData;
        public static AttackerFighter AttackerFighterData;
        public static Bomber BomberData;
        public static Carrier CarrierData;
        public static Seeker SeekerData;
        public static Raptor RaptorData;
        public static CarrierMarkII CarrierMarkIIData;
        public static BomberMarkII BomberMarkIIData;
        public static Falken FalkenData;


        /* Common functions shared across the game */
        public static SharedFunctions Functions;

        #endregion

        #region Data Setup Functions
        public static void SetupGameData()
        {
            // This resets every struct to all zeros. The Base arrays stay null until LoadBaseData
            // runs. Difficulty is 0 until LoadGame or one of the mode setters runs, and NewWave
            // divides by it.
            GameData = default(Game);
            PlayerData = default(Player);
            BaseData = default(Base);
            AttackerData = default(Attacker);
            AttackerBomberData = default(AttackerBomber);
            AttackerFighterData = default(AttackerFighter);
            BomberData = default(Bomber);
            CarrierData = default(Carrier);
            SeekerData = default(Seeker);
            RaptorData = default(Raptor);
            CarrierMarkIIData = default(CarrierMarkII);
            BomberMarkIIData = default(BomberMarkII);
            FalkenData = default(Falken);

            // The world is twice as wide as the view: 2560 against 1280.
            GameData.RadarHeight = 330;
            GameData.RadarWidth = 256;
            GameData.ViewHeight = 720;
            GameData.ViewWidth = 1280;
            GameData.WorldHeight = 300;
            GameData.WorldWidth = 2560;
        }
        
        public static void SetUpSharedFunctions()
        {
            Functions = default(SharedFunctions);
        }
        #endregion

        #region Load Data by input

        /// <summary>
        /// Load the Attacker ship's data
        /// </summary>
        public static void LoadAttackerData(int Number, float BaseAttackDelay, int BaseDamage, float FireRate, int HP, float AttackerMoveRate, int AttackerMoveSpeed)
        {
            AttackerData.NumberOf = Number;
            AttackerBomberData.BaseBombRate = BaseAttackDelay;
            AttackerBomberData.BaseDamage = BaseDamage;
            // This puts a floor of 10 under base damage. A value of 4 is stored as 10, and 25
            // stays 25.
            if (BaseDamage < 10)
            {
                AttackerBomberData.BaseDamage = 10;
            }            
            AttackerData.FireRate = FireRate;
            AttackerData.HP = HP;
            AttackerData.MoveRate = AttackerMoveRate;
            AttackerData.MoveSpeed = AttackerMoveSpeed;
        }

        /// <summary>
        /// Load the Fighter ship's Data
        /// </summary>
        public static void LoadFighterData(float FireRate, int HP, float HuntRate, float MoveRate, int MoveSpeed)
        {
            AttackerFighterData.FireRate = FireRate;
            AttackerFighterData.HP = HP;
            AttackerFighterData.HuntRate = HuntRate;
            AttackerFighterData.MoveRate = MoveRate;
            AttackerFighterData.MoveSpeed = MoveSpeed;
        }

        /// <summary>
        /// Load the Carrier ship's Data
        /// </summary>
        public static void LoadCarrierData(int Carriers, float CarrierMoveRate, int CarrierMoveSpeed, float SeakerFireRate, float SeakerHuntRate, float SeakerMoveRate, int SeakerMoveSpeed)
        {
            CarrierData.NumberOf = Carriers;
            CarrierData.MoveRate = CarrierMoveRate;
            CarrierData.MoveSpeed = CarrierMoveSpeed;
            SeekerData.FireRate = SeakerFireRate;
            SeekerData.HuntRate = SeakerHuntRate;
            SeekerData.MoveRate = SeakerMoveRate;
            SeekerData.MoveSpeed = SeakerMoveSpeed;

        }

        /// <summary>
        /// Load the Bomber ship's data
        /// </summary>
        public static void LoadBomberData(int Bombers, float BomberFireRate, float BomberSecondsToLast, int BomberMoveSpeed, int BomberHP)
        {
            BomberData.NumberOf = Bombers;
            BomberData.FireRate = BomberFireRate;
            BomberData.SecondsToLast = BomberSecondsToLast;
            BomberData.MoveSpeed = BomberMoveSpeed;
            BomberData.HP = BomberHP;
        }

        /// <summary>
        /// Load the Falken ship's data
        /// </summary>
        public static void LoadFalkenData(int Falkens, float FalkenFireRate, int FalkenHP, float FalkenHuntRate, int FalkenMissileMoveSpeed, float FalkenMissileSecondsToLast, float MissileFireRate, float MissileHuntRate, float FalkenMoveRate, int FalkenMoveSpeed)
        {
            /* Falken Ship Data */
            FalkenData.NumberOf = Falkens;
            FalkenData.FireRate = FalkenFireRate;
            FalkenData.MoveRate = FalkenMoveRate;
            FalkenData.HuntRate = FalkenHuntRate;
            FalkenData.MoveSpeed = FalkenMoveSpeed;

            /* Falken Missile Data */
            FalkenData.MissileMoveSpeed = FalkenMissileMoveSpeed;
            FalkenData.MissileSecondsToLast = FalkenMissileSecondsToLast;
            FalkenData.MissileFireRate = MissileFireRate;
            FalkenData.MissileHuntRate = MissileHuntRate;
            FalkenData.HP = FalkenHP;
        }

        /// <summary>
        /// Load the Raptor ship's Data
        /// </summary>
        public static void LoadRaptorData(float RaptorFireRate, float RaptorHuntRate, float RaptorMoveRate, int RaptorMoveSpeed, float RaptorSpawnRate)
        {
            RaptorData.FireRate = RaptorFireRate;
            RaptorData.HuntRate = RaptorHuntRate;
            RaptorData.MoveRate = RaptorMoveRate;
            RaptorData.MoveSpeed = RaptorMoveSpeed;
            RaptorData.SpawnRate = RaptorSpawnRate;
        }

        /// <summary>
        /// Load the Second level of the Bomber ship's data
        /// </summary>
        public static void LoadBomberMarkIIData(int NumberOfShips, int MoveSpeed, float FireRate, float MineRate, float MoveRate, float BombSecondsToLast, int HP)
        {
            BomberMarkIIData.HP = HP;
            BomberMarkIIData.NumberOf = NumberOfShips;
            BomberMarkIIData.MoveSpeed = MoveSpeed;
            BomberMarkIIData.FireRate = FireRate;
            BomberMarkIIData.MineRate = MineRate;
            BomberMarkIIData.MoveRate = MoveRate;
            BomberMarkIIData.SecondsToLast = BombSecondsToLast;
        }

        /// <summary>
        /// Load the Second level of the Carrier ship's Data
        /// </summary>
        public static void LoadCarrierMarkIIData(int NumberOfShips, int MoveSpeed, float FireRate, float MoveRate)
        {
            CarrierMarkIIData.NumberOf = NumberOfShips;
            CarrierMarkIIData.MoveSpeed = MoveSpeed;
            CarrierMarkIIData.FireRate = FireRate;
            CarrierMarkIIData.MoveRate = MoveRate;
        }


        /// <summary>
        /// Load the Bases data
        /// </summary>
        public static void LoadBaseData(int[] BaseDmgMod, int[] BaseFireRate, int[] BaseFireToHit, bool[] BaseHasGun, bool[] BaseHasMissiles, bool[] BaseHasShields, int[] BaseHitPoints, int[] BaseMissileRate, int[] BaseShield, int[] BaseShieldModifier)
        {
            // The arrays are stored as given, not copied, so the caller and BaseData share them.
            // NewWave reads indexes 0 to 3, so each array needs at least four entries.
            BaseData.HitPoints = BaseHitPoints;
            BaseData.DmgMod = BaseDmgMod;
            BaseData.MissileRate = BaseMissileRate;
            BaseData.FireRate = BaseFireRate;
            BaseData.FireToHit = BaseFireToHit;
            BaseData.Shield = BaseShield;
            BaseData.ShieldModifier = BaseShieldModifier;
            BaseData.HasGun = BaseHasGun;
            BaseData.HasMissile = BaseHasMissiles;
            BaseData.HasShield = BaseHasShields;
        }

        /// <summary>
        /// Load the Players Data
        /// </summary>
        public static void LoadPlayerData(int PlayerAccel, int PlayerAggility, int PlayerAggilityAccel, int PlayerArmor, int PlayerArmorModifier, int PlayerCredits, float PlayerDroneFireRate, int PlayerDroneFireToHit, int PlayerDroneShield, int PlayerExpPoints, float PlayerFireTimer, bool PlayerHasDrone, bool PlayerHasMissile, int PlayerHighWave, int PlayerLevel, int PlayerMissileCount, int PlayerShieldModifier, int PlayerShields, int PlayerShootDamage, int PlayerSkillPoints, int PlayerSmartBombs, int PlayerSpeed)
        {
            PlayerData.Accel = PlayerAccel;
            PlayerData.Aggility = PlayerAggility;
            PlayerData.AggilityAccel = PlayerAggilityAccel;
            PlayerData.Armor = PlayerArmor;
            PlayerData.ArmorModifier = PlayerArmorModifier;
            PlayerData.Credits = PlayerCredits;
            PlayerData.DroneFireRate = PlayerDroneFireRate;
            PlayerData.DroneShield = PlayerDroneShield;
            PlayerData.DroneFireToHit = PlayerDroneFireToHit;
            PlayerData.ExpPoints = PlayerExpPoints;
            PlayerData.FireTimer = PlayerFireTimer;
            PlayerData.HasDrone = PlayerHasDrone;
            PlayerData.HasMissile = PlayerHasMissile;
            PlayerData.HighestWave = PlayerHighWave;
            PlayerData.Level = PlayerLevel;
            PlayerData.MissileCount = PlayerMissileCount;
            PlayerData.SmartBombs = PlayerSmartBombs;
            PlayerData.ShieldModifier = PlayerShieldModifier;
            PlayerData.Shields = PlayerShields;
            PlayerData.ShootDamage = PlayerShootDamage;
            PlayerData.SkillPoints = PlayerSkillPoints;
            PlayerData.Speed = PlayerSpeed;
        }

        /// <summary>
        /// Load the Current game's game data
        /// </summary>
        public static void LoadGame(int GameWave, int GameDifficulty, bool OnWaveScreen)
        {
            GameData.Wave = GameWave;
            GameData.Difficulty = GameDifficulty;
            GameData.OnWaveScreen = OnWaveScreen;
        }
        #endregion

        #region Player Purchases

        /// <summary>
        /// Repair a base for credits
        /// </summary>
        /// <param name="Base">The base to repair</param>
        /// <param name="Repairs">The number of credits to spend</param>
        public static void BaseRepair(int Base, int Repairs)
        {
            // A base at 0 hit points cannot be repaired here. It has to go through BaseReplaced.
            if (BaseData.HitPoints[Base] > 0)
            {
                // Each credit buys one hit point. If the credits fall short, nothing is repaired,
                // not even part of the amount.
                if (Repairs <= PlayerData.Credits)
                {
                    BaseData.HitPoints[Base] += Repairs;
                    PlayerData.Credits -= Repairs;
                }
            }
        }

        /// <summary>
        /// Add shielding to a base for credits
        /// </summary>
        public static void BaseAddShielding(int Base, int ShieldAmount)
        {
            // Each shield point costs 2 credits, so 15 points cost 30. If the player cannot pay
            // the full price, nothing changes.
            if ((ShieldAmount * 2) <= PlayerData.Credits)
            {
                BaseData.Shield[Base] += ShieldAmount; 
                BaseData.HasShield[Base] = true;
                PlayerData.Credits -= ShieldAmount * 2;
                if (BaseData.HasShield[Base] == false)
                {
                    BaseData.HasShield[Base] = true;
                }
            }
        }

        /// <summary>
        /// Add a shield modifier to a base for credits
        /// </summary>
        public static void BaseAddShieldModifier(int Base, int ShieldModAmount)
        {
            // This charges no credits itself.
            BaseData.ShieldModifier[Base] += ShieldModAmount;
        }

        /// <summary>
        /// Replace a base for credits
        /// </summary>
        public static void BaseReplaced(int Base)
        {
            // Only a base at exactly 0 hit points can be replaced. Replacing costs 500 credits and
            // brings it back at 100.
            if (BaseData.HitPoints[Base] == 0)
            {
                if (PlayerData.Credits >= 500)
                {
                    PlayerData.Credits -= 500;
                    BaseData.HitPoints[Base] = 100;
                }
            }
        }

        /// <summary>
        /// For when the player buys an item
        /// </summary>
        public static void PlayerPurchased(int CreditsSpent)
        {
            // The balance is not checked, so the caller must make sure the credits cover the
            // amount.
            PlayerData.Credits -= CreditsSpent;
        }
        #endregion

        #region Screen Access
        /// <summary>
        /// For when the player starts a new wave
        /// </summary>
        public static void NewWave()
        {
            int TotalBaseHitPoints = 0;
            int WaveBonus = 0;
            
            /* Get the hitpoints of the bases and add them together */
            for (int i = 0; i < 4; i++)
            {
                // This assumes exactly four bases.
                TotalBaseHitPoints += BaseData.HitPoints[i];
            }
            
            /* If the bases are at full hitpoints then the player gets a smart bomb */
            if (TotalBaseHitPoints == 400)
            {
                PlayerData.SmartBombs += 1;
            }
            
            /* If the player needs shields be kind and charge them up for free */
            if (PlayerData.Shields < TotalBaseHitPoints / GameData.Difficulty)
            {
                // Difficulty must be 2 or more, or Difficulty / 2 is zero. All values use integer
                // division. On Normal with 400 base hit points the target is 100, and shields of
                // 40 rise by (100 - 40) / 2 = 30, to 70. On Easy the divisor is 1, so shields are
                // filled right up to the target.
                PlayerData.Shields += ((TotalBaseHitPoints / GameData.Difficulty) - PlayerData.Shields) / (GameData.Difficulty / 2);
            }
            
            /* If the player fired atleast one shot during the wave then give them a bonus */
            if (PlayerData.Shots > 0)
            {
                // The Shots > 0 check keeps this from dividing by zero. The bonus is accuracy × 10
                // × wave × 10, cut down to an int: 30 hits out of 60 shots on wave 3 gives 0.5 ×
                // 10 × 30 = 150. It uses the wave that has just ended.
                WaveBonus = (int)((((float)PlayerData.Hits / (float)PlayerData.Shots) * 10) * (GameData.Wave * 10));
            }
            
            // The counters are cleared here so the next wave's accuracy starts from zero.
            PlayerData.Hits = 0;
            PlayerData.Shots = 0;
            
            /* If the player has earned more xp points then allow them a new level */
            if (GameData.Difficulty == 2 && PlayerData.ExpPoints > PlayerData.Level * 50)
            {
                // The player gains at most one level per wave, and experience is not spent. The
                // threshold is Level × 50, 100 or 200 for Easy, Normal or Hard. Any other
                // Difficulty never levels up.
                PlayerData.Level += 1;
                PlayerData.SkillPoints += 3;
            }

            else if (GameData.Difficulty == 4 && PlayerData.ExpPoints > PlayerData.Level * 100)
            {
                PlayerData.Level += 1;
                PlayerData.SkillPoints += 3;
            }

            else if (GameData.Difficulty == 6 && PlayerData.ExpPoints > PlayerData.Level * 200)
            {
                PlayerData.Level += 1;
                PlayerData.SkillPoints += 3;
            }

            /* Give the player extra armor and shield modifiers for leveling up */
            if (PlayerData.Level > 1)
            {
                if (GameData.Difficulty == 2)
                {
                    // The modifiers are overwritten, not added to. On Hard, level 5 gives 5 / 2 =
                    // 2.
                    PlayerData.ShieldModifier = PlayerData.Level * 2;
                    PlayerData.ArmorModifier = PlayerData.Level * 2;
                }
                else if (GameData.Difficulty == 4)
                {
                    PlayerData.ShieldModifier = PlayerData.Level;
                    PlayerData.ArmorModifier = PlayerData.Level;
                }
                else if (GameData.Difficulty == 6)
                {
                    PlayerData.ShieldModifier = PlayerData.Level / 2;
                    PlayerData.ArmorModifier = PlayerData.Level / 2;
                }
            }

            /* Award the player millitary credits for the accuracy bonus and the health of the bases */
            PlayerData.Credits += WaveBonus + (TotalBaseHitPoints / GameData.Difficulty);
            PlayerData.Shots = 0;
            PlayerData.Hits = 0;

            // The wave goes up before the spawn checks below, so they test the wave about to
            // start. On Normal the thresholds work out to waves above 1, 2, 3, 5 and 6 for
            // bombers, carriers, Falkens, Bomber Mark IIs and Carrier Mark IIs. On Hard the first
            // three thresholds are below zero, so those ships are added from the start.
            GameData.Wave += 1;
            
            /* Each wave the Attacker Ships increase by one */
            AttackerData.NumberOf += 1;
            
            /* If the wave is more than 10 - Difficulty - 5 then on even waves add a Bomber */
            if (GameData.Wave > 10 - GameData.Difficulty - 5 && GameData.Wave % 2 == 0)
            {
                BomberData.NumberOf += 1;
            }
            
            /* If the wave is more than 10 - Difficulty - 4 then on odd waves add a Carrier */
            if (GameData.Wave > 10 - GameData.Difficulty - 4 && GameData.Wave % 2 != 0)
            {
                CarrierData.NumberOf += 1;
            }
            
            /* If the wave is more than 10 - Difficulty - 3 then on even waves add a Falken */
            if (GameData.Wave > 10 - GameData.Difficulty - 3 && GameData.Wave % 2 == 0)
            {
                FalkenData.NumberOf += 1;
            }
            
            /* If the wave is more than 10 - Difficulty - 1 then on even waves add a Bomber Mark II */
            if (GameData.Wave > 10 - GameData.Difficulty - 1 && GameData.Wave % 2 == 0)
            {
                BomberMarkIIData.NumberOf += 1;
            }
            
            /* If the wave is more than 10 - Difficulty then on even waves add a Carrier Mark II */
            if (GameData.Wave > 10 - GameData.Difficulty && GameData.Wave % 2 == 0)
            {
                CarrierMarkIIData.NumberOf += 1;
            }
        }

        /// <summary>
        /// Start a new game
        /// </summary>
        public static void NewGame()
        {
            // This keeps the best wave reached across games.
            if (GameData.Wave > PlayerData.HighestWave)
            {
                PlayerData.HighestWave = GameData.Wave;
            }
        }
        
        /// <summary>
        /// Change to easy mode
        /// </summary>
        public static void EasyGame()
        {
            // These values act as divisors in NewWave. The level-up and modifier tables only know
            // 2, 4 and 6.
            GameData.Difficulty = 2;
        }

        /// <summary>
        /// Change to normal mode
        /// </summary>
        public static void NormalGame()
        {
            GameData.Difficulty = 4;
        }

        /// <summary>
        /// Change to hard mode
        /// </summary>
        public static void HardGame()
        {
            GameData.Difficulty = 6;
        }
        #endregion

        #region Player Pickups

        /// <summary>
        /// If the player picks up a shield charge then recharge the player
        /// </summary>
        public static void PlayerShieldRecharge(int Charge)
        {
            // Each shield point costs 2 credits. If the player cannot pay the full price, nothing
            // changes.
            if (PlayerData.Credits >= (Charge * 2))
            {
                PlayerData.Shields += Charge;
                PlayerData.Credits -= Charge * 2;
            }
        }

        /// <summary>
        /// If the player picks up a smart bomb credit it to the player
        /// </summary>
        public static void PlayerGotSmartBomb()
        {
            PlayerData.SmartBombs += 1;
        }

        /// <summary>
        /// If the player picks up the armor, raise the players armor (player armor <= 75%)
        /// </summary>
        public static void PlayerGotArmor()
        {
            // Armor at 75 or below gains 25, so it never goes past 100. At 60 it goes to 85, and a
            // later pickup adds nothing.
            if (PlayerData.Armor <= 75)
            {
                PlayerData.Armor += 25;
            }
        }

        /// <summary>
        /// Give the player a drone
        /// </summary>
        public static void PlayerGotDrone()
        {
            PlayerData.HasDrone = true;
        }
        #endregion
    }
}
