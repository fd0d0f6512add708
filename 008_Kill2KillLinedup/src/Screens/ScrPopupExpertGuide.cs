/*
 * Shows a help panel with a title, a note, a guide image, four key-order instructions and a close
 * hint. Initialize marks the guide as shown, saves and disables the GUI, creates every sprite,
 * shape and text, and then calls Reorder to size and place them from the window size. Activity
 * ends the screen on any held key or the left mouse button. Destroy removes everything, turns the
 * GUI back on if it had been on, and runs the callback set through SetCallOnDestroy, but only when
 * the user closed the popup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.Screens
{
	/// <summary>
	/// Expert guide popup
	/// </summary>
	internal class ScrPopupExpertGuide : Screen
	{
        /// <summary>
        /// Callback type for SetCallOnDestroy; while callOnDestroy is null, Destroy calls nothing.
        /// </summary>
        public delegate void VoidNoArguments();
        private VoidNoArguments callOnDestroy = null;
        
        /// <summary>
        /// Separates closing by input from a Destroy that happens any other way; only a close by
        /// input runs callOnDestroy.
        /// </summary>
        private bool bScreenEndedByUser = false; // true - user closed the screen
        private bool bGuiWasOn; // if gui was on before in case we have other gui components
        
		// BG
		private FlatRedBall.Sprite objSpriteBackground;
		private AxisAlignedRectangle objRectBorder;

        // texts
        private Text objTextTitle;
        private Text objTextInfo;
        private Text objTextClose;
        private FlatRedBall.Graphics.Text[] arrTextInstructions;

        // info stuff
        private Sprite objSpriteGuide;

        // menu size (taken up by bg and texts)
        private const int iMENUWIDTH = 450;
        private const int iMENUHEIGHT = 700;

        /// <summary>
        /// Construction
        /// </summary>
        public ScrPopupExpertGuide()
            : base("strScreenPopupExpertGuide")
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            // signify that guide has been shown atleast once ...
            Info.bWasGuideShown = true;

            // remember if gui was on, and turn it off
            bGuiWasOn = FlatRedBall.Gui.GuiManager.IsUIEnabled;
            // The saved value lets Destroy turn the GUI back on only if it was on before.
            FlatRedBall.Gui.GuiManager.IsUIEnabled = false;

            bScreenEndedByUser = false;

            // initialize BG
            objSpriteBackground = SpriteManager.AddSprite(Info.objContent.texSinglePixel);
            objSpriteBackground.Red = 46f / 256;
            objSpriteBackground.Green = 54f / 256;
            objSpriteBackground.Blue = 67f / 256;
            // With ColorOperation.Color the single-pixel texture takes this tint, so once Reorder
            // scales it up it becomes a solid panel.
            objSpriteBackground.ColorOperation = ColorOperation.Color;

            objRectBorder = new AxisAlignedRectangle();
            objRectBorder.Color = Color.White;
            ShapeManager.AddAxisAlignedRectangle(objRectBorder);

            // texts
            objTextTitle = new FlatRedBall.Graphics.Text();
            objTextTitle.Font = Info.objContent.fntMenu1_52;
            objTextTitle.HorizontalAlignment = HorizontalAlignment.Center;
            objTextTitle.VerticalAlignment = VerticalAlignment.Top;
            objTextTitle.DisplayText = "EXPERT GUIDE";
            TextManager.AddText(objTextTitle);

            objTextInfo = new FlatRedBall.Graphics.Text();
            objTextInfo.Font = Info.objContent.fntMenu1_26;
            objTextInfo.Red = objTextInfo.Green = objTextInfo.Blue = 0;
            // Black text: ColorTextureAlpha takes its colour from these values and its alpha from
            // the font texture.
            objTextInfo.ColorOperation = ColorOperation.ColorTextureAlpha;
            objTextInfo.HorizontalAlignment = HorizontalAlignment.Center;
            objTextInfo.VerticalAlignment = VerticalAlignment.Top;
            objTextInfo.DisplayText = "Here's how to do the trick.\nThese instructions count as well for\nmoving LEFT and aiming DOWN";
            TextManager.AddText(objTextInfo);

            objSpriteGuide = FlatRedBall.SpriteManager.AddSprite(Info.objContent.texExpertGuide);

            #region Instructions

            // Fixed at four entries; Reorder and Destroy also loop to 4, so changing the count
            // means changing all three.
            arrTextInstructions = new FlatRedBall.Graphics.Text[4];

            for (int i = 0; i < 4; i++)
            {
                Text temp = new Text();
                temp.Font = Info.objContent.fntMenu1_26;
                temp.HorizontalAlignment = HorizontalAlignment.Left;
                temp.VerticalAlignment = VerticalAlignment.Top;
                TextManager.AddText(temp);
                arrTextInstructions[i] = temp;
            }

            arrTextInstructions[0].DisplayText = "First hold UP\nThen hold RIGHT";
            arrTextInstructions[1].DisplayText = "First hold RIGHT\nThen hold UP";
            arrTextInstructions[2].DisplayText = "First hold RIGHT\nThen hold UP\nThen release RIGHT";
            arrTextInstructions[3].DisplayText = "First hold RIGHT\nThen hold LEFT";

            #endregion

            objTextClose = new FlatRedBall.Graphics.Text();
            objTextClose.Font = Info.objContent.fntMenu1_32;
            objTextClose.HorizontalAlignment = HorizontalAlignment.Center;
            objTextClose.DisplayText = "close [ANY KEY]";
            TextManager.AddText(objTextClose);

            // reorder
            Reorder();
        }

        /// <summary>
        /// Reorders stuff on the screen for formatting
        /// </summary>
        private void Reorder()
        {
            // determine scale of window relative to minimum ...
            float fWScale = System.Math.Min(FlatRedBallServices.ClientWidth / (float)Info.iMENUIDEALWIDTH, 1f);
            // Min with 1 can only shrink: a window half the ideal width gives fWScale 0.5, and a
            // larger window stays at 1.
            float fHScale = System.Math.Min(FlatRedBallServices.ClientHeight / (float)Info.iMENUIDEALHEIGHT, 1f);

            // *** BACKGROUND ***

            // MENU AREA : 450 x 700
            objSpriteBackground.ScaleX = (iMENUWIDTH * 0.5f) * fWScale;
            // FlatRedBall scales are half-extents, so 450 x 700 becomes ScaleX 225 and ScaleY 350
            // at full size.
            objSpriteBackground.ScaleY = (iMENUHEIGHT * 0.5f) * fHScale;
            objSpriteBackground.Z = 0.1f;

            objRectBorder.ScaleX = (iMENUWIDTH * 0.5f - 0.5f) * fWScale;
            // Inset by half a unit so the border sits just inside the background's edge.
            objRectBorder.ScaleY = (iMENUHEIGHT * 0.5f - 0.5f) * fHScale;

            // TITLE
            objTextTitle.Y = (iMENUHEIGHT * 0.5f - 40) * fHScale;
            objTextTitle.Z = 0.11f;
            // SetPixelPerfectScale resets Scale, Spacing and NewLineDistance for the camera, so
            // the multiplications by fWScale must come after it; text size follows width only.
            objTextTitle.SetPixelPerfectScale(SpriteManager.Camera);
            objTextTitle.Scale *= fWScale;
            objTextTitle.Spacing *= fWScale;
            objTextTitle.NewLineDistance *= fWScale;

            // text info
            objTextInfo.Y = (iMENUHEIGHT * 0.5f - 110) * fHScale;
            objTextInfo.Z = 0.11f;
            objTextInfo.SetPixelPerfectScale(SpriteManager.Camera);
            objTextInfo.Scale *= fWScale;
            objTextInfo.Spacing *= fWScale;
            objTextInfo.NewLineDistance *= fWScale;

            objSpriteGuide.X = -100f * fWScale;
            objSpriteGuide.Y = -60f * fHScale;
            objSpriteGuide.Z = 0.11f;
            objSpriteGuide.ScaleX = (objSpriteGuide.Texture.Width / SpriteManager.Camera.PixelsPerUnitAt(objSpriteGuide.Z)) * 0.5f * fWScale;
            // Texture pixels divided by pixels per unit at this depth give the size in units,
            // halved for the half-extent scale; both axes use fWScale, so the image keeps its
            // aspect ratio.
            objSpriteGuide.ScaleY = (objSpriteGuide.Texture.Height / SpriteManager.Camera.PixelsPerUnitAt(objSpriteGuide.Z)) * 0.5f * fWScale;

            float fYMod = 130;
            for (int i = 0; i < 4; i++)
            {
                Text currText = arrTextInstructions[i];

                // Evaluates to 0, so each left-aligned instruction starts at X 0.
                currText.X = (100f - 100f) * fWScale;
                // Rows step down from the origin: Y is 130, 0, -130 and -260 before fHScale is
                // applied.
                currText.Y = (fYMod - (fYMod * i)) * fHScale;
                currText.Z = 0.11f;
                currText.SetPixelPerfectScale(SpriteManager.Camera);
                currText.Scale *= fWScale;
                currText.Spacing *= fWScale;
                currText.NewLineDistance *= fWScale;
            }

            // text close
            objTextClose.Y = -(iMENUHEIGHT * 0.5f - 20) * fHScale;
            objTextClose.Z = 0.11f;
            objTextClose.SetPixelPerfectScale(SpriteManager.Camera);
            objTextClose.Scale *= fWScale;
            objTextClose.Spacing *= fWScale;
            objTextClose.NewLineDistance *= fWScale;
        }

        /// <summary>
        /// Destroys the popup
        /// </summary>
        public override void Destroy()
        {
            // just in case
            if (bGuiWasOn)
            {
                // Only turned back on when Initialize found it on, so a popup opened with the GUI
                // off leaves it off.
                GuiManager.IsUIEnabled = true;
            }

            SpriteManager.RemoveSprite(objSpriteBackground);
            ShapeManager.Remove(objRectBorder);
            TextManager.RemoveText(objTextTitle);
            TextManager.RemoveText(objTextInfo);
            SpriteManager.RemoveSprite(objSpriteGuide);
            for (int i = 0; i < 4; i++)
            {
                TextManager.RemoveText(arrTextInstructions[i]);
            }
            TextManager.RemoveText(objTextClose);
            
            base.Destroy();

            // if a method to call upon destruction was given, then call it
            if (bScreenEndedByUser == true && callOnDestroy != null)
            {
                // Runs last, after this screen's objects are removed and base.Destroy has run.
                callOnDestroy();
            }
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);

            // check for any input on keyboard or mouse, if anything's there, close the screen ...
            bool bInput = false;
            // Reads raw XNA state rather than new presses, so a key still held when the popup
            // opens closes it on the first Activity call.
            Keys [] arrKeys = Microsoft.Xna.Framework.Input.Keyboard.GetState().GetPressedKeys();
            if (arrKeys.Length > 0) {
                for (int i = 0; i < arrKeys.Length; i++)
                {
                    if (arrKeys[i] != Keys.None)
                    {
                        bInput = true; break; 
                    }
                }
            }

            // check mouse clicks
            if (InputManager.Mouse.ButtonDown(FlatRedBall.Input.Mouse.MouseButtons.LeftButton)) {
                bInput = true;
            }

            if (bInput) {
                // Escape is ignored by InputManager for one frame, so the press that closed the
                // popup is not also handled as Escape.
                InputManager.Keyboard.IgnoreKeyForOneFrame(Keys.Escape);
                bScreenEndedByUser = true;
                // bScreenEndedByUser is set before finishing, so the Destroy that follows runs the
                // callback.
                IsActivityFinished = true;
            }
        }

        /// <summary>
        /// Sets method to call upon destruction of this screen
        /// </summary>
        /// <param name="methodToCall">method</param>
        public void SetCallOnDestroy(VoidNoArguments methodToCall)
        {
            // Replaces any earlier callback; passing null disables it.
            callOnDestroy = methodToCall;
        }
	}
}
