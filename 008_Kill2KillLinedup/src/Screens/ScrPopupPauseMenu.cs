using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Kill2Kill_Linedup.Screens
{
    /// <summary>
    /// Pause or round-over popup drawn through its own camera over the game. Nothing responds to
    /// keys until SetupPauseMenu has run, since that is what sets the callbacks and turns the menu
    /// active.
    /// </summary>
    class ScrPopupPauseMenu : Screen
    {
        #region Constants
        const string strCONTENTMANAGER = "strPopupPauseMenu"; // Name of the content manager
        const int iMENUWIDTH = 400; // Width of the menu
        const int iMENUHEIGHT = 370; // Height of the menu
        #endregion
        #region Delegates
        public delegate void CallBackFunction(Screen objCallingScreen); // Store the delegate/callback function
        #endregion
        #region Declarations (objects / variables)
        /// <summary>
        /// False until SetupPauseMenu runs, so Activity never calls a callback that has not been
        /// assigned yet.
        /// </summary>
        bool bActive;
        bool bIsGameFinished;
        scrGame objScrGame; // Store scrGame object so we can restart it
        FlatRedBall.Camera objCamera; // Store camera for this screen
        FlatRedBall.Sprite objSpriteBackground; // Store background for the pause menu
        FlatRedBall.Math.Geometry.AxisAlignedRectangle objRectBorder; // Store border rectangle
        FlatRedBall.Graphics.Text objTextTitle; // Store game title
        FlatRedBall.Graphics.Text objTextKills; // Store 'Kills' textfield
        FlatRedBall.Graphics.Text objTextDeaths; // Store 'Deaths' textfield
        FlatRedBall.Graphics.Text[] arrTextPlayerNames; // Store player name textfields
        FlatRedBall.Graphics.Text[] arrTextPlayerKills; // Store player kills textfields
        FlatRedBall.Graphics.Text[] arrTextPlayerDeaths; // Store player deaths textfields
        FlatRedBall.Graphics.Text objTextOptions; // Store list of menu options
        FlatRedBall.Graphics.Text objTextTip; // Store quitting tip
        CallBackFunction callOnResume; // Method call to call when 'resume' is clicked
        CallBackFunction callOnRestart; // Method call to call when 'restart' is clicked
        CallBackFunction callOnExit; // Method call to call when 'exit' is clicked
        #endregion

        public ScrPopupPauseMenu()
            : base(strCONTENTMANAGER)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Reset on every Initialize so a reused screen ignores input until it is set up again.
            bActive = false;
            bIsGameFinished = false;

            // Create the camera we'll use
            objCamera = new FlatRedBall.Camera(strCONTENTMANAGER);

            // Get a copy of the game camara, and save it (for restoring the game camara later)
            NonGameObjects.Info.objGame1.OriginalCamSave.SetCamera(objCamera);

            // Set the desination: we want to center the camera and use the width/height defined for the menu
						objCamera.DestinationRectangle = new Microsoft.Xna.Framework.Rectangle(
							FlatRedBall.FlatRedBallServices.ClientWidth / 2 - iMENUWIDTH / 2, 
							FlatRedBall.FlatRedBallServices.ClientHeight / 2 - iMENUHEIGHT / 2, 
							iMENUWIDTH, iMENUHEIGHT);
            // Make sure it's rendered in 2D, not 3D
            objCamera.Orthogonal = true;
            // This will be used to center it (since the camera in 2D 'centers' on 0, 0 instead of the upper left)
            objCamera.OrthogonalWidth = iMENUWIDTH;
            // With the orthogonal size equal to the destination size, one world unit maps to one
            // screen pixel, so the menu layout below can use pixel offsets from the centre.
            objCamera.OrthogonalHeight = iMENUHEIGHT;
            // We don't need it to handle any world stuff
            objCamera.DrawsWorld = false;

            // Add it to the list of cameras
            FlatRedBall.SpriteManager.Cameras.Add(objCamera);

            // Create background
            objSpriteBackground = FlatRedBall.SpriteManager.AddSprite(
                NonGameObjects.Info.objContent.texSinglePixel, objCamera.Layer); // Use the blank pixel texture
            // The single-pixel texture is stretched to cover the menu by the scale set in Reorder.
            objSpriteBackground.Alpha = 0.9f; // Make slightly see-through
            
            // Create border rectangle
            objRectBorder = new FlatRedBall.Math.Geometry.AxisAlignedRectangle();
            objRectBorder.Color = new Color(255, 255, 255);
            FlatRedBall.Math.Geometry.ShapeManager.AddAxisAlignedRectangle(objRectBorder);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(objRectBorder, objCamera.Layer);

            // Create game title text
            objTextTitle = new FlatRedBall.Graphics.Text();
            objTextTitle.Font = NonGameObjects.Info.objContent.fntMenu1_52;
            objTextTitle.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            objTextTitle.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Center;
            FlatRedBall.Graphics.TextManager.AddText(objTextTitle, objCamera.Layer);

            // Create 'Kills' text
            objTextKills = new FlatRedBall.Graphics.Text();
            objTextKills.Font = NonGameObjects.Info.objContent.fntMenu1_26;
            objTextKills.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            // 0.2734375 is 70/256; with Multiply this darkens the font colour to a grey header
            // tone.
            objTextKills.Red = 0.2734375f;
            objTextKills.Green = 0.2734375f;
            objTextKills.Blue = 0.2734375f;
            objTextKills.ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;
            objTextKills.DisplayText = "Kills";
            FlatRedBall.Graphics.TextManager.AddText(objTextKills, objCamera.Layer);

            // Create 'Deaths' text
            objTextDeaths = new FlatRedBall.Graphics.Text();
            objTextDeaths.Font = NonGameObjects.Info.objContent.fntMenu1_26;
            objTextDeaths.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            objTextDeaths.Red = 0.2734375f;
            objTextDeaths.Green = 0.2734375f;
            objTextDeaths.Blue = 0.2734375f;
            objTextDeaths.ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;
            objTextDeaths.DisplayText = "Deaths";
            FlatRedBall.Graphics.TextManager.AddText(objTextDeaths, objCamera.Layer);

            // Create player score texts
            arrTextPlayerNames = new FlatRedBall.Graphics.Text[2];
            arrTextPlayerKills = new FlatRedBall.Graphics.Text[2];
            arrTextPlayerDeaths = new FlatRedBall.Graphics.Text[2];
            for (int i = 0; i < 2; i++)
            {
                arrTextPlayerNames[i] = new FlatRedBall.Graphics.Text();
                FlatRedBall.Graphics.TextManager.AddText(arrTextPlayerNames[i], objCamera.Layer);
                arrTextPlayerKills[i] = new FlatRedBall.Graphics.Text();
                FlatRedBall.Graphics.TextManager.AddText(arrTextPlayerKills[i], objCamera.Layer);
                arrTextPlayerDeaths[i] = new FlatRedBall.Graphics.Text();
                FlatRedBall.Graphics.TextManager.AddText(arrTextPlayerDeaths[i], objCamera.Layer);
            }
    
            // Create option texts
            objTextOptions = new FlatRedBall.Graphics.Text();
            objTextOptions.Font = NonGameObjects.Info.objContent.fntMenu1_32;
            objTextOptions.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            FlatRedBall.Graphics.TextManager.AddText(objTextOptions, objCamera.Layer);

            // Create quit tip text
            objTextTip = new FlatRedBall.Graphics.Text();
            objTextTip.Font = NonGameObjects.Info.objContent.fntMenu1_26;
            objTextTip.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            // 30/256, darker still than the headers, so the tip reads as secondary text.
            objTextTip.Red = 0.1171875f;
            objTextTip.Green = 0.1171875f;
            objTextTip.Blue = 0.1171875f;
            objTextTip.ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;
            objTextTip.DisplayText = "tip: hold down escape to quit immediately";
            FlatRedBall.Graphics.TextManager.AddText(objTextTip, objCamera.Layer);

            // Positions and scales are set here once; SetupPauseMenu calls Reorder again after the
            // texts change.
            Reorder(); // Arrange the rectangles etc
        }
        #region Reorder
        /// <summary>
        /// Places every element relative to the camera centre at 0,0. FlatRedBall scales are
        /// half-sizes, so a scale of 200 spans the full 400-pixel width.
        /// </summary>
        private void Reorder()
        {
            // Background
            objSpriteBackground.ScaleX = iMENUWIDTH / 2;
            objSpriteBackground.ScaleY = iMENUHEIGHT / 2;
            // Border
            objRectBorder.ScaleX = iMENUWIDTH / 2 - 0.5f;
            objRectBorder.ScaleY = iMENUHEIGHT / 2 - 0.5f;
            // Game title
            objTextTitle.X = 0;
            objTextTitle.Y = 150;
            objTextTitle.SetPixelPerfectScale(objCamera);
            // Scoreboard
            int iPlayerColX = -150; // Column holding player names
										int iPlayerRowY = 90; // Row holding player names
										int iKillsColDist = 90; // Distance between columns of 'kills'
										int iDeathsColDist = 90; // Distance between columns of 'deaths'
                    int iPlayerRowDist = 25; // Distance between rows of players
            // Kills column at -150 + 90*2 = 30, deaths at -150 + 90*3 = 120. The player rows must
            // use the same sums to stay under their headers.
            objTextKills.X = iPlayerColX + iKillsColDist * 2;
            objTextKills.Y = iPlayerRowY;
            objTextKills.SetPixelPerfectScale(objCamera);
            objTextDeaths.X = iPlayerColX + iDeathsColDist * 3;
            objTextDeaths.Y = iPlayerRowY;
            objTextDeaths.SetPixelPerfectScale(objCamera);
            for (int i = 0; i < 2; i++)
            {
                arrTextPlayerNames[i].X = iPlayerColX;
                // Row 0 sits at 90 - 25 = 65 and row 1 at 40, just under the header row at 90.
                arrTextPlayerNames[i].Y = iPlayerRowY - iPlayerRowDist * (i+1);
                arrTextPlayerNames[i].SetPixelPerfectScale(objCamera);
                arrTextPlayerKills[i].X = iPlayerColX + iKillsColDist * 2;
                arrTextPlayerKills[i].Y = iPlayerRowY - iPlayerRowDist * (i + 1);
                arrTextPlayerKills[i].SetPixelPerfectScale(objCamera);
                arrTextPlayerDeaths[i].X = iPlayerColX + iDeathsColDist * 3; ;
                arrTextPlayerDeaths[i].Y = iPlayerRowY - iPlayerRowDist * (i + 1);
                arrTextPlayerDeaths[i].SetPixelPerfectScale(objCamera);
            }
            // Options
            objTextOptions.Y = -60;
            objTextOptions.SetPixelPerfectScale(objCamera);
            // Quit tip
            objTextTip.Y = -160;
            objTextTip.SetPixelPerfectScale(objCamera);
        }
        #endregion
        #region SetupPauseMenu
        /// <summary>
        /// Must be called before the menu reacts to keys. It reads both entries of PlayerInfos_, so
        /// the game screen must hold at least two players.
        /// </summary>
        public void SetupPauseMenu(scrGame objScrGame, bool bIsGameFinished, CallBackFunction toCallOnResume, CallBackFunction toCallOnRestart, CallBackFunction toCallOnExit)
        {
            this.objScrGame = objScrGame;
            this.bIsGameFinished = bIsGameFinished;
            this.callOnResume = toCallOnResume;
            this.callOnRestart = toCallOnRestart;
            this.callOnExit = toCallOnExit;

            // Changes the texts
            if (bIsGameFinished)
            {
                objTextTitle.DisplayText = "FRAG LIMIT HIT";
                // The leading newline leaves an empty first line where the resume entry would be,
                // keeping restart and exit at the same height in both menus.
                objTextOptions.DisplayText = "\nrestart [R]\nexit [ESC] / [Q]";
            }
            else
            {
                objTextTitle.DisplayText = "GAME MENU";
                objTextOptions.DisplayText = "resume [ESC]\nrestart [R]\nexit [Q]";
            }

            // Sets the correct player order
            int[] arrPlayerIndexes = new int[] {0, 1}; // Default order (if both have equal scores)
            // Ranks by kills, then by fewer deaths. A full tie keeps player 1 on top. Example: 5/3
            // against 5/2 puts player 2 first.
            if (objScrGame.PlayerInfos_[0].iKills < objScrGame.PlayerInfos_[1].iKills 
                || (objScrGame.PlayerInfos_[0].iKills == objScrGame.PlayerInfos_[1].iKills && objScrGame.PlayerInfos_[0].iDeaths > objScrGame.PlayerInfos_[1].iDeaths))
            { // If player 1 has less kills than player 2 (or has the same amount of kills but more deaths)
                arrPlayerIndexes[0] = 1;
                arrPlayerIndexes[1] = 0;
            }

            // Show the players kill/death scores
            for (int i = 0; i < 2; i++)
            {
                // Show the players names
                this.arrTextPlayerNames[i].Font = NonGameObjects.Info.objContent.fntMenu1_26;
                this.arrTextPlayerNames[i].HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
                // arrPlayerIndexes maps the display row to the player, so names, colours and
                // scores all follow the ranked order.
                this.arrTextPlayerNames[i].DisplayText = "PLAYER " + (arrPlayerIndexes[i]+1);
                if (arrPlayerIndexes[i] == 0)
                {
                    // 0.25 * 1.6 = 0.4 red with Multiply tints player 1's name red; player 2 gets
                    // the same value in green.
                    this.arrTextPlayerNames[i].Red = 0.25f * 1.6f;
                    this.arrTextPlayerNames[i].Green = 0f * 1.6f;
                    this.arrTextPlayerNames[i].Blue = 0f * 1.6f;
                }
                else
                {
                    this.arrTextPlayerNames[i].Red = 0f * 1.6f;
                    this.arrTextPlayerNames[i].Green = 0.25f * 1.6f;
                    this.arrTextPlayerNames[i].Blue = 0f * 1.6f;
                }
                this.arrTextPlayerNames[i].ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;

                // Show how many times they got kills/deaths
                this.arrTextPlayerKills[i].Font = NonGameObjects.Info.objContent.fntMenu1_26;
                this.arrTextPlayerKills[i].HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
                this.arrTextPlayerKills[i].Red = 0.1953125f;
                this.arrTextPlayerKills[i].Green = 0.1953125f;
                this.arrTextPlayerKills[i].Blue = 0.1953125f;
                this.arrTextPlayerKills[i].ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;
                this.arrTextPlayerKills[i].DisplayText = "" + this.objScrGame.PlayerInfos_[arrPlayerIndexes[i]].iKills;
                this.arrTextPlayerDeaths[i].Font = NonGameObjects.Info.objContent.fntMenu1_26;
                this.arrTextPlayerDeaths[i].HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
                this.arrTextPlayerDeaths[i].Red = 0.1953125f;
                this.arrTextPlayerDeaths[i].Green = 0.1953125f;
                this.arrTextPlayerDeaths[i].Blue = 0.1953125f;
                this.arrTextPlayerDeaths[i].ColorOperation = FlatRedBall.Graphics.ColorOperation.Multiply;
                this.arrTextPlayerDeaths[i].DisplayText = "" + this.objScrGame.PlayerInfos_[arrPlayerIndexes[i]].iDeaths;
            }
            this.Reorder();

            // Set last so input is only handled once texts, order and callbacks are all in place.
            this.bActive = true;
        }
        #endregion
        #region Destroy
        /// <summary>
        /// Everything added to the managers in Initialize is removed here; an element added there
        /// without a matching remove would stay on screen after the menu closes.
        /// </summary>
        public override void Destroy()
        {
            FlatRedBall.SpriteManager.Cameras.Remove(objCamera);

            FlatRedBall.SpriteManager.RemoveSprite(objSpriteBackground);
            FlatRedBall.Math.Geometry.ShapeManager.Remove(objRectBorder);
            FlatRedBall.Graphics.TextManager.RemoveText(objTextTitle);

            FlatRedBall.Graphics.TextManager.RemoveText(objTextKills);
            FlatRedBall.Graphics.TextManager.RemoveText(objTextDeaths);
            for (int i = 0; i < 2; i++)
            {
                FlatRedBall.Graphics.TextManager.RemoveText(arrTextPlayerNames[i]);
                FlatRedBall.Graphics.TextManager.RemoveText(arrTextPlayerKills[i]);
                FlatRedBall.Graphics.TextManager.RemoveText(arrTextPlayerDeaths[i]);
            }
            FlatRedBall.Graphics.TextManager.RemoveText(objTextOptions);
            FlatRedBall.Graphics.TextManager.RemoveText(objTextTip);

            base.Destroy();
        }
        #endregion
        #region Activity
        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            if (bActive)
            {
                // Handle input
                if (InputManager.Keyboard.KeyPushed(Keys.Escape)) // ESC Key pressed
                {
                    // On the round-over menu there is nothing to resume, so ESC exits, as the
                    // options text shows.
                    if (bIsGameFinished)
                    {
                        callOnExit(this); // Exit the game
                    }
                    else
                    {
                        this.callOnResume(this); // Resume regular menu
                    }
                }
                // The checks are separate ifs, not else-ifs, so several keys pushed in one frame
                // can each fire their callback.
                if (InputManager.Keyboard.KeyPushed(Keys.R)) // 'R' Key pressed
                {
                    this.callOnRestart(this); // Restart the game
                }
                if (InputManager.Keyboard.KeyPushed(Keys.Q)) // 'Q' Key pressed
                {
                    callOnExit(this); // Exit the game
                }
            }
        }
        #endregion
    }
}
