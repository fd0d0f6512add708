/*
 * Keeps the game's tunable values as private static fields, each exposed through a static
 * property, grouped into general game settings, player stats, enemy stats, super abilities and
 * level music. Most properties are read-only, so those values stay fixed for the whole run. Window
 * size, half size, full screen, vibration, splash time, sound and the sound effects have setters,
 * so other code can change them at runtime. Derived fields are computed once, when their class is
 * first initialized, and they do not follow later changes to their sources.
 */
namespace FRBCytelor.DataTypes
{
    public class GameConstant
    {
        //Game Config
        private static bool debug = false;
        private static bool fullScreen = false;
        private static bool vibration = false;
        private static float pixelSize = 0.5f;
        private static float splashTime = 300;
        private static float lifeItem = 20;
        private static float energyItem = 10;
        private static int width = 800;
        private static int height = 600;
        /// <summary>
        /// Static initializers run in textual order, so this uses width and height as already set:
        /// 800 / 2 = 400 and 600 / 2 = 300. If these lines moved above width and height, both would
        /// read 0 and the halves would be 0.
        /// </summary>
        private static int halfWidth = width / 2;
        private static int halfHeight = height / 2;
        private static float dialogOffset = 300;
        private static float hudOffset = 80;
        private static bool sound = true;

        /// <summary>
        /// There is no setter, so DEBUG always returns the initializer value of false.
        /// </summary>
        public static bool DEBUG { get { return debug; } }

        public static bool Vibration { get { return vibration; } set { vibration = value; } }

        public static float PixelSize { get { return pixelSize; } }

        public static float LifeItem { get { return lifeItem; } }
        public static float EnergyItem { get { return energyItem; } }

        /// <summary>
        /// Setting Width or Height leaves HalfWidth and HalfHeight as they were, so callers that
        /// resize must also set the halves to keep them consistent.
        /// </summary>
        public static int Width { get { return width; } set { width = value; } }
        public static int Height { get { return height; } set { height = value; } }

        public static bool FullScreen { get { return fullScreen; } set { fullScreen = value; } }

        public static float SplashTime { get { return splashTime; } set { splashTime = value; } }

        /// <summary>
        /// HalfWidth and HalfHeight have their own storage and accept any value with no check
        /// against Width or Height.
        /// </summary>
        public static int HalfWidth { get { return halfWidth; } set { halfWidth = value; } }
        public static int HalfHeight { get { return halfHeight; } set { halfHeight = value; } }

        public static float DialogOffset { get { return dialogOffset; } }
        public static float HudOffset { get { return hudOffset; } }

        /// <summary>
        /// Sound starts true, while the other switches in this class start false.
        /// </summary>
        public static bool Sound { get { return GameConstant.sound; } set { GameConstant.sound = value; } }
    }

    /// <summary>
    /// Player stats are read-only, so every read returns the initializer value.
    /// </summary>
    public class PlayerConstant
    {
        //Player Config
        private static float playerLife = 100;
        /// <summary>
        /// InvincibleTime is the only integer player stat; the rest are floats.
        /// </summary>
        private static int invincibleTime = 100;
        private static float playerLimit = 200;
        private static float playerSlideMove = 10;
        private static float playerAttack = 20;
        private static float playerAttackAnimationDelay = 10;
        private static float playerDefense = 10;
        private static float playerEnergy = 50;
        private static float playerJump = 300;
        private static float playerAutoRecoverDelay = 500;
        private static float playerAutoRecoverValue = 10;
        /// <summary>
        /// Both vertical velocity values are negative, and the trap value's magnitude of 1000 is
        /// ten times the limit's magnitude of 100.
        /// </summary>
        private static float playerTrapYVelocity = -1000f;
        private static float playerYVelocityLimit = -100f;
        private static float playerImproveSpeed = 50f;
        /// <summary>
        /// At 0.5, this value is a fraction rather than the whole numbers used for the other player
        /// stats.
        /// </summary>
        private static float playerMovimentLimitControl = 0.5f;

        public static float PlayerLife { get { return playerLife; } }
        public static int InvincibleTime { get { return invincibleTime; } }
        public static float PlayerLimit { get { return playerLimit; } }
        public static float PlayerSlideMove { get { return playerSlideMove; } }
        public static float PlayerAttack { get { return playerAttack; } }
        public static float PlayerAttackAnimationDelay { get { return playerAttackAnimationDelay; } }
        public static float PlayerDefense { get { return playerDefense; } }
        public static float PlayerEnergy { get { return playerEnergy; } }
        public static float PlayerJump { get { return playerJump; } }
        public static float PlayerAutoRecoverDelay { get { return playerAutoRecoverDelay; } }
        public static float PlayerAutoRecoverValue { get { return playerAutoRecoverValue; } }
        public static float PlayerTrapYVelocity { get { return playerTrapYVelocity; } }
        public static float PlayerYVelocityLimit { get { return playerYVelocityLimit; } }
        public static float PlayerImproveSpeed { get { return playerImproveSpeed; } }
        public static float PlayerMovimentLimitControl { get { return playerMovimentLimitControl; } }
    }

