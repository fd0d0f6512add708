namespace Base_Defender.Data
{
    using Microsoft.Xna.Framework.Graphics;


    /// <summary>
    /// This is a value type held in Global. It has the same movement fields as Carrier, plus a fire
    /// rate.
    /// </summary>
    struct CarrierMarkII
    {
        public int NumberOf { get; set; } /*Carriers - number of Carrier enemy ships to generate per wave*/
        public float MoveRate { get; set; }/*Seconds - How often the Carrier Ship will change directions*/
        public int MoveSpeed { get; set; } /*Speed at which they Carrier Ship moves*/
        public float FireRate { get; set; }/*Seconds - Maximum rate at which the Carrier Ship Fires, minimum fire for Carrier Ship is 1 second (plus random amount)*/
    }



    struct Carrier
    {
        public int NumberOf { get; set; } /*Carriers - number of Carrier enemy ships to generate per wave*/
        public float MoveRate { get; set; }/*Seconds - How often the Carrier Ship will change directions*/
        public int MoveSpeed { get; set; } /*Speed at which they Carrier Ship moves*/
    }



    /// <summary>
    /// LoadAttackerData puts a floor of 10 under BaseDamage. AttackerBaseBomber waits BaseBombRate
    /// seconds before its first hit on a base and again between later hits.
    /// </summary>
    struct AttackerBomber
    {
        public int BaseDamage { get; set; } /*Base_Damage - number of hits bases will take when attacked, starting value*/
        public int HP { get; set; } /*Bomber_HP - number of hits Bomber Ship will take before being destroyed*/
        public float BaseBombRate { get; set; } /*Bomb_Attack_Speed - number of seconds a Bomber Ship takes to start attacking once stationed over base*/
        public float FireRate { get; set; } /*Bomb_Rate - How often Bomber Ships drops bombs*/
    }



    /// <summary>
    /// NewWave adds one to NumberOf each wave.
    /// </summary>
    struct Attacker
    {
        public int MoveSpeed { get; set; } /*The speed at which the attacking ship moves*/
        public int NumberOf { get; set; } /*Gray_Ships - number of Attacking enemy ships to generate per wave*/
        public int HP { get; set; } /*Gray_HP - Number of hits a Gray_ship will take before being destroyed*/
        public float FireRate { get; set; } /*Gray_Shot_Rate - Maximum rate at which Attacker Ships Fires, minimum fire for Attacker Ships is 1 second (plus random amount)*/
        public float MoveRate { get; set; } /*How often the attacking ship changes direction*/
    }
}
