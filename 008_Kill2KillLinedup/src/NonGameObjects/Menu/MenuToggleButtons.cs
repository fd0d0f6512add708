namespace Kill2Kill_Linedup.NonGameObjects.Menu
{
	using System;
	using System.Linq;

	using FlatRedBall;
	using FlatRedBall.Gui;
	using FlatRedBall.Graphics;

	/// <summary>
	/// Class handling multiple toggle buttons without a possibility to go back to zero (all toggle, never none)
	/// </summary>
	internal class MenuToggleButtons
	{
		/// <summary>
		/// Initializes a new group structure of non-cancelable toggle buttons
		/// </summary>
		/// <param name="objCam">Camera where the buttons will be displayed on</param>
		/// <param name="iX">Overall X-position</param>
		/// <param name="iY">Overall Y-position</param>
		/// <param name="strTitle">Display name</param>
		/// <param name="arrOptions">Options to be displayed shortly</param>
		/// <param name="iInitialOption">Option already activated from the start</param>
		public MenuToggleButtons(Camera objCam, int iX, int iY, string strTitle, string[] arrOptions, int iInitialOption)
			: this(objCam, null, iX, iY, strTitle, arrOptions, iInitialOption) { }

		/// <summary>
		/// Initializes a new group structure of non-cancelable toggle buttons attached to a window
		/// </summary>
		/// <param name="objCam">Camera where the buttons will be displayed on</param>
		/// <param name="objParentWindow">Window attached to, if exists</param>
		/// <param name="iX">Overall X-position</param>
		/// <param name="iY">Overall Y-position</param>
		/// <param name="strTitle">Display name</param>
		/// <param name="arrOptions">Options to be displayed shortly</param>
		/// <param name="iInitialOption">Option already activated from the start</param>
		public MenuToggleButtons(Camera objCam, Window objParentWindow, int iX, int iY, string strTitle, string[] arrOptions, int iInitialOption)
		{
			// Init. Variables
			this.objCamera = objCam;
			// The position is stored so the parameterless ReOrder can reposition the group later.
			this.iX = iX;
			this.iY = iY;
			this.strTitle = strTitle;
			this.arrOptions = arrOptions;

			// Attached already? (Options or credits)
			this.bAttachedToWindow = (objParentWindow != null);

			// Check initial value
			if (iInitialOption >= 0 && iInitialOption <= arrOptions.Length - 1)
			{
				// An index outside the option range falls back to the first option, so one button
				// is always toggled; an empty option array still fails on the toggle below.
				this.iCurrentChoice = iInitialOption;
			}
			else
			{
				this.iCurrentChoice = 0;
			}

			#region #################################
			#region # Create Strings
			#region #################################

			objTextTitle = new Text();
			objTextTitle.Font = Info.objContent.fntMenu1_32;
			objTextTitle.HorizontalAlignment = HorizontalAlignment.Center;
			objTextTitle.VerticalAlignment = VerticalAlignment.Center;
			objTextTitle.DisplayText = strTitle;
			TextManager.AddText(objTextTitle);

			#endregion
			#endregion
			#endregion


			#region #################################
			#region # Create Buttons
			#region #################################

			arrButtons = new ToggleButton[arrOptions.Length];

			for (int i = 0; i < arrButtons.Length; i++)
			{
				// Parameters
				ToggleButton tgb = new ToggleButton(GuiManager.Cursor);
				tgb.Click += OnButtonClick;
				tgb.RollingOn += OnButtonRollOn;
				tgb.RollingOff += OnButtonRollOff;
				// Unselected and not hovered buttons stay at this alpha; the roll handlers and the
				// click handler switch between it, 1 and 0.8.
				tgb.Alpha = fButtonInitialAlpha; // a little transparent at the beginning
				// The button name holds its index as text, which OnButtonClick parses back to find
				// the new choice.
				tgb.Name = i.ToString();
				tgb.Text = arrOptions[i];

				// Display
				if (objParentWindow != null) { objParentWindow.AddWindow(tgb); }
				else { GuiManager.AddWindow(tgb); }
				arrButtons[i] = tgb;
			}

			// Set the initial choice
			ReOrder(iX, iY, 1, 1);
			arrButtons[iCurrentChoice].Toggle();
			arrButtons[iCurrentChoice].Enabled = false;

			#endregion
			#endregion
			#endregion
		}

		/// <summary>
		/// Removes all entries from the screen
		/// </summary>
		public void Destroy()
		{
			TextManager.RemoveText(objTextTitle);

			for (int i = 0; i < arrButtons.Length; i++)
			{
				GuiManager.RemoveWindow(arrButtons[i]);
			}
		}

		/// <summary>
		/// Reaccomodates the selection menu in the middle again
		/// </summary>
		public void ReOrder()
		{
			ReOrder(iX, iY, fScaleFactorX, fScaleFactorY);
		}

		/// <summary>
		/// Vertically reorders the options list from a new top position
		/// </summary>
		/// <param name="iNewX">New X-position</param>
		/// <param name="iNewY">New Y-position</param>
		/// <param name="fScaleFactorX">New X-scale factor</param>
		/// <param name="fScaleFactorY">New Y-scale factor</param>
		public void ReOrder(int iNewX, int iNewY, float fScaleFactorX, float fScaleFactorY)
		{
			// Save variables
			this.iX = iNewX;
			this.iY = iNewY;
			this.fScaleFactorX = fScaleFactorX;
			this.fScaleFactorY = fScaleFactorY;

			// Title Text
			objTextTitle.X = iNewX * fScaleFactorX;
			// Only the title X is scaled by the factor; Y adds the scaled 15 pixel offset to the
			// unscaled position.
			objTextTitle.Y = iNewY + 15 * fScaleFactorY;
			// Pixel perfect scale is reset before multiplying, so repeated ReOrder calls do not
			// compound the scale factor.
			objTextTitle.SetPixelPerfectScale(objCamera);
			objTextTitle.Scale *= fScaleFactorX;
			objTextTitle.Spacing *= fScaleFactorX;
			objTextTitle.NewLineDistance *= fScaleFactorX;

			// Buttons
			for (int i = 0; i < arrButtons.Length; i++)
			{
				ToggleButton objButtonCurrent = arrButtons[i];

				if (bAttachedToWindow == true)
				{
					objButtonCurrent.X = iNewX;
					// Inside a window buttons are 3.5 units apart; on the screen they are 35
					// pixels apart, starting 20 pixels below the given top.
					objButtonCurrent.Y = iNewY + 3.5f * i;
				}
				else
				{
					objButtonCurrent.X = Info.PixelXToGuiX(objCamera, iNewX, true);
					objButtonCurrent.Y = Info.PixelYToGuiY(objCamera, -iNewY + 20 + 35 * i, true);
				}

				// The GUI scale is a half extent, so halving turns a 130 by 30 pixel button into
				// its scale values.
				objButtonCurrent.ScaleX = Info.PixelXToGuiX(objCamera, 130, false) * 0.5f;
				objButtonCurrent.ScaleY = Info.PixelYToGuiY(objCamera, 30, false) * 0.5f;
			}
		}

		/// <summary>
		/// Gets the current selected option index, starting at 0 to be the first one
		/// </summary>
		public int currentChoice { get { return iCurrentChoice; } }

		#region #################################
		#region # Events
		#region #################################

		// Button hit
		private void OnButtonClick(Window objWindow)
		{
			// Set new option
			iCurrentChoice = Int32.Parse(objWindow.Name);
			// The clicked button is disabled so it cannot be clicked off again; this keeps exactly
			// one option selected.
			objWindow.Enabled = false;
			objWindow.Alpha = fButtonInitialAlpha + 0.2f;

			// Untoggle the former option
			for (int i = 0; i < arrButtons.Length; i++)
			{
				// Every other pressed button is released and enabled again, so the previous choice
				// can be picked again.
				if (i != iCurrentChoice && arrButtons[i].IsPressed == true)
				{
					ToggleButton objButtonCurrent = arrButtons[i];
					objButtonCurrent.Enabled = true;
					objButtonCurrent.IsPressed = false;
					objButtonCurrent.Alpha = fButtonInitialAlpha;
				}
			}

			// Make sure the position is up-to-date
			ReOrder();
		}

		// Rolled on
		private void OnButtonRollOn(Window objWindow)
		{
			if (objWindow.Enabled == true) { objWindow.Alpha = 1f; }
		}

		// Rolled off
		private void OnButtonRollOff(Window objWindow)
		{
			if (objWindow.Enabled == true) { objWindow.Alpha = fButtonInitialAlpha; }
		}

		#endregion
		#endregion
		#endregion

		// General buttons settings
		private float fButtonInitialAlpha = 0.6f;

		#region #################################
		#region # Variables
		#region #################################

		#region # General variables

		// Position variables and scale factors
		private int iX;
		private int iY;
		private float fScaleFactorX;
		private float fScaleFactorY;

		// Overall structure handling
		private bool bAttachedToWindow;

		// Further camera needed already for resizing
		private Camera objCamera;

		#endregion

		#region # Content variables

		// Texts
		private string strTitle;
		private string[] arrOptions;
		private int iCurrentChoice;
		private Text objTextTitle;

		// Buttons
		private ToggleButton[] arrButtons;

		#endregion

		#endregion
		#endregion
		#endregion
	}
}