    /// <summary>
    /// Each enemy kind has a life, attack and defense triple, all read-only.
    /// </summary>
    public class EnemyConstant
    {
        //Ninja Config
        private static float ninjaLife = 40;
        private static float ninjaAttack = 20;
        private static float ninjaDefense = 0;

        //Enemy Config
        private static float smallEnemyLife = 40;
        private static float smallEnemyAttack = 20;
        private static float smallEnemyDefense = 0;

        //Boss Ibirapuera Config
        private static float bossIbirapueraLife = 400;
        private static float bossIbirapueraAttack = 40;
        private static float bossIbirapueraDefense = 10;

        //Medium Enemy Config
        private static float mediumEnemyLife = 200;
        private static float mediumEnemyAttack = 30;
        private static float mediumEnemyDefense = 0;

        //ninja
        public static float NinjaLife { get { return ninjaLife; } }
        public static float NinjaAttack { get { return ninjaAttack; } }
        public static float NinjaDefense { get { return ninjaDefense; } }

        //Small Enemy
        public static float SmallEnemyLife { get { return smallEnemyLife; } }
        public static float SmallEnemyAttack { get { return smallEnemyAttack; } }
        public static float SmallEnemyDefense { get { return smallEnemyDefense; } }

        //Boss Ibirapuera

        public static float BossIbirapueraLife { get { return bossIbirapueraLife; } }
        public static float BossIbirapueraAttack { get { return bossIbirapueraAttack; } }
        public static float BossIbirapueraDefense { get { return bossIbirapueraDefense; } }

        //Medium Enemy

        public static float MediumEnemyLife { get { return mediumEnemyLife; } }
        public static float MediumEnemyAttack { get { return mediumEnemyAttack; } }
        public static float MediumEnemyDefense { get { return mediumEnemyDefense; } }
    }

    /// <summary>
    /// Super ability values are derived from the player's base stats, so reading this class first
    /// forces PlayerConstant to initialize.
    /// </summary>
    public class AbilityConstant
    {
        //Super Ability Config
        private static float superJumpEnergy = 10;
        /// <summary>
        /// Evaluated once: 300 * 1.5 = 450. The result is stored rather than recomputed, so it
        /// keeps this value for the rest of the run.
        /// </summary>
        private static float superJumpValue = PlayerConstant.PlayerJump * 1.5f;
        private static float superAttackEnergy = 10;
        /// <summary>
        /// Evaluated once: 20 * 2 = 40, which doubles the player's base attack. Both super
        /// abilities cost 10 energy each.
        /// </summary>
        private static float superAttackValue = PlayerConstant.PlayerAttack * 2;

        public static float SuperJumpEnergy { get { return superJumpEnergy; } }
        public static float SuperJumpValue { get { return superJumpValue; } }
        public static float SuperAttackEnergy { get { return superAttackEnergy; } }
        public static float SuperAttackValue { get { return superAttackValue; } }
    }

    /// <summary>
    /// Holds shared references to sound effects, which stay null until some caller assigns them
    /// through the setters.
    /// </summary>
    public class LevelSound
    {
        /// <summary>
        /// Nothing in this class loads or disposes these effects; whatever code assigns them is
        /// responsible for their lifetime.
        /// </summary>
        private static Microsoft.Xna.Framework.Audio.SoundEffect mainMenuSound;
        private static Microsoft.Xna.Framework.Audio.SoundEffect ibirapuera01Sound;
        private static Microsoft.Xna.Framework.Audio.SoundEffect ibirapuera02Sound;
        private static Microsoft.Xna.Framework.Audio.SoundEffect ibirapuera05Sound;

        public static Microsoft.Xna.Framework.Audio.SoundEffect MainMenuSound { get { return LevelSound.mainMenuSound; } set { LevelSound.mainMenuSound = value; } }
        public static Microsoft.Xna.Framework.Audio.SoundEffect Ibirapuera01Sound { get { return LevelSound.ibirapuera01Sound; } set { LevelSound.ibirapuera01Sound = value; } }
        public static Microsoft.Xna.Framework.Audio.SoundEffect Ibirapuera02Sound { get { return LevelSound.ibirapuera02Sound; } set { LevelSound.ibirapuera02Sound = value; } }
        /// <summary>
        /// Each setter replaces the stored reference directly, with no null check and no disposal
        /// of the previous effect.
        /// </summary>
        public static Microsoft.Xna.Framework.Audio.SoundEffect Ibirapuera05Sound { get { return LevelSound.ibirapuera05Sound; } set { LevelSound.ibirapuera05Sound = value; } }
    
    }
}
