/*
 * Runs the between-waves shop screen. Initialize adds two title sprites and lays out the texts.
 * DoesPlayerPurchas then attaches click handlers to the buttons the player can afford at that
 * moment. ShowText prints the player's stats and places each button, and it autosaves the first
 * time the screen is entered. Every click handler changes the shared Data.GlobalData state and
 * calls ShowText again, so the labels and positions follow the new credit balance. Activity polls
 * for Enter, which clears the wave-screen flag and hands control to GameScreen. Destroy removes
 * every button, text and sprite the screen created.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;

using FlatRedBall.Gui;
#endregion

namespace Base_Defender.Screens.UIScreens
{
	public class NewWaveScreen : Screen
	    {
			FlatRedBall.Sprite sTitle;
			FlatRedBall.Sprite sNewWave;

			/// <summary>
			/// The texts and buttons are created as field initializers, so they already exist when
			/// the screen object is constructed, before Initialize runs.
			/// </summary>
			FlatRedBall.Graphics.Text text1 = FlatRedBall.Graphics.TextManager.AddText("");
			FlatRedBall.Graphics.Text text2 = FlatRedBall.Graphics.TextManager.AddText("");
			FlatRedBall.Graphics.Text text3 = FlatRedBall.Graphics.TextManager.AddText("");

			FlatRedBall.Gui.Button buttonBaseOne = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseTwo = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseThree = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseFour = FlatRedBall.Gui.GuiManager.AddButton();

			FlatRedBall.Gui.Button buttonBaseShieldOne = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseShieldTwo = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseShieldThree = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonBaseShieldFour = FlatRedBall.Gui.GuiManager.AddButton();

			FlatRedBall.Gui.Button buttonReplaceBaseOne = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonReplaceBaseTwo = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonReplaceBaseThree = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonReplaceBaseFour = FlatRedBall.Gui.GuiManager.AddButton();

			FlatRedBall.Gui.Button buttonPlayerShield = FlatRedBall.Gui.GuiManager.AddButton();
			FlatRedBall.Gui.Button buttonPlayerDrone = FlatRedBall.Gui.GuiManager.AddButton();

			public NewWaveScreen()
				: base("NewWaveScreen")
			{

			}

		    #region Methods

			/// <summary>
			/// Setting both IsActivityFinished and NextScreen tells the Screen base class to end
			/// this screen and load the named one.
			/// </summary>
			private void ActivityIsOver(string NextScreen)
			{
				this.IsActivityFinished = true;
				this.NextScreen = NextScreen;
			}

			private void StartGame()
			{
				// Passes the type's full name because NextScreen identifies the next screen by
				// name.
				ActivityIsOver(typeof(GameScreen).FullName);
			}

			/// <summary>
			/// Builds a fresh GameData and writes it as XML to AutoSave.xml. The file holds
			/// whatever the GameData constructor collects.
			/// </summary>
			private void AutoSave()
			{
				Data.GameData data = new Base_Defender.Data.GameData();
				FlatRedBall.IO.FileManager.XmlSerialize<Base_Defender.Data.GameData>(data, "AutoSave.xml");
			}

			private void GetKeyInput()
			{
				// KeyPushed is true only on the frame Enter goes down, so holding the key does not
				// trigger the transition on every frame.
				if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter))
				{
					// Clears the flag before leaving, so the next visit to this screen counts as a
					// new wave screen and autosaves again.
					Data.GlobalData.OnWaveScreen = false;
					StartGame();
				}
			}

			private void NewText()
			{
				// Resetting the camera to X 0 keeps the fixed text and button coordinates below in
				// view, whatever camera position the previous screen left.
				FlatRedBall.SpriteManager.Camera.X = 0;
				text1.Y = 130;
				text1.X = -30;
				text2.Y = -150;
				text3.Y = -180;
				text2.X = -300;
				text3.X = -300;

				// These four base-shield buttons and the two player buttons start at a negative Y.
				// UpdateButtonText moves each one to Y 2 or 6 when its offer applies.
				buttonPlayerDrone.Y = -1;
				buttonPlayerShield.Y = -1;
				
				buttonBaseShieldOne.Y = -1;
				buttonBaseShieldTwo.Y = -1;
				buttonBaseShieldThree.Y = -1;
				buttonBaseShieldFour.Y = -1;
			}

			private void ShowText()
			{
				// GameWave is shown plus one. For example, a stored GameWave of 2 prints "Wave:
				// 3".
				text2.DisplayText = "Wave: " + (Data.GlobalData.GameWave + 1) + " Shield: " + Data.GlobalData.PlayerShield
					+ "% Armor: " + Data.GlobalData.PlayerArmor + " Super Bombs: " + Data.GlobalData.PlayerSmartBombs
					+ " Experience Points: " + Data.GlobalData.PlayerExpPoints + " Credits: " + Data.GlobalData.PlayerCredits;

				text3.DisplayText = "Hit 'Enter' to continue or 'Esc' to exit. Game has been saved.";

				// Refreshes the button labels and positions after the text, so every click that
				// changes GlobalData updates both at once.
				UpdateButtonText();
			}

			/// <summary>
			/// Decides for each button whether its offer applies right now. It then either sets the
			/// label and moves the button to its row (Y 2 or 6) or sends it to a negative Y. Bases
			/// one and two share row 2, bases three and four share row 6, and the player shield and
			/// drone use rows 2 and 6 at X 110.
			/// </summary>
			private void UpdateButtonText()
			{
				//PlayerSheild
				if (Data.GlobalData.PlayerShield < 100 && Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.PlayerShield) * 2)
				{
					buttonPlayerShield.Text = "Player " + Data.GlobalData.PlayerShield + " Shield";
					buttonPlayerShield.Y = 2;
				}
				else
				{
					buttonPlayerShield.Y = -2;
				}

				//PlayerDrone
				if (Data.GlobalData.PlayerHasDrone == false && Data.GlobalData.PlayerCredits >= 400)
				{
					buttonPlayerDrone.Text = "Buy Drone for 400";
					buttonPlayerDrone.Y = 6;
				}
				else
				{
					buttonPlayerDrone.Y = -2;
				}

				//BaseOne
				if (Data.GlobalData.BaseHitPoints[0] < 100 && Data.GlobalData.BaseHitPoints[0] > 0 &&
					(100 - Data.GlobalData.BaseHitPoints[0]) <= Data.GlobalData.PlayerCredits)
				{
					buttonBaseOne.Text = "Base One " + Data.GlobalData.BaseHitPoints[0] + " Points";
					buttonBaseOne.Y = 2;
				}
				else
				{
					buttonBaseOne.Y = -2;
				}

				//BaseTwo
				if (Data.GlobalData.BaseHitPoints[1] < 100 && Data.GlobalData.BaseHitPoints[1] > 0
					&& (100 - Data.GlobalData.BaseHitPoints[1]) <= Data.GlobalData.PlayerCredits)
				{
					buttonBaseTwo.Text = "Base Two " + Data.GlobalData.BaseHitPoints[1] + " Points";
					buttonBaseTwo.Y = 2;
				}
				else
				{
					buttonBaseTwo.Y = -2;
				}

				//BaseThree
				if (Data.GlobalData.BaseHitPoints[2] < 100 && Data.GlobalData.BaseHitPoints[2] > 0
					&& (100 - Data.GlobalData.BaseHitPoints[2]) <= Data.GlobalData.PlayerCredits)
				{
					buttonBaseThree.Text = "Base Three " + Data.GlobalData.BaseHitPoints[2] + " Points";
					buttonBaseThree.Y = 6;
				}
				else
				{
					buttonBaseThree.Y = -2;
				}

				//BaseFour
				if (Data.GlobalData.BaseHitPoints[3] < 100 && Data.GlobalData.BaseHitPoints[3] > 0
					&& (100 - Data.GlobalData.BaseHitPoints[3]) <= Data.GlobalData.PlayerCredits)
				{
					buttonBaseFour.Text = "Base Four " + Data.GlobalData.BaseHitPoints[3] + " Points";
					buttonBaseFour.Y = 6;
				}
				else
				{
					buttonBaseFour.Y = -2;
				}

				//BaseOne
				if (Data.GlobalData.BaseHitPoints[0] > 0)
				{
					if (Data.GlobalData.BaseHasShield[0] == false && Data.GlobalData.PlayerCredits >= 300)
					{
						buttonBaseShieldOne.Text = "Buy shield for Base One";
						buttonBaseShieldOne.Y = 2;
					}
					else
					{
						buttonBaseShieldOne.Y = -1;
					}

					//BaseShield
					if (Data.GlobalData.BaseHasShield[0] == true &&
						Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.BaseShield[0]) * 2 &&
						Data.GlobalData.BaseShield[0] < 100)
					{
						buttonBaseShieldOne.Text = "Base One " + Data.GlobalData.BaseShield[0] + " Shield";
						buttonBaseShieldOne.Y = 2;
					}

					buttonReplaceBaseOne.Y = -2;
				}
				else
				{
					// A base with HP 0 or below can only be replaced, and that needs 500 credits.
					if (Data.GlobalData.PlayerCredits >= 500)
					{
						buttonReplaceBaseOne.Text = "Replace Base One for 500";
						buttonReplaceBaseOne.Y = 2;
					}
					else
					{
						buttonReplaceBaseOne.Y = -2;
					}
				}
				//BaseTwo
				if (Data.GlobalData.BaseHitPoints[1] > 0)
				{
					if (Data.GlobalData.BaseHasShield[1] == false && Data.GlobalData.PlayerCredits >= 300)
					{
						buttonBaseShieldTwo.Text = "Buy Shield for Base Two";
						buttonBaseShieldTwo.Y = 2;
					}
					else
					{
						buttonBaseShieldTwo.Y = -1;
					}
					//BaseTwoShield
					if (Data.GlobalData.BaseHasShield[1] == true &&
						Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.BaseShield[1]) * 2 &&
						Data.GlobalData.BaseShield[1] < 100)
					{
						buttonBaseShieldTwo.Text = "Base Two " + Data.GlobalData.BaseShield[1] + " Shield";
						buttonBaseShieldTwo.Y = 2;
					}
					
					buttonReplaceBaseTwo.Y = -2;
				}
				else
				{
					if (Data.GlobalData.PlayerCredits >= 500)
					{
						buttonReplaceBaseTwo.Text = "Replace Base Two for 500";
						buttonReplaceBaseTwo.Y = 2;
					}
					else
					{
						buttonReplaceBaseTwo.Y = -2;
					}
				}
				//BaseThree
				if (Data.GlobalData.BaseHitPoints[2] > 0)
				{
					if (Data.GlobalData.BaseHasShield[2] == false && Data.GlobalData.PlayerCredits >= 300)
					{
						buttonBaseShieldThree.Text = "Buy shield for Base Three";
						buttonBaseShieldThree.Y = 6;
					}
					else
					{
						buttonBaseShieldThree.Y = -1;
					}

					//BaseThreeShield
					if (Data.GlobalData.BaseHasShield[2] == true &&
						Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.BaseShield[2]) * 2 &&
						Data.GlobalData.BaseShield[2] < 100)
					{

						buttonBaseShieldThree.Text = "Base Three " + Data.GlobalData.BaseShield[2] + " Shield";
						buttonBaseShieldThree.Y = 6;
					}

					buttonReplaceBaseThree.Y = -2;
				}
				else
				{
					if (Data.GlobalData.PlayerCredits >= 500)
					{
						buttonReplaceBaseThree.Text = "Replace Base Three for 500";
						buttonReplaceBaseThree.Y = 6;
					}
					else
					{
						buttonReplaceBaseThree.Y = -2;
					}
				}

				//BaseFour
				if (Data.GlobalData.BaseHitPoints[3] > 0)
				{
					if (Data.GlobalData.BaseHasShield[3] == false && Data.GlobalData.PlayerCredits >= 300)
					{
						buttonBaseShieldFour.Text = "Buy shield for Base Four";
						buttonBaseShieldFour.Y = 6;
					}
					else
					{
						// Unlike the other three base-shield buttons, this else branch uses Y -2
						// rather than -1.
						buttonBaseShieldFour.Y = -2;
					}

					//BaseFourShield
					if (Data.GlobalData.BaseHasShield[3] == true &&
						Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.BaseShield[3]) * 2 &&
						Data.GlobalData.BaseShield[3] < 100)
					{

						buttonBaseShieldFour.Text = "Base Four " + Data.GlobalData.BaseShield[3] + " Shield";
						buttonBaseShieldFour.Y = 6;
					}

					buttonReplaceBaseFour.Y = -2;
				}
				else
				{
					if (Data.GlobalData.PlayerCredits >= 500)
					{
						buttonReplaceBaseFour.Text = "Replace Base Four for 500";
						buttonReplaceBaseFour.Y = 6;
					}
					else
					{
						buttonReplaceBaseFour.Y = -2;
					}
				}
				
			}

			private void DoesPlayerLevelUp()
			{
				if (Data.GlobalData.PlayerSkillPoints > 1)
				{
					
				}		
			}

			/// <summary>
			/// Runs once from Initialize. Each check uses the credit balance at that moment to
			/// decide which button groups get sized, placed and given a Click handler. A group
			/// skipped here has no handler for the rest of the screen's life, even if
			/// UpdateButtonText later places its buttons in a row. Calling this again would attach
			/// each handler a second time.
			/// </summary>
			private void DoesPlayerPurchas()
			{
				if (Data.GlobalData.PlayerCredits >= 10)
				{
					PlayerRepairBase();
				}

				// Base-shield handlers are attached only once GameWave is above 2 and the player
				// has at least 20 credits.
				if (Data.GlobalData.GameWave > 2 && Data.GlobalData.PlayerCredits >= 20)
				{
					PlayerBuyBaseShield();
				}

				if (Data.GlobalData.PlayerCredits >= (100 - Data.GlobalData.PlayerShield) * 2 &&
					Data.GlobalData.PlayerShield < 100)
				{
					PlayerRepairShield();
				}

				if (Data.GlobalData.PlayerCredits >= 400)
				{
					PlayerBuyDrone();
				}

				if (Data.GlobalData.PlayerCredits >= 500)
				{
					PlayerReplaceBase();
				}


			}

			/// <summary>
			/// Replace buttons share their X positions (12 and 34) with the repair buttons. Only
			/// one of the two is placed in a row at a time, because a base is either standing or
			/// destroyed.
			/// </summary>
			private void PlayerReplaceBase()
			{
				//One
				buttonReplaceBaseOne.ScaleX = 11;
				buttonReplaceBaseOne.X = 12;
				// This Y is only a starting value. ShowText, which runs right after
				// DoesPlayerPurchas in Initialize, sets the final position.
				buttonReplaceBaseOne.Y = -2;
				buttonReplaceBaseOne.Click += new GuiMessage(buttonPlayerBaseOne_Click);

				//Two
				buttonReplaceBaseTwo.ScaleX = 11;
				buttonReplaceBaseTwo.X = 34;
				buttonReplaceBaseTwo.Y = -2;
				buttonReplaceBaseTwo.Click += new GuiMessage(buttonPlayerBaseTwo_Click);

				//Three
				buttonReplaceBaseThree.ScaleX = 11;
				buttonReplaceBaseThree.X = 12;
				buttonReplaceBaseThree.Y = -2;
				buttonReplaceBaseThree.Click += new GuiMessage(buttonPlayerBaseThree_Click);

				//Four
				buttonReplaceBaseFour.ScaleX = 11;
				buttonReplaceBaseFour.X = 34;
				buttonReplaceBaseFour.Y = -2;
				buttonReplaceBaseFour.Click += new GuiMessage(buttonPlayerBaseFour_Click);
			}

			private void PlayerRepairShield()
			{
				buttonPlayerShield.ScaleX = 8;
				buttonPlayerShield.X = 110;
				buttonPlayerShield.Y = -2;
				buttonPlayerShield.Click += new GuiMessage(buttonPlayerShield_Click);
			}

			private void PlayerBuyDrone()
			{
				buttonPlayerDrone.ScaleX = 8;
				buttonPlayerDrone.X = 110;
				buttonPlayerDrone.Y = -2;
				buttonPlayerDrone.Click += new GuiMessage(buttonPlayerDrone_Click);
			}

			/// <summary>
			/// Repair buttons use a slightly smaller ScaleX (10) than the replace buttons (11) at
			/// the same X positions.
			/// </summary>
			private void PlayerRepairBase()
			{
				//One
				buttonBaseOne.ScaleX = 10;
				buttonBaseOne.X = 12;
				buttonBaseOne.Y = -2;
				buttonBaseOne.Click += new GuiMessage(buttonBaseOne_Click);

				//Two
				buttonBaseTwo.ScaleX = 10;
				buttonBaseTwo.X = 34;
				buttonBaseTwo.Y = -2;
				buttonBaseTwo.Click += new GuiMessage(buttonBaseTwo_Click);

				//Three
				buttonBaseThree.ScaleX = 10;
				buttonBaseThree.X = 12;
				buttonBaseThree.Y = -2;
				buttonBaseThree.Click += new GuiMessage(buttonBaseThree_Click);

				//Four
				buttonBaseFour.ScaleX = 10;
				buttonBaseFour.X = 34;
				buttonBaseFour.Y = -2;
				buttonBaseFour.Click += new GuiMessage(buttonBaseFour_Click);
			}

			private void PlayerBuyBaseShield()
			{
				//One
				buttonBaseShieldOne.ScaleX = 11;
				buttonBaseShieldOne.X = 58;
				buttonBaseShieldOne.Y = -2;
				buttonBaseShieldOne.Click += new GuiMessage(buttonBaseShieldOne_Click);

				//Two
				buttonBaseShieldTwo.ScaleX = 11;
				buttonBaseShieldTwo.X = 82;
				buttonBaseShieldTwo.Y = -2;
				buttonBaseShieldTwo.Click += new GuiMessage(buttonBaseShieldTwo_Click);

				//Three
				buttonBaseShieldThree.ScaleX = 11;
				buttonBaseShieldThree.X = 58;
				buttonBaseShieldThree.Y = -2;
				buttonBaseShieldThree.Click += new GuiMessage(buttonBaseShieldThree_Click);

				//Four
				buttonBaseShieldFour.ScaleX = 11;
				buttonBaseShieldFour.X = 82;
				buttonBaseShieldFour.Y = -2;
				buttonBaseShieldFour.Click += new GuiMessage(buttonBaseShieldFour_Click);
			}

			#region Button Click Events
			/// <summary>
			/// Restores base index 0 through GlobalData.BaseReplaced, then refreshes, so the repair
			/// and shield offers for that base can appear in place of the replace button.
			/// </summary>
			public void buttonPlayerBaseOne_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseReplaced(0);
				ShowText();
			}

			public void buttonPlayerBaseTwo_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseReplaced(1);
				ShowText();
			}

			public void buttonPlayerBaseThree_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseReplaced(2);
				ShowText();
			}

			public void buttonPlayerBaseFour_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseReplaced(3);
				ShowText();
			}

			public void buttonPlayerShield_Click(FlatRedBall.Gui.Window callingWindow)
			{
				// Recharges exactly the missing amount. A shield at 70 is asked for 30 points.
				Data.GlobalData.PlayerShieldRecharge(100 - Data.GlobalData.PlayerShield);
				ShowText();
			}

			public void buttonPlayerDrone_Click(FlatRedBall.Gui.Window callingWindow)
			{
				// Repeats the ownership check inside the handler, so a second click after the
				// purchase does nothing. The drone is granted before the 400 credits are deducted.
				if (Data.GlobalData.PlayerHasDrone == false)
				{
					Data.GlobalData.PlayerGotDrone();
					Data.GlobalData.PlayerPurchased(400);
					ShowText();
				}
			}

			public void buttonBaseOne_Click(FlatRedBall.Gui.Window callingWindow)
			{
				// Asks for exactly the missing hit points. A base at HP 65 is repaired by 35.
				Data.GlobalData.BaseRepair(0, 100 - Data.GlobalData.BaseHitPoints[0]);
				ShowText();
			}

			public void buttonBaseTwo_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseRepair(1, 100 - Data.GlobalData.BaseHitPoints[1]);
				ShowText();
			}

			public void buttonBaseThree_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseRepair(2, 100 - Data.GlobalData.BaseHitPoints[2]);
				ShowText();
			}

			public void buttonBaseFour_Click(FlatRedBall.Gui.Window callingWindow)
			{
				Data.GlobalData.BaseRepair(3, 100 - Data.GlobalData.BaseHitPoints[3]);
				ShowText();
			}

			public void buttonBaseShieldOne_Click(FlatRedBall.Gui.Window callingWindow)
			{
				// If no shield is owned and at least 300 credits are available, this deducts 100
				// credits through PlayerPurchased and adds a full 100 shield. Otherwise it tops
				// the existing shield up by the missing amount, e.g. 100 - 40 = 60.
				if (Data.GlobalData.BaseHasShield[0] == false && Data.GlobalData.PlayerCredits >= 300)
				{
					Data.GlobalData.PlayerPurchased(100);
					Data.GlobalData.BaseAddShielding(0, 100);
				}
				else
				{
					Data.GlobalData.BaseAddShielding(0, 100 - Data.GlobalData.BaseShield[0]);
				}

				ShowText();
			}

			public void buttonBaseShieldTwo_Click(FlatRedBall.Gui.Window callingWindow)
			{
				if (Data.GlobalData.BaseHasShield[1] == false && Data.GlobalData.PlayerCredits >= 300)
				{
					Data.GlobalData.PlayerPurchased(100);
					Data.GlobalData.BaseAddShielding(1, 100);
				}
				else
				{
					Data.GlobalData.BaseAddShielding(1, 100 - Data.GlobalData.BaseShield[1]);
				}

				ShowText();
			}

			public void buttonBaseShieldThree_Click(FlatRedBall.Gui.Window callingWindow)
			{
				if (Data.GlobalData.BaseHasShield[2] == false && Data.GlobalData.PlayerCredits >= 300)
				{
					Data.GlobalData.PlayerPurchased(100);
					Data.GlobalData.BaseAddShielding(2, 100);
				}
				else
				{
					Data.GlobalData.BaseAddShielding(2, 100 - Data.GlobalData.BaseShield[2]);
				}

				ShowText();
			}

			public void buttonBaseShieldFour_Click(FlatRedBall.Gui.Window callingWindow)
			{
				if (Data.GlobalData.BaseHasShield[3] == false && Data.GlobalData.PlayerCredits >= 300)
				{
					Data.GlobalData.PlayerPurchased(100);
					Data.GlobalData.BaseAddShielding(3, 100);
				}
				else
				{
					Data.GlobalData.BaseAddShielding(3, 100 - Data.GlobalData.BaseShield[3]);
				}

				ShowText();
			}

			#endregion
		    #endregion

			#region XML Docs
			/// <summary>
			/// Initializes the Screen, usually overridden by the inherited type.
			/// </summary>
			#endregion
			public override void Initialize()
			{
				// Both sprites load through the content manager named "Title". A PixelSize of 0.5
				// sets how large each texture is drawn.
				sTitle = SpriteManager.AddSprite("Content/Textures/TitleScreen","Title");
				sTitle.PixelSize = 0.5f;
				sNewWave = SpriteManager.AddSprite("Content/Textures/NewWave", "Title");
				sNewWave.PixelSize = 0.5f;
				// Order matters here. NewText resets positions, DoesPlayerPurchas attaches
				// handlers and gives starting positions, and ShowText then places each button
				// according to what the player can afford.
				NewText();
				DoesPlayerPurchas();
				ShowText();

				// The flag ensures one autosave per wave visit. It stays true until Enter is
				// pressed, so re-initializing this screen before that does not save again.
				if (Data.GlobalData.OnWaveScreen == false)
				{
					Data.GlobalData.OnWaveScreen = true;
					AutoSave();
				}

				// Turns GUI input on so the shop buttons can receive clicks.
				GuiManager.IsUIEnabled = true;

				base.Initialize();
			}

			public override void Activity(bool firstTimeCalled)
			{
				// Checked on every frame, so Enter can end the screen at any time after
				// Initialize.
				GetKeyInput();
				
				DoesPlayerLevelUp();

				base.Activity(firstTimeCalled);
			}

			#region XML Docs
			/// <summary>
			/// Destroys any objects associated with this screen.
			/// </summary>
			#endregion
			public override void Destroy()
			{
				// Removes all fourteen buttons created as fields, whether or not they were ever
				// given a handler or placed in a row.
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonPlayerShield);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonPlayerDrone);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseOne);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseTwo);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseThree);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseFour);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseShieldOne);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseShieldTwo);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseShieldThree);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonBaseShieldFour);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonReplaceBaseOne);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonReplaceBaseTwo);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonReplaceBaseThree);
				FlatRedBall.Gui.GuiManager.RemoveWindow(buttonReplaceBaseFour);

				FlatRedBall.Graphics.TextManager.RemoveText(text1);
				FlatRedBall.Graphics.TextManager.RemoveText(text2);
				FlatRedBall.Graphics.TextManager.RemoveText(text3);

				FlatRedBall.SpriteManager.RemoveSprite(sTitle);
				FlatRedBall.SpriteManager.RemoveSprite(sNewWave);

				// The base Destroy runs last, after this screen's own objects have been removed.
				base.Destroy();
			}
	    }
}
