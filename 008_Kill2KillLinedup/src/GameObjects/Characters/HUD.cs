using Microsoft.Xna.Framework; 
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math; 

using Kill2Kill_Linedup.Screens;

namespace Kill2Kill_Linedup.GameObjects.Characters
{
    /// <summary>
    /// Almost a UI handler which draws the player's data to the screen
    /// </summary>
    public class HUD : UpdateableGameObject
    {
        //Normal members
        private FlatRedBall.Sprite objHealthBar; 
        /// <summary>
        /// The icon and the ammo text share a fade: a weapon change resets both to full alpha.
        /// </summary>
        private FlatRedBall.Sprite objWeapon; 
        private FlatRedBall.Graphics.Text objAmmoText, objKillsText;
        private Player objPlayer;
        /// <summary>
        /// Starts at 0, so the bar is only drawn once health first differs from 0.
        /// </summary>
        private int iLastRecordedHealth = 0; 
        private float fHealthDesiredAlpha;
        private int iLastRecordedAmmo = 0, iLastRecordedWeapon = 0;
        /// <summary>
        /// Alpha units per second; a fade from 1 down to the 0.5 target takes about half a second.
        /// </summary>
        private float fHUDAlphaRate = 1f;  //1 second to show or hide
        private float fAmmoDesiredAlpha = 0.5f, fWeaponDesiredAlpha = 0.5f;
        /// <summary>
        /// Screen pixels per world unit at the HUD depth, used to turn viewport pixel offsets into
        /// camera-relative units.
        /// </summary>
        private float fPixelsPerUnitAt010;
        private FlatRedBall.Camera objPlayerCamera;
        /// <summary>
        /// Starts at -1 so the first Update always differs and writes the kill text, even at 0
        /// kills.
        /// </summary>
        private int iLastRecordedKill = -1;
        /// <summary>
        /// fKillsAlphaRate is sped up as the player nears the frag limit and is never reset, so the
        /// speed-up lasts for the rest of the match.
        /// </summary>
        private float fKillsDesiredAlpha = 0.5f, fKillsAlphaRate;
        /// <summary>
        /// Once set, the kills text pulses between the two alpha targets instead of settling.
        /// </summary>
        private bool bKillsBouncingAlpha = false;

        //Constructor
        public HUD(Player objParentPlayer) :
            base(objParentPlayer.objScrGame_)
        {
            objPlayerCamera = objParentPlayer.CameraController_.objCamera_;
            objPlayer = objParentPlayer;
            // Copied so the kills fade can be sped up without touching the shared rate.
            fKillsAlphaRate = fHUDAlphaRate;

            //Calculate the pixels-per-unit
            fPixelsPerUnitAt010 = objPlayerCamera.PixelsPerUnitAt(0.01f);

            //Health bar
            objHealthBar = SpriteManager.AddSprite(NonGameObjects.Info.objContent.texSinglePixel, objPlayerCamera.Layer); 
            objHealthBar.X = objPlayerCamera.X;
            objHealthBar.Y = objPlayerCamera.Y;
            objHealthBar.Z = 0.01f;
            // Zero width keeps the bar hidden until the first health change sizes it.
            objHealthBar.ScaleX = 0; 
            objHealthBar.ScaleY = 0.6f; 
            objHealthBar.Alpha = 0;
            objHealthBar.AttachTo(objPlayerCamera, true); 

            //Ammo text
            objAmmoText = TextManager.AddText("", objPlayerCamera);
            objAmmoText.X = objPlayerCamera.X; 
            objAmmoText.Y = objPlayerCamera.Y; 
            objAmmoText.Z = 0.01f; 
            objAmmoText.Font = NonGameObjects.Info.objContent.fntHUD1;
            objAmmoText.SetPixelPerfectScale(objPlayerCamera); 
            objAmmoText.Spacing = 1f; 
            objAmmoText.AttachTo(objPlayerCamera, true); 
            // Offsets are fractions of the viewport size, so each split-screen view keeps the same
            // layout whatever its size.
            objAmmoText.RelativeX = -(objPlayerCamera.DestinationRectangle.Width / 14) / fPixelsPerUnitAt010; 
            objAmmoText.RelativeY = -(objPlayerCamera.DestinationRectangle.Height / 2.2f) / fPixelsPerUnitAt010; 
            objAmmoText.Red = objAmmoText.Green = objAmmoText.Blue = 0; 
            objAmmoText.ColorOperation = FlatRedBall.Graphics.ColorOperation.ColorTextureAlpha;
            objAmmoText.Alpha = 0;
            objAmmoText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Right;
            objAmmoText.AdjustPositionForPixelPerfectDrawing = false;

            //Weapon icon
            objWeapon = SpriteManager.AddSprite(NonGameObjects.Info.objContent.texHUDPistol, objPlayerCamera.Layer);
            objWeapon.X = objPlayerCamera.X;
            objWeapon.Y = objPlayerCamera.Y;
            objWeapon.Z = 0.01f;
            // 0.0276 scales texture pixels to world units; GridController sizes its tiles with the
            // same factor.
            objWeapon.ScaleX = objWeapon.Texture.Width * NonGameObjects.Info.fGENERALSCALING;
            objWeapon.ScaleY = objWeapon.Texture.Height * NonGameObjects.Info.fGENERALSCALING;
            objWeapon.AttachTo(objPlayerCamera, true);
            objWeapon.RelativeY = -(objPlayerCamera.DestinationRectangle.Height / 2.5f) / fPixelsPerUnitAt010;
            objWeapon.Alpha = 0;

            //Kills text
            objKillsText = TextManager.AddText("", objPlayerCamera);
            objKillsText.X = objPlayerCamera.X;
            objKillsText.Y = objPlayerCamera.Y;
            objKillsText.Z = 0.01f;
            objKillsText.Font = NonGameObjects.Info.objContent.fntHUD1;
            objKillsText.SetPixelPerfectScale(objPlayerCamera);
            objKillsText.Spacing = 1f;
            objKillsText.AttachTo(objPlayerCamera, true);
            objKillsText.RelativeX = (objPlayerCamera.DestinationRectangle.Width / 2.3f) / fPixelsPerUnitAt010;
            objKillsText.RelativeY = -(objPlayerCamera.DestinationRectangle.Height / 2.2f) / fPixelsPerUnitAt010;
            objKillsText.Red = objKillsText.Green = objKillsText.Blue = 0;
            objKillsText.ColorOperation = FlatRedBall.Graphics.ColorOperation.ColorTextureAlpha;
            objKillsText.Alpha = 0;
            objKillsText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Right;
            objKillsText.AdjustPositionForPixelPerfectDrawing = false;
        }

