namespace Base_Defender.Data
{
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// NewWave clears Shots and Hits each wave and rewrites ShieldModifier and ArmorModifier from
    /// Level. Armor pickups keep Armor at 100 or below. NewGame raises HighestWave whenever the
    /// wave just reached is higher. Credits go down only through checked purchases or
    /// PlayerPurchased.
    /// </summary>
    struct Player
    {
        /* HighWave - Highest Wave the player has ever achieved */
        public int HighWave { get; set; }                   

        /* Level - How many levels the player has attained*/
        public int Level { get; set; }

        /* HighestWave - The highest wave the player has completed*/
        public int HighestWave { get; set; }

        /* ExpPoints - Experience the player has*/
        public int ExpPoints { get; set; }

        /* SkillPoints - How many skill points the player has*/
        public int SkillPoints { get; set; }

        /* How many shields the player has*/
        public int Shields { get; set; }

        /* ShieldModifer - Percentage boost to shields player has/gains*/
        public int ShieldModifier { get; set; }

        /* How much armor the player has, this reduces the damage the player takes*/
        public int Armor { get; set; }            

        /* ArmorModifier - Percentage boost to armor player has/gains*/
        public int ArmorModifier { get; set; }
        
        /* ShootDamage - Damage dealt by the player's shots */
        public int ShootDamage { get; set; }

        /* How many shots the player has fired*/
        public int Shots { get; set; }

        /* How many hits the player has made*/
        public int Hits { get; set; }

        /* How many credits the player has to spend*/
        public int Credits {get; set;}

        /* How many smart bombs the player has*/
        public int SmartBombs {get; set;}

        /* FireTimer - how long between shots has passed*/
        public float FireTimer { get; set; }

        /* Aggility - increases the movement rate of the player advanced feature*/
        public int Aggility { get; set; }

        /* AggilityAccel - increases the acceleration rate of the player as advanced feature*/
        public int AggilityAccel { get; set;}

        /* Speed - Increases the max the player can travel in the X direction */
        public int Speed { get; set; }

        /* Screen Acceleration - Increases the rate of which the player will travel the screen's x axis*/
        public int Accel { get; set; }

        /* The player has a Drone*/
        public bool HasDrone {get; set; }

        /* DroneFireRate - How often the drone fires */
        public float DroneFireRate { get; set; }

        /* DroneShield - The drone's shields */
        public int DroneShield { get; set; }

        /* DroneFireToHit - The drone's chance to hit */
        public int DroneFireToHit { get; set; }

        /* How many missiles the player has*/
        public int MissileCount { get; set; }

        /* The player has missiles*/
        public bool HasMissile { get; set; }
    }
}
