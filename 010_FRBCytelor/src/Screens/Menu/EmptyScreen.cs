/*
 * Shows a menu screen. Initialize draws a background and a box, builds the menu items from a CSV
 * through MenuObject, and selects the first one. Each frame, Activity polls gamepad 0: A or Start
 * runs the selected item, B or Back moves the selection to the last item, and D-pad up or down
 * moves it one step. Every handler keeps index and the items' Selected flags in step.
 */
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FRBCytelor.DataTypes;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using FlatRedBall.Input;
using System.Collections.Generic;
using FRBCytelor.Objects;
using FRBCytelor.Sprites;

namespace FRBCytelor.Screens.Menu
{
    public class EmptyScreen : Screen
	{
        private List<MenuItem> menuItems;
        /// <summary>
        /// Position of the selected item in menuItems; it starts at 0 to match the item selected in
        /// CreateMenu.
        /// </summary>
        private int index;

        public EmptyScreen()
            : base("EmptyScreen")
        {
            this.index = 0;
        }

		public override void Initialize()
		{
            CreateBackground();

            CreateMenu();

            base.Initialize();

		}

        public override void Activity(bool firstTimeCalled)
        {
            HandleGameInput();

            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {

            base.Destroy();

        }

        private void CreateBackground()
        {
            Sprite sprite = SpriteHelper.SpriteFactory("Content/Image/Menu/menu_background", false);
            // Both sprites are added to mSprites, the screen's own sprite list.
            mSprites.Add( sprite );

            sprite = SpriteHelper.SpriteFactory("Content/Image/Menu/white_transparent_box", false, 0, -80);
            mSprites.Add(sprite);
        }

        private void CreateMenu()
        {
            MenuObject menuObject = new MenuObject( mTexts );
            menuObject.AddMenuItem("Menu/EmptyMenuLocationFile.csv", DataTypes.Enumerator.FontType.Copasetic_60px, SpriteManager.Camera.X);
            // The screen's text list is replaced with the one MenuObject filled, which now holds
            // the menu texts.
            mTexts = menuObject.Texts;
            menuItems = menuObject.MenuItems;

            // Assumes the CSV yields at least one item; an empty list throws here.
            menuItems[0].Selected = true;
        }

        private void HandleGameInput()
        {
            Xbox360GamePad player = InputManager.Xbox360GamePads[0];

            if (player.ButtonPushed(Xbox360GamePad.Button.A) || player.ButtonPushed(Xbox360GamePad.Button.Start))
            {
                HandleMenuAction();
            }

            if (player.ButtonPushed(Xbox360GamePad.Button.B) || player.ButtonPushed(Xbox360GamePad.Button.Back))
            {
                ExitMenu();
            }

            // ButtonRepeatRate keeps firing while the button is held, so holding a direction
            // scrolls. Up is checked first, so pressing both directions only moves up.
            if (player.ButtonRepeatRate(Xbox360GamePad.Button.DPadUp))
            {
                HandleMenuSelected(DataTypes.Enumerator.Direction.Up);
            }
            else if (player.ButtonRepeatRate(Xbox360GamePad.Button.DPadDown))
            {
                HandleMenuSelected(DataTypes.Enumerator.Direction.Down);
            }
        }

        private void HandleMenuSelected(DataTypes.Enumerator.Direction direction)
        {
            // Up only moves onto an enabled item, so a disabled item blocks everything above it,
            // while Down checks only the bounds. Example: with three items, index at 2 and item 1
            // disabled, Up leaves index at 2.
            if (direction == Enumerator.Direction.Up)
            {
                if ((index > 0) && menuItems[index - 1].Enabled)
                {
                    menuItems[index].Selected = false;
                    index--;
                    menuItems[index].Selected = true;
                }
            }
            else if (direction == Enumerator.Direction.Down)
            {
                if (index < (menuItems.Count - 1))
                {
                    menuItems[index].Selected = false;
                    index++;
                    menuItems[index].Selected = true;
                }
            }
        }

        private void HandleMenuAction()
        {
            // A null or empty Action closes the game. Otherwise Action is the screen name passed
            // on, moving with or without a loading screen according to UseLoading.
            if (!string.IsNullOrEmpty(menuItems[index].Action))
            {
                if (menuItems[index].UseLoading)
                {
                    this.MoveToScreenWithLoading(menuItems[index].Action);
                }
                else
                {
                    this.MoveToScreen(menuItems[index].Action);
                }
            }
            else
            {
                FlatRedBall.FlatRedBallServices.Game.Exit();
            }
        }

        /// <summary>
        /// B or Back does not leave the screen; it only moves the selection to the last item, so a
        /// following A acts on that item.
        /// </summary>
        private void ExitMenu()
        {
            menuItems[index].Selected = false;
            index = menuItems.Count - 1;
            menuItems[index].Selected = true;
        }
	}
}
