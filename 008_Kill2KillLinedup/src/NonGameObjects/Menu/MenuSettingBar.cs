/*
 * Builds one menu row for choosing a setting: a title, a grey box with the current value and two
 * GUI buttons that step through either a list of strings or an integer range. The constructors
 * store the mode and its data, then Initialize clamps the starting choice, registers the texts,
 * box and buttons with FlatRedBall's managers and lays them out. Clicks change the choice with
 * wraparound and call ReOrder, which redraws the value and repositions everything from the stored
 * position and scale; Destroy must be called to take the pieces out of the managers.
 */
using System;
using System.Collections.Generic;

using FlatRedBall;

using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;

namespace Kill2Kill_Linedup.NonGameObjects.Menu
{
    public class MenuSettingBar
    {
        #region Enums
        /// <summary>
        /// Enabled shows buttons and box; Disabled hides the buttons and leaves the box as it was;
        /// Hide hides both buttons and box. The title and value text stay visible in every state.
        /// </summary>
        public enum enuSettingBarState
        {
            Disabled,
            Enabled,
            Hide
        }
        private enum enuTypeSettingBar
        {
            Text,
            Numeric
        }
        #endregion

        #region Variables
        /// <summary>
        /// Position and scale are kept so the parameterless ReOrder can redo the layout after a
        /// click or state change.
        /// </summary>
        private int iX;
        private int iY;
        private float fScaleFactorX;
        private float fScaleFactorY;

        private FlatRedBall.Camera objCamera;
        private enuTypeSettingBar type;
        private enuSettingBarState currentState = enuSettingBarState.Enabled;

        private string strTitle;
        private string[] arrTextOptions;

        /// <summary>
        /// Bounds and step are used only by numeric bars; iCurrentChoice is the value itself for
        /// numeric bars and an index into arrTextOptions for text bars.
        /// </summary>
        private int iLowerBound;
        private int iUpperBound;
        private int iStep;
        private int iCurrentChoice;
        private bool bZeroMeansNone;

        private Text objTextTitle;
        private Text objTextSetting;
        private AxisAlignedRectangle objBox;

        private Button objButtonLeft;
        private Button objButtonRight;
        /// <summary>
        /// Buttons rest at this alpha and go to 1 while the cursor is over them.
        /// </summary>
        private float fButtonInitialAlpha = 0.6f;
        #endregion

