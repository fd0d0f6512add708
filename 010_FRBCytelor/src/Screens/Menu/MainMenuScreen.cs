/*
 * Shows the main menu: a background, a translucent box and a list of items that MenuObject reads
 * from a CSV, all driven by the first Xbox 360 gamepad. Each frame, Activity reads input, moves
 * the selected item with the D-pad, and on A/Start either switches screen or exits the game. A
 * looping menu sound is resumed or stopped every frame according to GameConstant.Sound.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FRBCytelor.Entities;
using FRBCytelor.Objects;
using FRBCytelor.Sprites;


namespace FRBCytelor.Screens.Menu
{
	public class MainMenuScreen : Screen
	{
        private List<MenuItem> menuItems;
        /// <summary>
        /// Position of the highlighted item. Every move clears the old item's Selected flag before
        /// setting the new one, which keeps the highlight in step with this index.
        /// </summary>
        private int index;
        private SoundEffectInstance sound;

        public MainMenuScreen()
            : base("MainMenuScreen")
		{
            index = 0;
		}
        public override void Initialize()
		{
            CreateBackground();
            CreateMenu();

            sound = LevelSound.MainMenuSound.CreateInstance();
            sound.IsLooped = true;

			base.Initialize();
		}
		public override void Activity(bool firstTimeCalled)
		{
            HandleGameInput();

			// Checked every frame, so changing the sound option takes effect without rebuilding
			// the screen.
			if (GameConstant.Sound)
			{
			    sound.Resume();
			} else
			    sound.Stop();

			base.Activity(firstTimeCalled);
		}

		public override void Destroy()
		{
            sound.Dispose();
            base.Destroy();
		}

        private void CreateBackground()
        {
            Sprite spriteBackground = SpriteHelper.SpriteFactory(@"Content/Image/Menu/menu_background", false);
            mSprites.Add(spriteBackground);

            Sprite transparentBackground = SpriteHelper.SpriteFactory(@"Content/Image/Menu/white_transparent_box", false, 0, -80);
            mSprites.Add(transparentBackground);
        }
        private void CreateMenu()
        {
            MenuObject menu = new MenuObject(mTexts);
            menu.AddMenuItem(@"Menu/MainMenuLocationFile.csv", Enumerator.FontType.Copasetic_60px, SpriteManager.Camera.X);
            // Adopts the text list that MenuObject built, so the screen holds the menu's texts.
            this.mTexts = menu.Texts;
            this.menuItems = menu.MenuItems;
            // Matches the starting index of 0; the CSV must yield at least one item.
            menuItems[0].Selected = true;
        }
        
        private void HandleGameInput()
        {
            Xbox360GamePad gamePad = InputManager.Xbox360GamePads[0];

            if (gamePad.ButtonPushed(Xbox360GamePad.Button.A) || gamePad.ButtonPushed(Xbox360GamePad.Button.Start))
            {
                HandleMenuAction();
            }

            if (gamePad.ButtonPushed(Xbox360GamePad.Button.B) || gamePad.ButtonPushed(Xbox360GamePad.Button.Back))
            {
                ExitMenu();
            }

            // ButtonRepeatRate keeps firing while the button is held, so holding the D-pad
            // scrolls. Up takes priority when both are held.
            if (gamePad.ButtonRepeatRate(Xbox360GamePad.Button.DPadUp))
            {
                HandleMenuSelected(Enumerator.Direction.Up);
            }
            else if (gamePad.ButtonRepeatRate(Xbox360GamePad.Button.DPadDown))
            {
                HandleMenuSelected(Enumerator.Direction.Down);
            }
        }
        private void HandleMenuSelected(Enumerator.Direction direction)
        {
            if (direction == Enumerator.Direction.Up)
            {
                // Moving up is refused when the item above is disabled, while moving down checks
                // only the bottom of the list.
                if (index > 0 && menuItems[index -1].Enabled)
                {
                    menuItems[index].Selected = false;
                    index--;
                    menuItems[index].Selected = true;
                }
            }
            else if (direction == Enumerator.Direction.Down)
            {
                if (index < menuItems.Count - 1)
                {
                    menuItems[index].Selected = false;
                    index++;
                    menuItems[index].Selected = true;
                }
            }
        }
        private void HandleMenuAction()
        {
            // An item with an empty Action quits the game. Any other Action is the screen name
            // passed to MoveToScreen, or to MoveToScreenWithLoading when UseLoading is set.
            if (!String.IsNullOrEmpty(menuItems[index].Action))
            {
                if (menuItems[index].UseLoading)
                {
                    MoveToScreenWithLoading(menuItems[index].Action);
                }
                else
                {
                    MoveToScreen(menuItems[index].Action);
                }
            }
            else
            {
                //Close Game
                FlatRedBallServices.Game.Exit();
            }
        }
        /// <summary>
        /// B/Back does not leave the screen: it moves the selection to the last item, so a
        /// following A runs that item.
        /// </summary>
        private void ExitMenu()
        {
            menuItems[index].Selected = false;
            index = menuItems.Count - 1;
            menuItems[index].Selected = true;
        }
	}
}
