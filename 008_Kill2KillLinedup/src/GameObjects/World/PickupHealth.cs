/*
 * Creates a health pickup that restores 30 points unless a different amount is given, and respawns
 * after 30 time units.
 */
using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup.GameObjects.World
{
    public class PickupHealth : Pickup
    {
        int iHealthPoints = 30;

        public int HealthPoints_
        {
            get { return iHealthPoints; }
        }

        /// <summary>
        /// The chained constructor runs first, so the given amount replaces the default of 30 after
        /// the base setup.
        /// </summary>
        public PickupHealth(scrGame AObjScrGame, float fX, float fY, bool bIsOneTimePickup, int iSetHealthPoints)
            : this(AObjScrGame, fX, fY, bIsOneTimePickup)
        {
            iHealthPoints = iSetHealthPoints;
        }
    
        public PickupHealth(scrGame AObjScrGame, float fX, float fY, bool bIsOneTimePickup)
            : base (AObjScrGame, fX, fY,
                    NonGameObjects.Info.objContent.texPickupHealth,
                    .9f, .8f, bIsOneTimePickup)
        {
            fTimeToRespawn = 30;
            // Passes 0 to SetRespawnTimer, while PickupWeapon passes a per-weapon charge time
            // here.
            SetRespawnTimer(0);
        }
    }
}
