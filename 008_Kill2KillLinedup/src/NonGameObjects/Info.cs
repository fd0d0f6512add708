/*
 * Holds the game's shared static state: tuning constants, debug switches, per-player key bindings,
 * resolution settings and helper math for field of view, random spread and menu-pixel to GUI
 * conversion. The key bindings are arrays indexed by player number minus one, and the three key
 * helpers map the same numeric IDs 0 to 6 to actions, so menu code can list, read and rebind keys
 * through one ID. The mutable statics are shared by every screen, so a value set in one screen is
 * still there in the next.
 */
using System;
using System.Collections;

using Kill2Kill_Linedup.NonGameObjects.Menu;
using Kill2Kill_Linedup.Screens;

using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Bloom;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Kill2Kill_Linedup.NonGameObjects
{
    /// <summary>
    /// That's where you set your mods and global variables.
    /// </summary>
    public static class Info
    {
        #region Class Methods
        /// <summary>
        /// Scales a 45-degree reference view (half angle pi/8) so that a height of 600 gives
        /// exactly that angle, and returns the result in radians. For 600, atan2(sin 22.5°, cos
        /// 22.5°) is 22.5° and alpha is 45°; for 1200 the half height doubles, theta is about 39.6°
        /// and alpha about 79.3°.
        /// </summary>
        public static float CalculateFieldOfView(float fRectangleHeight)
        {
            //calculating for a rectangle
            double sinAlphaDiv2 = System.Math.Sin(Math.PI / 8);
            double cosAlphaDiv2 = System.Math.Cos(Math.PI / 8);
            double rectangleHalfHeight = sinAlphaDiv2 * fRectangleHeight / 600;
            float theta = (float)(System.Math.Atan2(rectangleHalfHeight, cosAlphaDiv2));
            float alpha = 2 * theta;

            return alpha;
        }
        #endregion

        #region Non-Settings
        public static string strLevelToLoad = "";
        public static Boolean bWasGuideShown = false;
        public static Content objContent = new Content();
        public const bool bSHOWBBOX_GAMEOBJECTS = false;
        public const bool bSHOWBBOX_COMPLEXGAMEOBJECTS = false;
        public const bool bSHOWWALLS = false;
        public const bool bTURNFIXEDFRAMERATEOFF = false;
        public const bool bDISPLAYFRAMERATE = false;
        public const bool bDISPLAYDEBUGINFO = false;
        public const bool bSHOWBACKGROUND = true;
        /// <summary>
        /// Stays null until something assigns it; the splash screen reads it to restore the
        /// original camera.
        /// </summary>
        public static Game1 objGame1 = null;
        public static TimerController objTimerController = new TimerController();
        public static Framerate objFramerate = null;
        public const string strAPP_CONTENTMANAGER = "ApplicationContentManager";

        public const bool bPOPUPGUIDE = true;
        public const float fGENERALSCALING = 0.0276f; //not the editor
        public const float fEDITORGENERALSCALING = 0.027f;  //the editor
        public const float fGRAVITY = 70.0f;
        public const float fMAXFALLSPEED = 60.0f;
        public const float fPLAYERRUNSPEED = 40;
        public const float fPLAYERRUNUPSPEEDFACTOR = 0.7f;
        public const float fPLAYERJUMPSPEED = 40;
        public const bool bELASTICCAMERA = true;
        public const int iMENUIDEALWIDTH = 1024;
        public const int iMENUIDEALHEIGHT = 768;
        public const float fMOVECOLLISIONSTEP = 0.01f;
        public const float fREALDAMAGEFACTOR = 1.5f;
        public const bool bSWITCHWEAPONWHENPISTOL = true;
        /// <summary>
        /// ! Not used anymore, check out the line collision activity code to increase the line length !
        /// 2 is for leaving some space between the player and the wall to be sure the line check will never fails
        ///     + 1 for the blue/orange placement pixel
        ///     + 1 for only putting it at half the bullet speed, etc
        /// 5 --- for slow bullets you'd reduce that size otherwise you risk bullet line length bigger than the wall
        /// </summary>
        public const int iSIZEBULLETCREATIONLINECHECK = 5;
        public const int iSIZEOFWALL = 16;
        public const bool bSPLITSCREENBORDER = true;
        #endregion
        #region Settings
        /// <summary>
        /// Each binding array holds one key per player, with index 0 for player 1 and index 1 for
        /// player 2, so with these arrays GetKeyWithKeyID and SetKeyWithKeyID only accept player
        /// numbers 1 and 2.
        /// </summary>
        public static Keys[] enuKey_PlayerLeft = { Keys.Left, Keys.A };
        public static Keys[] enuKey_PlayerRight = { Keys.Right, Keys.D };
        public static Keys[] enuKey_PlayerUp = { Keys.Up, Keys.W };
        public static Keys[] enuKey_PlayerDown = { Keys.Down, Keys.S };
        public static Keys[] enuKey_PlayerJump = { Keys.RightShift, Keys.T };
        public static Keys[] enuKey_PlayerFire = { Keys.RightControl, Keys.F };
        public static Keys[] enuKey_PlayerWeaponSwitch = { Keys.OemQuestion, Keys.Y };

        /// <summary>
        /// The chosen resolution; the Initial pair is left at zero here until something assigns it.
        /// </summary>
        public static int iSettingResolutionWidth = 1024;
        public static int iSettingResolutionHeight = 768;
        public static int iInitialResolutionWidth;
        public static int iInitialResolutionHeight;
        public static Boolean bSettingFullScreen = false;
        #endregion
        #region Functions
        /// <summary>
        /// Adds three uniform draws, each over a third of the span, so results lie in [fMin, fMax)
        /// and cluster around the middle instead of spreading evenly. With 0 and 3 each draw is in
        /// [0, 1), the sum averages 1.5, and values near 0 or 3 are rare.
        /// </summary>
        public static float GetNormalRandom(float fMin, float fMax)
        {
            float fRange = ((fMax - fMin) / 3);
            return fMin + ((float)FlatRedBallServices.Random.NextDouble() * fRange)
                                + ((float)FlatRedBallServices.Random.NextDouble() * fRange)
                                + ((float)FlatRedBallServices.Random.NextDouble() * fRange);
        }
        /// <summary>
        /// Converts a distance in the 1024-wide menu layout into GUI units, where 512 pixels equal
        /// the camera's XEdge. A position also gets XEdge added: with XEdge 20, pixel 256 gives 10
        /// as a size and 30 as a position.
        /// </summary>
        public static float PixelXToGuiX(FlatRedBall.Camera objCamera, int iPixelX, Boolean bIsPosition)
        {
            float fGuiPosition = 0;
            fGuiPosition = (float)iPixelX * (objCamera.XEdge / ((float)Info.iMENUIDEALWIDTH / 2));
            if (bIsPosition == true)
            {
                fGuiPosition += objCamera.XEdge; //this is because GUI 0 = middle screen !
            }
            return fGuiPosition;
        }
        /// <summary>
        /// Same conversion vertically, with 384 pixels (half of 768) equal to YEdge.
        /// </summary>
        public static float PixelYToGuiY(FlatRedBall.Camera objCamera, int iPixelY, Boolean bIsPosition)
        {
            float fGuiPosition = 0;
            fGuiPosition = (float)iPixelY * (objCamera.YEdge / ((float)Info.iMENUIDEALHEIGHT / 2));
            if (bIsPosition == true)
            {
                fGuiPosition += objCamera.YEdge; //this is because GUI 0 = middle screen !
            }
            return fGuiPosition;
        }
        /// <summary>
        /// Gives the label for a key ID used by GetKeyWithKeyID; any ID outside 0 to 6 returns an
        /// empty string.
        /// </summary>
        public static string KeyIDToString(int iKeyID)
        {
            string str = "";
            if (iKeyID == 0) //right
            {
                str = "move right";
            }
            else if (iKeyID == 1) //left
            {
                str = "move left";
            }
            else if (iKeyID == 2) //up - unused !
            {
                str = "aim up";
            }
            else if (iKeyID == 3) //down - unused !
            {
                str = "aim down";
            }
            else if (iKeyID == 4) //jump
            {
                str = "jump";
            }
            else if (iKeyID == 5) //fire
            {
                str = "fire";
            }
            else if (iKeyID == 6) //weapon switch - unused !
            {
                str = "pickup weapon";
            }

            return str;
        }
        /// <summary>
        /// Looks up the binding array for the ID and indexes it by iPlayerNumber - 1; a player
        /// number past the array length throws, and an unknown ID returns the default Keys value,
        /// which is Keys.None.
        /// </summary>
        public static Keys GetKeyWithKeyID(int iKeyID, int iPlayerNumber)
        {
            if (iKeyID == 0) //right Player 1
            {
                return Info.enuKey_PlayerRight[iPlayerNumber - 1];
            }
            else if (iKeyID == 1) //left Player 1
            {
                return Info.enuKey_PlayerLeft[iPlayerNumber - 1];
            }
            else if (iKeyID == 2) //up Player 1 - unused !
            {
                return Info.enuKey_PlayerUp[iPlayerNumber - 1];
            }
            else if (iKeyID == 3) //down Player 1 - unused !
            {
                return Info.enuKey_PlayerDown[iPlayerNumber - 1];
            }
            else if (iKeyID == 4) //jump Player 1
            {
                return Info.enuKey_PlayerJump[iPlayerNumber - 1];
            }
            else if (iKeyID == 5) //fire Player 1
            {
                return Info.enuKey_PlayerFire[iPlayerNumber - 1];
            }
            else if (iKeyID == 6) //weapon switch Player 1 - unused !
            {
                return Info.enuKey_PlayerWeaponSwitch[iPlayerNumber - 1];
            }

            return new Keys();
        }
        /// <summary>
        /// Mirror of GetKeyWithKeyID that writes the key into the shared array; an unknown ID
        /// changes nothing, and every later lookup sees the new binding.
        /// </summary>
        public static void SetKeyWithKeyID(Keys keyToSet, int iKeyID, int iPlayerNumber)
        {
            if (iKeyID == 0) //right Player 1
            {
                Info.enuKey_PlayerRight[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 1) //left Player 1
            {
                Info.enuKey_PlayerLeft[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 2) //up Player 1 - unused !
            {
                Info.enuKey_PlayerUp[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 3) //down Player 1 - unused !
            {
                Info.enuKey_PlayerDown[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 4) //jump Player 1
            {
                Info.enuKey_PlayerJump[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 5) //fire Player 1
            {
                Info.enuKey_PlayerFire[iPlayerNumber - 1] = keyToSet;
            }
            else if (iKeyID == 6) //weapon switch Player 1 - unused !
            {
                Info.enuKey_PlayerWeaponSwitch[iPlayerNumber - 1] = keyToSet;
            }
        }
        #endregion

        /// <summary>
        /// Maps a level name to a background name; it is created with capacity 1 and grows as
        /// entries are added.
        /// </summary>
        public static Hashtable hshBackgrounds = new Hashtable(1); //levelname, backgroundname
    }
}
