/*
 * Manages the player's held weapon: it keeps three Weapon instances, tracks the selected index and
 * ammo, and drives four sprites attached to the player (front arm, back arm, weapon and muzzle
 * flame). ReportAimDirection sets the facing and rotation of the arm and weapon sprites. Fire
 * later reads that state to pick a shot angle in degrees and to place the flame. Fire passes the
 * shot to the Weapon and plays fire animations; the animation's end calls FireAnimationFinished,
 * which restores textures or falls back to index 0, while HideWeaponFlame is scheduled through the
 * shared timer controller. PlayerRespawn must run before Fire, since PlayerDie leaves the index at
 * -1.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;

namespace Kill2Kill_Linedup.GameObjects.Characters.Weaponry
{
    public class WeaponManager
    {
        #region Enums
        #region Public Enums
        /// <summary>
        /// Ten aim states, five facing right and then five facing left; rightUp is 0, so an unset
        /// aim field starts as rightUp.
        /// </summary>
        public enum enuAimDirection
        {
            rightUp = 0, rightUp45, right, rightDown45, rightDown,
            leftUp, leftUp45, left, leftDown45, leftDown
        }
        #endregion
        #endregion

        #region Fields

        #region Private Fields
        Screens.scrGame objScrGame;

        Player objParentPlayer;
        /// <summary>
        /// Fixed order: index 0 Pistol, 1 Machinegun, 2 Shotgun; iCurrentWeapon and the
        /// SwitchWeapon argument both index into this array.
        /// </summary>
        Weapon[] arrWeapons;
        int iCurrentWeapon;
        /// <summary>
        /// Rounds left for the current weapon; index 0 ignores this count when firing and never
        /// spends it.
        /// </summary>
        int iAmmo;

        /// <summary>
        /// Last aim accepted by ReportAimDirection; Fire maps it to a shot angle.
        /// </summary>
        enuAimDirection enuAD_CurrentAim;

        WorldSprite objFrontArm;
        WorldSprite objBackArm;
        WorldSprite objWeapon;

        WorldSprite objWeaponFlame;

        /// <summary>
        /// True while the aim is a right-facing state; it is passed as bLookRight == false to each
        /// ChangeSprite call and decides when ReportAimDirection mirrors the sprites.
        /// </summary>
        bool bLookRight;

        float fRelativeX, fRelativeY;

        #endregion

        #endregion

        #region Properties

        #region Public Properties

        public int CurrentWeapon_
        {
            get { return iCurrentWeapon; }
        }
        public int Ammo_
        {
            get { return iAmmo; }
        }

        #endregion

        #endregion

        #region Methods

        #region Constructor
        /// <summary>
        /// The colour floats tint only the two arm sprites, by multiplication. Every sprite starts
        /// hidden with the textures of index 0, because iCurrentWeapon is still 0 here;
        /// PlayerRespawn shows them.
        /// </summary>
        public WeaponManager(Screens.scrGame AObjScrGame, Player objPlayer, float fBlue, float fGreen, float fRed)
        {
            objScrGame = AObjScrGame;
            objParentPlayer = objPlayer;

            arrWeapons = new Weapon[] { new Pistol(), new Machinegun(), new Shotgun() };

            bLookRight = true;

            objFrontArm = new WorldSprite(0, 0, arrWeapons[iCurrentWeapon].texFrontArm_)
            {
                Blue = fBlue, Green = fGreen, Red = fRed,
                ColorOperation = ColorOperation.Multiply
            };
            objFrontArm.AttachTo(objParentPlayer, true);
            objFrontArm.RelativeX = fRelativeX; objFrontArm.RelativeY = fRelativeY;
            // The Z offsets order the layers as front arm .0002, weapon .0001, back arm -.0001
            // while facing right.
            objFrontArm.RelativeZ = .0002f;
            objFrontArm.Visible = false;

            objBackArm = new WorldSprite(0, 0, arrWeapons[iCurrentWeapon].texBackArm_)
            {
                Blue = fBlue, Green = fGreen, Red = fRed,
                ColorOperation = ColorOperation.Multiply
            };
            objBackArm.AttachTo(objParentPlayer, true);
            objBackArm.RelativeX = fRelativeX; objBackArm.RelativeY = fRelativeY;
            objBackArm.RelativeZ = -.0001f;
            objBackArm.Visible = false;

            objWeapon = new WorldSprite(0, 0, arrWeapons[iCurrentWeapon].texWeapon_);
            objWeapon.AttachTo(objParentPlayer, true);
            objWeapon.RelativeX = fRelativeX; objWeapon.RelativeY = fRelativeY;
            objWeapon.RelativeZ = .0001f;
            objWeapon.Visible = false;

            objWeaponFlame = new WorldSprite(0, 0, NonGameObjects.Info.objContent.texWeaponFlame0);
            objWeaponFlame.AttachTo(objParentPlayer, true);
            objWeaponFlame.Visible = false;
        }
        #endregion

        #region Destroyer
        /// <summary>
        /// Removes all four sprites; the Weapon objects in arrWeapons are left as they are.
        /// </summary>
        public void Destroy()
        {
            objFrontArm.Destroy();
            objBackArm.Destroy();
            objWeapon.Destroy();

            objWeaponFlame.Destroy();
        }
        #endregion

        #region StateManagement
        public void PlayerDie()
        {
            // -1 marks no weapon while dead; PlayerRespawn must set a valid index before Fire or
            // UpdateTextures index arrWeapons again.
            iCurrentWeapon = -1; iAmmo = -1;

            objFrontArm.Visible = false;
            objBackArm.Visible = false;
            objWeapon.Visible = false;
        }

        public void PlayerRespawn()
        {
            // Resets the facing to right before textures load; if the aim is already right,
            // ReportAimDirection changes nothing.
            ReportAimDirection(enuAimDirection.right);

            // Each respawn gives index 1 (Machinegun) with 20 rounds.
            iCurrentWeapon = 1; iAmmo = 20;

            UpdateTextures();

            objFrontArm.Visible = true;
            objBackArm.Visible = true;
            objWeapon.Visible = true;
        }
        #endregion

        #region Methods
        public void Fire(bool bButtonPressed)
        {
            // This local Weapon shadows the objWeapon sprite field, which the rest of the method
            // reaches as this.objWeapon.
            Weapon objWeapon = arrWeapons[iCurrentWeapon];

            if (objWeapon.bWeaponReady_ == false)
                return;

            // With bButtonPressed false, only automatic weapons keep firing.
            if (bButtonPressed == false && objWeapon.bAutomatic_ == false)
                return;

            // Index 0 may fire with any ammo count, including 0.
            if (iAmmo < 1 && iCurrentWeapon != 0)
                return;

            // Shot angle in degrees counterclockwise from right: up is 90 and down is 270
            // whichever way the player faces, e.g. leftDown45 gives 225.
            int iRotationZ = 0;

            if (enuAD_CurrentAim == enuAimDirection.right)
                iRotationZ = 0;

            else if (enuAD_CurrentAim == enuAimDirection.rightUp45)
                iRotationZ = 45;

            else if (enuAD_CurrentAim == enuAimDirection.rightUp || enuAD_CurrentAim == enuAimDirection.leftUp)
                iRotationZ = 90;

            else if (enuAD_CurrentAim == enuAimDirection.leftUp45)
                iRotationZ = 135;

            else if (enuAD_CurrentAim == enuAimDirection.left)
                iRotationZ = 180;

            else if (enuAD_CurrentAim == enuAimDirection.leftDown45)
                iRotationZ = 225;

            else if (enuAD_CurrentAim == enuAimDirection.leftDown || enuAD_CurrentAim == enuAimDirection.rightDown)
                iRotationZ = 270;

            else if (enuAD_CurrentAim == enuAimDirection.rightDown45)
                iRotationZ = 315;

            // The weapon sprite's world position is the shot origin; a null result means no shot,
            // so no animation, flame or ammo change follows.
            if (objWeapon.Fire(objScrGame, this.objWeapon.X, this.objWeapon.Y,
                iRotationZ, bLookRight, this.objWeapon.RelativeRotationZ, objParentPlayer) == null)
            {
                return;
            }

            this.objFrontArm.ChangeSprite(objWeapon.aniFrontArmFire_, bLookRight == false, null);
            this.objBackArm.ChangeSprite(objWeapon.aniBackArmFire_, bLookRight == false, null);
            // Only the weapon sprite's animation registers FireAnimationFinished as its end
            // handler.
            this.objWeapon.ChangeSprite(objWeapon.aniWeaponFire_, bLookRight == false, new WorldSprite.delAnimationTimerHandler(FireAnimationFinished));

            // The flame offset is the weapon's muzzle offset pushed out by power times .05, e.g.
            // power 10 adds .5 in X.
            FlatRedBall.Math.Geometry.Point ptRelative = new FlatRedBall.Math.Geometry.Point
                (objWeapon.fRelativeX_ + objWeapon.iPower_ * .05f, objWeapon.fRelativeY_);

            // Facing left puts the muzzle on the other side of the mirrored weapon.
            if (bLookRight == false)
                ptRelative.X *= -1;

            // Turns the offset by the weapon sprite's rotation; for right and left aims that
            // rotation is 0, so the offset is left unrotated.
            if (iRotationZ != 0)
                FlatRedBall.Math.MathFunctions.RotatePointAroundPoint(new FlatRedBall.Math.Geometry.Point(0, 0),
                ref ptRelative, this.objWeapon.RelativeRotationZ);

            objWeaponFlame.RelativeX = (float)ptRelative.X + this.objWeapon.RelativeX;
            objWeaponFlame.RelativeY = (float)ptRelative.Y + this.objWeapon.RelativeY;
            objWeaponFlame.RelativeRotationZ = this.objWeapon.RelativeRotationZ;
            // Flame size grows with power, e.g. power 10 gives scale .5.
            objWeaponFlame.ScaleX = objWeaponFlame.ScaleY = objWeapon.iPower_ * .05f;

            // Next(3) returns 0, 1 or 2, picking one of three flame textures at random.
            int iIndexOfFlameTexture = FlatRedBall.FlatRedBallServices.Random.Next(3);

            if (iIndexOfFlameTexture == 0)
                objWeaponFlame.ChangeSprite(NonGameObjects.Info.objContent.texWeaponFlame0, bLookRight == false);

            else if (iIndexOfFlameTexture == 1)
                objWeaponFlame.ChangeSprite(NonGameObjects.Info.objContent.texWeaponFlame1, bLookRight == false);

            if (iIndexOfFlameTexture == 2)
                objWeaponFlame.ChangeSprite(NonGameObjects.Info.objContent.texWeaponFlame2, bLookRight == false);

            objWeaponFlame.Visible = true;

            // The flame is hidden after .02 for automatic weapons and after .05 otherwise.
            NonGameObjects.Info.objTimerController.SubscribeTimer(new NonGameObjects.TimerController.delTimerFinished(HideWeaponFlame), 
                objWeapon.bAutomatic_ ? .02f : .05f, false);

            // Index 0 never spends ammo.
            if (iCurrentWeapon == 0)
                return;

            iAmmo -= 1;
        }

        /// <summary>
        /// Does nothing when the aim is unchanged. Otherwise it sets the facing from the right or
        /// left group, flips the arm and weapon sprites when the side changes, and then gives all
        /// three one shared rotation.
        /// </summary>
        public void ReportAimDirection(enuAimDirection enuAD_NewAim)
        {
            if(enuAD_NewAim != enuAD_CurrentAim)
            {
                bool bLookRight_Old = bLookRight;

                if (enuAD_NewAim == enuAimDirection.right ||
                    enuAD_NewAim == enuAimDirection.rightDown ||
                    enuAD_NewAim == enuAimDirection.rightDown45 ||
                    enuAD_NewAim == enuAimDirection.rightUp ||
                    enuAD_NewAim == enuAimDirection.rightUp45)
                    bLookRight = true;
                else
                    bLookRight = false;

                // A side change mirrors each sprite and negates its X offset. Swapping the back
                // arm and weapon Z and negating the front arm Z reverses the layer order: front
                // arm/weapon/back arm go from .0002/.0001/-.0001 to -.0002/-.0001/.0001.
                if (bLookRight != bLookRight_Old)
                {
                    objFrontArm.Mirror();
                    objFrontArm.RelativeX *= -1;

                    objBackArm.Mirror();
                    objBackArm.RelativeX *= -1;

                    objWeapon.Mirror();
                    objWeapon.RelativeX *= -1;

                    float fTemp = objBackArm.RelativeZ;
                    objBackArm.RelativeZ = objWeapon.RelativeZ;
                    objWeapon.RelativeZ = fTemp;

                    objFrontArm.RelativeZ *= -1;
                }

                // Left-facing aims reuse the angle of the vertically reflected right-facing aim,
                // matching the mirrored sprites; e.g. leftUp45 takes 7π/4 like rightDown45.
                if (enuAD_NewAim == enuAimDirection.rightUp45)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI / 4;

                else if (enuAD_NewAim == enuAimDirection.rightUp)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI / 2;

                else if (enuAD_NewAim == enuAimDirection.rightDown)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI * 3 / 2;

                else if (enuAD_NewAim == enuAimDirection.rightDown45)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI * 7 / 4;

                else if (enuAD_NewAim == enuAimDirection.leftUp)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI * 3 / 2;

                else if (enuAD_NewAim == enuAimDirection.leftUp45)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI * 7 / 4;

                else if (enuAD_NewAim == enuAimDirection.leftDown45)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI / 4;

                else if (enuAD_NewAim == enuAimDirection.leftDown)
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = (float)Math.PI / 2;

                else
                    objFrontArm.RelativeRotationZ = objBackArm.RelativeRotationZ =
                        objWeapon.RelativeRotationZ = 0;


                enuAD_CurrentAim = enuAD_NewAim;
            }
        }

        /// <summary>
        /// iNewWeapon is an index into arrWeapons (0 to 2); the new textures show at once and
        /// iNewAmmo replaces the old count.
        /// </summary>
        public void SwitchWeapon(int iNewWeapon, int iNewAmmo)
        {
            iCurrentWeapon = iNewWeapon;
            iAmmo = iNewAmmo;

            UpdateTextures();
        }

        public void AddAmmo(int iAmountOfAmmo)
        {
            // Adds to whatever weapon is current, including index 0, whose firing ignores ammo.
            iAmmo += iAmountOfAmmo;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the still textures of the current index and keeps the present facing.
        /// </summary>
        private void UpdateTextures()
        {
            objFrontArm.ChangeSprite(arrWeapons[iCurrentWeapon].texFrontArm_, bLookRight == false);
            objBackArm.ChangeSprite(arrWeapons[iCurrentWeapon].texBackArm_, bLookRight == false);
            objWeapon.ChangeSprite(arrWeapons[iCurrentWeapon].texWeapon_, bLookRight == false);
        }
        #endregion

        #region Timer Callbacks
        /// <summary>
        /// With under 1 round left it drops to index 0 with 0 ammo; otherwise it restores the still
        /// textures. For example, the Machinegun's last of 20 rounds brings back the Pistol.
        /// </summary>
        public void FireAnimationFinished(WorldSprite objSprite)
        {
            if (iAmmo < 1)
            {
                this.SwitchWeapon(0, 0);
                return;
            }

            UpdateTextures();
        }
        /// <summary>
        /// Timer callback scheduled by each successful Fire.
        /// </summary>
        private void HideWeaponFlame()
        {
            this.objWeaponFlame.Visible = false;
        }
        #endregion

        #endregion
    }
}
