/*
 * Builds a one-hit enemy hunter whose timing and speed come from the Seeker data that
 * LoadCarrierData fills in.
 */
namespace Base_Defender.Enitities
{
    using Base_Defender.Data;    

    class Seeker : BaseEnemyHunter
    {
        // Constructor //
        public Seeker()
        {
            // These values are copied at construction, so later data loads do not change Seekers
            // already built.
            FireRate = Global.SeekerData.FireRate;
            MoveRate = Global.SeekerData.MoveRate;
            MoveSpeed = Global.SeekerData.MoveSpeed;
            HuntRate = Global.SeekerData.HuntRate;

            HitPoints = 1;
            ExpPoints = 5; 
        }
    }
}
