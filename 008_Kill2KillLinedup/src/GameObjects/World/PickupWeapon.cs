/*
 * Creates a weapon pickup whose sprite, ammo and respawn time depend on the weapon number and the
 * game's damage mode. The mode sets a multiplier, and the weapon number then scales it and picks
 * the sprite and default ammo. The charge time is then passed to SetRespawnTimer.
 */
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.GameObjects.World
{
    public class PickupWeapon : Pickup
    {
        private int iWeaponNumber;
        private int iAmmo;

        public int WeaponNumber_
        {
            get { return iWeaponNumber; }
        }

        public int Ammo_
        {
            get { return iAmmo; }
        }

        public PickupWeapon(scrGame AObjScrGame, float fX, float fY,
                            int iWeapon, bool bIsOneTimePickup, int iSetAmmo)
            : this(AObjScrGame, fX, fY, iWeapon, bIsOneTimePickup)
        {
            // Runs after the chained constructor, so it replaces the per-weapon default ammo of 20
            // or 10.
            iAmmo = iSetAmmo;
        }

        public PickupWeapon(scrGame AObjScrGame, float fX, float fY,
                            int iWeapon, bool bIsOneTimePickup)
            : base(AObjScrGame, fX, fY, 1.4f, 0.6f, bIsOneTimePickup)
        {
            iWeaponNumber = iWeapon;
            // Respawn time is built by multiplying. A machine gun gives 1 * 2 * 30 = 60 in Veteran
            // mode and 1 * 0.5 * 30 = 15 in Rambo mode. A shotgun in any other mode gives 40.
            fTimeToRespawn = 1;

            if (objScrGame.damageMode_ == Kill2Kill_Linedup.Screens.scrGame.enuDamageMode.Veteran)
            {
                fTimeToRespawn *= 2;
            }
            else if (objScrGame.damageMode_ == Kill2Kill_Linedup.Screens.scrGame.enuDamageMode.Rambo)
            {
                fTimeToRespawn *= .5f;
            }

            float fCharge_Time = 0;
            // Any weapon number other than 1 or 2 keeps ammo 0, the mode-scaled respawn time and
            // charge time 0.
            switch (iWeaponNumber)
            {
                case 1:
                    ChangeSprite(Kill2Kill_Linedup.NonGameObjects.Info
                            .objContent.texPickupMachinegun);
                    fTimeToRespawn *= 30;
                    iAmmo = 20;
                    fCharge_Time = 1;
                    break;
                case 2:
                    ChangeSprite(Kill2Kill_Linedup.NonGameObjects.Info
                            .objContent.texPickupShotgun);
                    fTimeToRespawn *= 40;
                    iAmmo = 10;
                    fCharge_Time = 10;
                    break;
            }

            // One-time pickups pass 0 to SetRespawnTimer, whatever the weapon.
            if (bIsOneTimePickup)
            {
                fCharge_Time = 0;
            }

            SetRespawnTimer(fCharge_Time);
        }
    

    }
}
