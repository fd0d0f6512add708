/*
 * Shows the options menu and applies the chosen settings straight to GameConstant and the graphics
 * options. Menu items come from a CSV through MenuObject. Four rows, each a square plus a
 * check-mark sprite, show the state of the two resolutions, fullscreen and sound, and each check's
 * Visible flag is the toggle state that the actions read and flip. Input, D-pad navigation, B/Back
 * and the looping sound follow the same per-frame pattern as the main menu. A/Start runs either a
 * settings action (SCREENSIZE, FULLSCREEN or SOUND) or a screen change.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.IO.Csv;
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
    public class OptionScreen : Screen
    {
        List<MenuItem> menuItems;
        /// <summary>
        /// Each setting pairs a Select_Square box with a Check sprite; only the check's visibility
        /// ever changes.
        /// </summary>
        Sprite checkFullscreen;
        Sprite selectFullscreen;
        Sprite checkSound;
        Sprite selectSound;
        Sprite checkScreenSize01;
        Sprite selectScreenSize01;
        Sprite checkScreenSize02;
        Sprite selectScreenSize02;

        private int index = 0;
        private SoundEffectInstance sound;

        public OptionScreen() : base("OptionScreen")
        {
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

            if (GameConstant.Sound)
            {
                sound.Resume();
            }
            else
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

            Sprite transparentBackground = SpriteHelper.SpriteFactory(@"Content/Image/Menu/white_transparent_box_800px", false, 0, -105);
            mSprites.Add(transparentBackground);
        }
        private void CreateMenu()
        {
            MenuObject menu = new MenuObject(mTexts);
            menu.AddMenuItem(@"Menu/OptionMenuLocationFile.csv", Enumerator.FontType.Copasetic_60px, SpriteManager.Camera.X);
            this.mTexts = menu.Texts;
            this.menuItems = menu.MenuItems;
            this.menuItems[0].Selected = true;

            //Resolution
            checkScreenSize01 = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Select_Square", false);
            // Rows are stacked 50 units apart going down from the screen centre, with each check
            // 10 units right of its box. These positions are computed once, here, from the half
            // sizes current at that moment.
            checkScreenSize01.X = GameConstant.HalfWidth;
            checkScreenSize01.Y = GameConstant.HalfHeight;
            mSprites.Add(checkScreenSize01);
            selectScreenSize01 = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Check", false);
            selectScreenSize01.X = GameConstant.HalfWidth + 10;
            selectScreenSize01.Y = GameConstant.HalfHeight;
            // Only the exact sizes 1280x720 and 800x600 light a check; at any other resolution
            // both stay hidden.
            selectScreenSize01.Visible = GameConstant.Width == 1280 && GameConstant.Height == 720;
            mSprites.Add(selectScreenSize01);

            checkScreenSize02 = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Select_Square", false);
            checkScreenSize02.X = GameConstant.HalfWidth;
            checkScreenSize02.Y = GameConstant.HalfHeight - 50;
            mSprites.Add(checkScreenSize02);
            selectScreenSize02 = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Check", false);
            selectScreenSize02.X = GameConstant.HalfWidth + 10;
            selectScreenSize02.Y = GameConstant.HalfHeight - 50;
            selectScreenSize02.Visible = GameConstant.Width == 800 && GameConstant.Height == 600;
            mSprites.Add(selectScreenSize02);

            //Fullscreen
            checkFullscreen = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Select_Square", false);
            checkFullscreen.X = GameConstant.HalfWidth;
            checkFullscreen.Y = GameConstant.HalfHeight-100;
            mSprites.Add(checkFullscreen);
            selectFullscreen = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Check", false);
            selectFullscreen.X = GameConstant.HalfWidth + 10;
            selectFullscreen.Y = GameConstant.HalfHeight - 100;
            // The fullscreen and sound checks start from the current GameConstant values.
            selectFullscreen.Visible = GameConstant.FullScreen;
            mSprites.Add(selectFullscreen);

            //Sound
            checkSound = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Select_Square", false);
            checkSound.X = GameConstant.HalfWidth;
            checkSound.Y = GameConstant.HalfHeight - 150;
            mSprites.Add(checkSound);
            selectSound = SpriteHelper.SpriteFactory(@"Content/Image/Menu/Check", false);
            selectSound.X = GameConstant.HalfWidth + 10;
            selectSound.Y = GameConstant.HalfHeight - 150;
            selectSound.Visible = GameConstant.Sound;
            mSprites.Add(selectSound);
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

            if (gamePad.ButtonRepeatRate(Xbox360GamePad.Button.DPadUp))
            {
                HandleMenuSelected(Enumerator.Direction.Up);
            }
            else if (gamePad.ButtonRepeatRate(Xbox360GamePad.Button.DPadDown))
            {
                HandleMenuSelected(Enumerator.Direction.Down);
            }
        }
        /// <summary>
        /// Uses the same navigation rule as the main menu: moving up stops at disabled items,
        /// moving down stops only at the end of the list.
        /// </summary>
        private void HandleMenuSelected(Enumerator.Direction direction)
        {
            if (direction == Enumerator.Direction.Up)
            {
                if (index > 0 && menuItems[index - 1].Enabled)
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
            // Unlike the main menu, an item with an empty Action does nothing here.
            if (!String.IsNullOrEmpty(menuItems[index].Action))
            {
                // Action names are compared case-sensitively against fixed strings. Any other
                // non-empty Action is treated as a screen name.
                if (menuItems[index].Action.Equals("SCREENSIZE"))
                {
                    // Switches between the two sizes based on the first check. When that check is
                    // hidden, including at an unlisted size, the game goes to 1280x720; otherwise
                    // it goes to 800x600.
                    if (!selectScreenSize01.Visible)
                    {
                        GameConstant.Width = 1280;
                        GameConstant.Height = 720;
                        selectScreenSize01.Visible = true;
                        selectScreenSize02.Visible = false;
                    }
                    else
                    {
                        GameConstant.Width = 800;
                        GameConstant.Height = 600;
                        selectScreenSize01.Visible = false;
                        selectScreenSize02.Visible = true;
                    }
                    // Half sizes are recomputed with integer division, so 1280x720 gives 640 by
                    // 360.
                    GameConstant.HalfWidth = (GameConstant.Width / 2);
                    GameConstant.HalfHeight = (GameConstant.Height / 2);
                    // The new resolution is applied with the stored fullscreen setting. The
                    // camera's orthogonal size is then set to the same pixel size, so one world
                    // unit stays one pixel.
                    FlatRedBallServices.GraphicsOptions.SetResolution(GameConstant.Width, GameConstant.Height);
                    FlatRedBallServices.GraphicsOptions.IsFullScreen = GameConstant.FullScreen;
                    SpriteManager.Camera.OrthogonalWidth = GameConstant.Width;
                    SpriteManager.Camera.OrthogonalHeight = GameConstant.Height;

                }
                else if (menuItems[index].Action.Equals("FULLSCREEN"))
                {
                    // Updates the device setting, the shared constant and the check together so
                    // all three agree.
                    if (!selectFullscreen.Visible)
                    {
                        FlatRedBallServices.GraphicsOptions.IsFullScreen = true;
                        GameConstant.FullScreen = true;
                        selectFullscreen.Visible = true;
                    }
                    else
                    {
                        FlatRedBallServices.GraphicsOptions.IsFullScreen = false;
                        GameConstant.FullScreen = false;
                        selectFullscreen.Visible = false;
                    }
                }
                else if (menuItems[index].Action.Equals("SOUND"))
                {
                    // Only GameConstant.Sound changes here. Activity reads it on the next frame to
                    // resume or stop the music, and the main menu reads the same flag.
                    if (!selectSound.Visible)
                    {
                        GameConstant.Sound = true;
                        selectSound.Visible = true;
                    }
                    else
                    {
                        GameConstant.Sound = false;
                        selectSound.Visible = false;
                    }
                }
                else if (menuItems[index].UseLoading)
                {
                    MoveToScreenWithLoading(menuItems[index].Action);
                }
                else
                {
                    MoveToScreen(menuItems[index].Action);
                }
            }
        }
        /// <summary>
        /// B/Back moves the highlight to the last item rather than leaving the screen.
        /// </summary>
        private void ExitMenu()
        {
            menuItems[index].Selected = false;
            index = menuItems.Count - 1;
            menuItems[index].Selected = true;
        }
    }
}
