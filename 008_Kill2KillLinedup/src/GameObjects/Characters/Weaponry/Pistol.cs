/*
 * Defines a single-shot weapon. The constructor fills the inherited Weapon settings, textures and
 * fire animations. Fire lets the base class decide whether a shot happens; it then adds random
 * spread to the direction, spawns a Bullet at the point the base returned and plays a sound.
 */
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using Kill2Kill_Linedup.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Kill2Kill_Linedup.NonGameObjects;
using FlatRedBall;
using FlatRedBall.Audio;

namespace Kill2Kill_Linedup.GameObjects.Characters.Weaponry
{
    class Pistol : Weapon
    {
        /// <summary>
        /// Each bullet gets this value as its damage. It is kept apart from iPower, which is set in
        /// the constructor.
        /// </summary>
        int iDamage = 17;

        public Pistol()
            : base()
        {
            strName = "Pistol";
            bAutomatic = false;
            fAccuracy = 0.99f;
            fChargeTime = 0;
            fRecoverTime = 0.15f;
            iPower = 13;

            fRelativeX = 1.6f;
            fRelativeY = .1f;

            texFrontArm = Info.objContent.texChaFrontArmPistol;
            texBackArm = Info.objContent.texChaBackArmPistol;
            texWeapon = Info.objContent.texChaPistol;

            aniFrontArmFire = Info.objContent.aniChaFrontArmPistolFire;
            aniBackArmFire = Info.objContent.aniChaBackArmPistolFire;
            aniWeaponFire = Info.objContent.aniChaPistolFire;
        }

        public override Point? Fire(scrGame objScrGame, float fX, float fY, float fDirection, bool _bLookRight, float fWeaponDirection, Player objPlayer)
        {           
            // A null result from the base class means no shot happens. No bullet is spawned, no
            // sound plays, and null is passed back to the caller.
            Point? objPointEnd = base.Fire(objScrGame, fX, fY, fDirection, _bLookRight, fWeaponDirection, objPlayer);

            if (objPointEnd != null)
            {
                Point objPointEndActive = objPointEnd.Value;

                // With fAccuracy 0.99, the spread term is (1 - 0.99) * 360 = 3.6. Half of it, 1.8,
                // is subtracted, so the direction changes by the random value minus 1.8.
                fDirection += Info.GetNormalRandom(
                    0, (1 - fAccuracy) * 360)
                    - (1 - fAccuracy) * 360 / 2;

                // The bullet starts at the point returned by the base class and flies along the
                // spread-adjusted direction. It carries the owner's player number.
                new GameObjects.Projectiles.Bullet(
                                                    objScrGame,
                                                    (float)objPointEndActive.X,
                                                    (float)objPointEndActive.Y,
                                                    100,
                                                    fDirection,
                                                    objPlayer.PlayerNumber_,
                                                    iDamage);

                AudioManager.PlaySound("PistolFire");
            }


            return objPointEnd;
        }

    }
}