        //Destructor
        public override void Destroy()
        {
            //Destroy the health bar
            SpriteManager.RemoveSprite(objHealthBar);

            //Destroy the ammo text
            TextManager.RemoveText(objAmmoText);

            //Destroy the weapon icon
            SpriteManager.RemoveSprite(objWeapon);

            //Destroy the kills text
            TextManager.RemoveText(objKillsText);

            //Base destroy
            base.Destroy();
        }

        public override void Update()
        {
            //Update the health bar
            if (iLastRecordedHealth != objPlayer.Health_) //If health has changed
            {
                //Resize the health bar, remember that the health is between 0 and 100, not 0 and 1, 
                //so health / 25f gives the right proportions
                objHealthBar.ScaleX = objPlayer.Health_ / 25f;

                //Get the bar to appear from left to right as health decreases
                //Because the scale is positive, the sprite will enflate from left to right then, and not from the mid
                objHealthBar.RelativeX = (-objPlayerCamera.DestinationRectangle.Width / 2.3f / fPixelsPerUnitAt010) + objHealthBar.ScaleX;
                objHealthBar.RelativeY = (-objPlayerCamera.DestinationRectangle.Height / 2.1f / fPixelsPerUnitAt010) + objHealthBar.ScaleY;

                //The closer 0 you are, the redder you'll be
                //Green follows the health
                objHealthBar.Green = objPlayer.Health_ / 100f; //Max at 1
                // Red is 0.2 at full health and reaches 1 at health 20 or below; green falls from
                // 1 to 0.
                objHealthBar.Red = System.Math.Min(1.2f - (objPlayer.Health_ / 100f), 1); //Max at 1

                //Draw the bar in plain color
                objHealthBar.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;

                //Health bar appear and update
                objHealthBar.Alpha = 1f;
                // The resting alpha rises as health drops: 100 gives 0.2, 50 gives 0.55, 0 gives
                // 0.9, so low health stays visible.
                fHealthDesiredAlpha = 0.9f - (objPlayer.Health_ * 0.007f);
                objHealthBar.AlphaRate = fHUDAlphaRate * -1f;

                //Update the health recorded
                iLastRecordedHealth = objPlayer.Health_;
            } 

            //Handle alpha down to the semi-transparent state (if need be)
            if (objHealthBar.AlphaRate < 0 && objHealthBar.Alpha <= fHealthDesiredAlpha)
            {
                objHealthBar.Alpha = fHealthDesiredAlpha;
                objHealthBar.AlphaRate = 0;
            }

            //Update the ammo
            if (iLastRecordedAmmo != objPlayer.WeaponManager_.Ammo_) //If ammo has changed
            {
                objAmmoText.DisplayText = objPlayer.WeaponManager_.Ammo_.ToString();

                //Nice "Appear & Update" effect
                //Quick trick to reset the unlimited ammo
                if (objPlayer.WeaponManager_.Ammo_ < 0)
                {
                    objAmmoText.Alpha = 0;
                }
                else if (objPlayer.WeaponManager_.Ammo_ > iLastRecordedAmmo)
                {
                    objAmmoText.Alpha = 1f;
                    objAmmoText.AlphaRate = fHUDAlphaRate * -1f;
                }

                //Update recorded
                iLastRecordedAmmo = objPlayer.WeaponManager_.Ammo_;
            }

            //No ammo text for the pistol
            if (objPlayer.WeaponManager_.CurrentWeapon_ == 0)
            {
                objAmmoText.DisplayText = "";
            }

            //Handle alpha down to the semi-transparent state (if need be)
            if (objAmmoText.AlphaRate < 0 && objAmmoText.Alpha <= fAmmoDesiredAlpha)
            {
                objAmmoText.Alpha = fAmmoDesiredAlpha;
                objAmmoText.AlphaRate = 0;
            }

            //Update the weapon picked up
            if (iLastRecordedWeapon != objPlayer.WeaponManager_.CurrentWeapon_) //If the weapon has changed
            {
                iLastRecordedWeapon = objPlayer.WeaponManager_.CurrentWeapon_;

                //Change the texture
                if (iLastRecordedWeapon == 0) //Pistol
                {
                    objWeapon.Texture = NonGameObjects.Info.objContent.texHUDPistol;
                }
                else if (iLastRecordedWeapon == 1) //Machinegun
                {
                    objWeapon.Texture = NonGameObjects.Info.objContent.texHUDMachinegun;
                }
                else if (iLastRecordedWeapon == 2) //Shotgun
                {
                    objWeapon.Texture = NonGameObjects.Info.objContent.texHUDShotgun;
                }
                // A negative weapon index hides the icon and keeps whatever texture it last had.
                if (iLastRecordedWeapon < 0)
                {
                    objWeapon.Alpha = 0; //Make the thing disappear
                }
                else
                {
                    objWeapon.Alpha = 1;
                    objWeapon.AlphaRate = fHUDAlphaRate * -1f;
                    objAmmoText.Alpha = 1;
                    objAmmoText.AlphaRate = fHUDAlphaRate * -1f;
                }
            }

            //Handle alpha down to the semi-transparent state (if need be)
            if (objWeapon.AlphaRate < 0 && objWeapon.Alpha <= fWeaponDesiredAlpha)
            {
                objWeapon.Alpha = fWeaponDesiredAlpha;
                objWeapon.AlphaRate = 0;
            }

            //Update kills
            if (iLastRecordedKill != objScrGame.PlayerInfos_[objPlayer.PlayerNumber_ - 1].iKills)
            {
                iLastRecordedKill = objScrGame.PlayerInfos_[objPlayer.PlayerNumber_ - 1].iKills;
                objKillsText.DisplayText = iLastRecordedKill.ToString();
                // A frag limit of 0 or less is treated as no limit: only the kill count is shown.
                if (objScrGame.FragLimit_ > 0)
                {
                    objKillsText.DisplayText += " | " + objScrGame.FragLimit_; //Show the number of kills needed
                    // The three checks run in order on one kill count; at most one matches each
                    // time.
                    if (objScrGame.FragLimit_ - objScrGame.PlayerInfos_[objPlayer.PlayerNumber_ - 1].iKills == 2)
                    {
                        //Make the kills display fancier at 2 kills to the winning
                        bKillsBouncingAlpha = true;
                        fKillsAlphaRate *= 1.5f;
                    }
                    if (objScrGame.FragLimit_ - objScrGame.PlayerInfos_[objPlayer.PlayerNumber_ - 1].iKills == 1)
                    {
                        fKillsAlphaRate *= 2;
                    }
                    if (objScrGame.FragLimit_ == objScrGame.PlayerInfos_[objPlayer.PlayerNumber_ - 1].iKills)
                    {
                        // At the limit the rate is 0, so the text stays at full alpha with no
                        // fade.
                        fKillsAlphaRate = 0;
                    }
                }

                //Nice "Appear & Update" effect
                objKillsText.Alpha = 1f;
                objKillsText.AlphaRate = fKillsAlphaRate * -1f;
            }

            //Handle alpha down to the semi-transparent state (if need be)
            if (objKillsText.AlphaRate < 0 && objKillsText.Alpha <= fKillsDesiredAlpha)
            {
                objKillsText.Alpha = fKillsDesiredAlpha;
                if (bKillsBouncingAlpha)
                {
                    // From here the text fades up toward full visibility.
                    objKillsText.AlphaRate = fKillsAlphaRate; //Means we are going from 0 to 1 on visibility
                    fKillsDesiredAlpha = 1;
                }
                else
                {
                    objKillsText.AlphaRate = 0;
                }
            } //Handle alpha up to the desired state (if need be)
            else if (objKillsText.AlphaRate > 0 && objKillsText.Alpha >= fKillsDesiredAlpha)
            {
                objKillsText.Alpha = fKillsDesiredAlpha;
                if (bKillsBouncingAlpha)
                {
                    objKillsText.AlphaRate = fKillsAlphaRate * -1; //Minus one to fade out again
                    fKillsDesiredAlpha = 0;
                }
            }
        }
    }
}