        #region Constructors
        public MenuSettingBar(FlatRedBall.Camera objCam, int iX, int iY, string strTitle, string[] arrTextOptions, int iInitialOption)
        {
            this.type = enuTypeSettingBar.Text;
            this.arrTextOptions = arrTextOptions;
            this.Initialize(objCam, iX, iY, strTitle, iInitialOption);
        }
        public MenuSettingBar(FlatRedBall.Camera objCam, int iX, int iY, string strTitle, int iLowerBound, int iUpperBound, int iStep, int iInitialOption)
        {
            this.type = enuTypeSettingBar.Numeric;
            this.iLowerBound = iLowerBound;
            this.iUpperBound = iUpperBound;
            this.iStep = iStep;
            this.Initialize(objCam, iX, iY, strTitle, iInitialOption);
        }
        #endregion
        #region Specific Methods
        private void Initialize(FlatRedBall.Camera objCam, int iX, int iY, string strTitle, int iInitialOption)
        {
            this.objCamera = objCam;
            this.iX = iX;
            this.iY = iY;
            this.strTitle = strTitle;

            // An out-of-range starting option falls back to the lower bound or to index 0: a
            // numeric bar from 1 to 10 given 15 starts at 1, and a text bar with 3 options given 5
            // starts at 0.
            if ((this.type == enuTypeSettingBar.Numeric && (iInitialOption >= this.iLowerBound && iInitialOption <= this.iUpperBound)) ||
                (this.type == enuTypeSettingBar.Text && (iInitialOption >= 0 && iInitialOption <= this.arrTextOptions.Length - 1)))
            {
                this.iCurrentChoice = iInitialOption;
            }
            else if (this.type == enuTypeSettingBar.Numeric)
            {
                this.iCurrentChoice = this.iLowerBound;
            }
            else
            {
                this.iCurrentChoice = 0;
            }



            this.objTextTitle = new Text();
            this.objTextTitle.Font = Info.objContent.fntMenu1_32;
            this.objTextTitle.HorizontalAlignment = HorizontalAlignment.Center;
            this.objTextTitle.VerticalAlignment = VerticalAlignment.Center;
            this.objTextTitle.DisplayText = strTitle;
            TextManager.AddText(this.objTextTitle);

            this.objTextSetting = new Text();
            this.objTextSetting.Font = Info.objContent.fntMenu1_26;
            this.objTextSetting.Red = 100f / 256f;
            this.objTextSetting.Green = 100f / 256f;
            this.objTextSetting.Blue = 100f / 256f;
            this.objTextSetting.ColorOperation = ColorOperation.ColorTextureAlpha;
            this.objTextSetting.HorizontalAlignment = HorizontalAlignment.Center;
            this.objTextSetting.VerticalAlignment = VerticalAlignment.Center;
            TextManager.AddText(this.objTextSetting);

            this.objBox = new AxisAlignedRectangle();
            this.objBox.Color = new Microsoft.Xna.Framework.Color(100f / 256f, 100f / 256f, 100f / 256f);
            ShapeManager.AddAxisAlignedRectangle(this.objBox);

            // Both buttons share the roll-over handlers, which use the window argument to tell
            // them apart.
            this.objButtonLeft = GuiManager.AddButton();
            this.objButtonLeft.Click += new GuiMessage(this.OnButtonLeftClick);
            this.objButtonLeft.RollingOn += new GuiMessage(this.OnButtonRollOn);
            this.objButtonLeft.RollingOff += new GuiMessage(this.OnButtonRollOff);
            this.objButtonLeft.Alpha = this.fButtonInitialAlpha;
            this.objButtonLeft.Text = this.type == enuTypeSettingBar.Numeric ? "-": "<";

            this.objButtonRight = GuiManager.AddButton();
            this.objButtonRight.Click += new GuiMessage(this.OnButtonRightClick);
            this.objButtonRight.RollingOn += new GuiMessage(this.OnButtonRollOn);
            this.objButtonRight.RollingOff += new GuiMessage(this.OnButtonRollOff);
            this.objButtonRight.Alpha = this.fButtonInitialAlpha;
            this.objButtonRight.Text = this.type == enuTypeSettingBar.Numeric ? "+" : ">";

            // This call also stores scale 1 for the parameterless ReOrder, since the scale fields
            // otherwise start at 0.
            this.ReOrder(iX, iY, 1f, 1f);
        }
        /// <summary>
        /// Unregisters all five pieces; without it the texts, box and buttons stay in the managers
        /// after the menu is gone.
        /// </summary>
        public void Destroy()
        {
            TextManager.RemoveText(this.objTextTitle);
            TextManager.RemoveText(this.objTextSetting);
            ShapeManager.Remove(this.objBox);

            GuiManager.RemoveWindow(this.objButtonLeft);
            GuiManager.RemoveWindow(this.objButtonRight);
        }
        public void ReOrder()
        {
            this.ReOrder(this.iX, this.iY, this.fScaleFactorX, this.fScaleFactorY);
        }
        /// <summary>
        /// Texts and box are placed in world units from the pixel position times the scale factors,
        /// with the title 15 above and the value and box 15 below; the buttons instead go through
        /// the Info pixel-to-GUI helpers, 100 pixels to each side, with Y negated.
        /// </summary>
        public void ReOrder(int iNewX, int iNewY, float fScaleFactorX, float fScaleFactorY)
        {
            this.iX = iNewX;
            this.iY = iNewY;
            this.fScaleFactorX = fScaleFactorX;
            this.fScaleFactorY = fScaleFactorY;

            //title
            this.objTextTitle.X = iNewX * fScaleFactorX;
            this.objTextTitle.Y = (iNewY + 15) * fScaleFactorY;
            // Multiplying right after SetPixelPerfectScale scales from the camera's pixel-perfect
            // size on every call.
            this.objTextTitle.SetPixelPerfectScale(this.objCamera);
            this.objTextTitle.Scale *= fScaleFactorX;
            this.objTextTitle.Spacing *= fScaleFactorX;
            this.objTextTitle.NewLineDistance *= fScaleFactorX;

            //setting
            this.objTextSetting.X = iNewX * fScaleFactorX;
            this.objTextSetting.Y = (iNewY - 15) * fScaleFactorY;
            this.objTextSetting.DisplayText = ((this.type == enuTypeSettingBar.Numeric) ? this.iCurrentChoice.ToString() : this.arrTextOptions[this.iCurrentChoice]);
            // A numeric zero shows as None when SetZeroMeansNone(true) was called, and as 0
            // otherwise.
            if (this.currentChoice == 0 && this.type == enuTypeSettingBar.Numeric)
            {
                this.objTextSetting.DisplayText = bZeroMeansNone ? "None" : "0";
            }
            this.objTextSetting.SetPixelPerfectScale(this.objCamera);
            this.objTextSetting.Scale *= fScaleFactorX;
            this.objTextSetting.Spacing *= fScaleFactorX;
            this.objTextSetting.NewLineDistance *= fScaleFactorX;

            //textbox
            this.objBox.X = iNewX * fScaleFactorX;
            this.objBox.Y = (iNewY - 15) * fScaleFactorY;
            // Box half-sizes of 80 by 12 give a 160 by 24 area at scale 1.
            this.objBox.ScaleX = 80f * fScaleFactorX;
            this.objBox.ScaleY = 12f * fScaleFactorY;

            this.objButtonLeft.X = Info.PixelXToGuiX(this.objCamera, iNewX - 100, true);
            this.objButtonLeft.Y = Info.PixelYToGuiY(this.objCamera, -iNewY + 15, true);
            // Scale is a half-size, so halving 30 by 20 pixels gives a button 30 by 20 menu pixels
            // in GUI units.
            this.objButtonLeft.ScaleX = Info.PixelXToGuiX(this.objCamera, 30, false) * 0.5f;
            this.objButtonLeft.ScaleY = Info.PixelYToGuiY(this.objCamera, 20, false) * 0.5f;
            this.objButtonLeft.Visible = (this.currentState == enuSettingBarState.Enabled);

            this.objButtonRight.X = Info.PixelXToGuiX(this.objCamera, iNewX + 100, true);
            this.objButtonRight.Y = Info.PixelYToGuiY(this.objCamera, -iNewY + 15, true);
            this.objButtonRight.ScaleX = Info.PixelXToGuiX(this.objCamera, 30, false) * 0.5f;
            this.objButtonRight.ScaleY = Info.PixelYToGuiY(this.objCamera, 20, false) * 0.5f;
            this.objButtonRight.Visible = (this.currentState == enuSettingBarState.Enabled);

            if (this.currentState == enuSettingBarState.Hide)
            {
                this.objBox.Visible = false;
                return;
            }
            if (this.currentState == enuSettingBarState.Enabled)
            {
                this.objBox.Visible = true;
            }
        }
        private void OnButtonLeftClick(Window objWindow)
        {
            // Steps down by iStep or by one item; going below the range wraps to the top end
            // instead of carrying the remainder: 0 to 100 by 10 at 0 goes to -10, then to 100.
            this.iCurrentChoice -= this.type == enuTypeSettingBar.Numeric ? this.iStep : 1;
            if (this.type == enuTypeSettingBar.Numeric && this.iCurrentChoice < this.iLowerBound)
            {
                this.iCurrentChoice = this.iUpperBound;
            }
            else if (this.type == enuTypeSettingBar.Text && this.iCurrentChoice < 0)
            {
                this.iCurrentChoice = this.arrTextOptions.Length - 1;
            }

            this.ReOrder();
        }
        private void OnButtonRightClick(Window objWindow)
        {
            // Same in the other direction: 0 to 100 by 10 at 95 goes to 105, then back to 0.
            this.iCurrentChoice += this.type == enuTypeSettingBar.Numeric ? this.iStep : 1;
            if (this.type == enuTypeSettingBar.Numeric && this.iCurrentChoice > this.iUpperBound)
            {
                this.iCurrentChoice = this.iLowerBound;
            }
            else if (this.type == enuTypeSettingBar.Text && this.iCurrentChoice > this.arrTextOptions.Length - 1)
            {
                this.iCurrentChoice = 0;
            }

            this.ReOrder();
        }
        private void OnButtonRollOn(Window objWindow)
        {
            objWindow.Alpha = 1f;
        }
        private void OnButtonRollOff(Window objWindow)
        {
            objWindow.Alpha = this.fButtonInitialAlpha;
        }
        /// <summary>
        /// Lays the bar out again at once so button and box visibility match the new state.
        /// </summary>
        public void SetState(enuSettingBarState newState)
        {
            this.currentState = newState;
            this.ReOrder();
        }
        /// <summary>
        /// Out-of-range values are ignored, and no ReOrder happens here, so the shown value only
        /// updates on the next layout.
        /// </summary>
        public void SetCurrentChoice(int iChoiceToSet)
        {
            if (
                ((this.type == enuTypeSettingBar.Numeric) && (iChoiceToSet >= this.iLowerBound && iChoiceToSet <= this.iUpperBound)) ||
                (this.type == enuTypeSettingBar.Text && (iChoiceToSet >= 0 && iChoiceToSet < this.arrTextOptions.Length))
                )
            {
                this.iCurrentChoice = iChoiceToSet;
            }            
        }
        /// <summary>
        /// Lays the bar out again only when the flag changes, which refreshes a displayed zero.
        /// </summary>
        public void SetZeroMeansNone(Boolean bValue)
        {
            if (this.bZeroMeansNone != bValue)
            {
                this.bZeroMeansNone = bValue;
                this.ReOrder();
            }
        }

        #region Properties
        public int currentChoice
        {
            get
            {
                return this.iCurrentChoice;
            }
        }
        /// <summary>
        /// Returns an empty string when the choice is past the end of the list; numeric bars never
        /// set arrTextOptions, so this is for text bars.
        /// </summary>
        public string currentTextChoice
        {
            get
            {
                if (arrTextOptions.Length > this.iCurrentChoice)
                {
                    return this.arrTextOptions[this.iCurrentChoice];
                }

                return "";
            }
        }
        #endregion

        #endregion
    }
}
