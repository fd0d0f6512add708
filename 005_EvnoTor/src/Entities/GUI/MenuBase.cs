/*
 * Shared menu logic: subclasses fill Buttons and place sprites, and this class handles the
 * selectors, input and leaving the screen. Activity first runs any transition fade and moves to
 * nextScreen once the fade finishes. Otherwise, while active, it reads pad 1 to step the selection
 * with wrap-around and raises OnButtonPressed on A. Setting Active true makes the next Activity
 * skip input. updateSlider and getString format values for option menus.
 */
using System;
using System.Collections.Generic;
using EvnoTor.Mechanics.Fx;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Audio;

namespace EvnoTor.Entities.GUI
{
    /// <summary>
    /// Base of the menus: a column of button sprites with two torch selectors beside the chosen one.
    /// Pad 1's left stick (up/down) moves the choice, A raises OnButtonPressed with the chosen
    /// sprite. Once the `transition` fade has run out, the menu moves on to `nextScreen`.
    /// </summary>
    public class MenuBase : PositionedObject, IDestroyable
    {
        /// <summary>
        /// Hides the inherited name; set both by the constructor and by LoadStaticContent.
        /// </summary>
        public static new string ContentManagerName { get; set; }
        public static AnimationChainList Torch;
        protected static SoundEffect SFX_MenuTick;

        protected Sprite SelectorLeft;
        protected Sprite SelectorRight;
        protected Sprite Background;
        protected List<Sprite> Buttons = new List<Sprite>();
        protected int selection;
        /// <summary>
        /// Extra distance added to the right selector's position only.
        /// </summary>
        protected float rightOffset;
        /// <summary>
        /// Screen to open once transition finishes; while it is set, input is ignored.
        /// </summary>
        protected Type nextScreen;
        protected Fx transition;
        bool active = true;
        // Set when the menu opens, so the push that opened it is not taken as a choice here too.
        bool opening;

        public event EventHandler OnButtonPressed;
        public event EventHandler AfterActiveSet;

        public MenuBase(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        public Layer LayerProvidedByContainer { get; set; }

        /// <summary>The chosen button.</summary>
        public Sprite Selected { get { return Buttons[selection]; } }

        /// <summary>An inactive menu is hidden and reads no input.</summary>
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                // Activating sets opening so the next Activity skips input; deactivating clears
                // it.
                opening = value;
                foreach (Sprite button in Buttons)
                    button.Visible = value;
                SelectorLeft.Visible = value;
                SelectorRight.Visible = value;
                if (value)
                {
                    // Each activation starts at the first button.
                    selection = 0;
                    updateSelector();
                }
                if (AfterActiveSet != null)
                    AfterActiveSet(this, null);
            }
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            Torch = FlatRedBallServices.Load<AnimationChainList>("content/entities/gui/menubase/torch.achx", contentManagerName);
            SFX_MenuTick = FlatRedBallServices.Load<SoundEffect>("content/entities/gui/menubase/sfx_menutick", contentManagerName);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Made before PostInitialize and AddToManagers, since AddToManagers puts them on a
            // layer.
            SelectorLeft = new Sprite();
            SelectorRight = new Sprite();
            PostInitialize();
            if (addToManagers)
                AddToManagers(null);
        }

        public virtual void PostInitialize()
        {
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            // Does nothing until a subclass has added buttons.
            updateSelector();
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            SpriteManager.AddToLayer(SelectorLeft, layerToAddTo);
            SpriteManager.AddToLayer(SelectorRight, layerToAddTo);
        }

        public virtual void Activity()
        {
            // The fade runs even while the menu is inactive.
            if (transition != null)
            {
                transition.Activity();
                if (transition.Finished)
                {
                    transition.Stop();
                    transition = null;
                    if (nextScreen != null)
                    {
                        // Returns right after the switch so no input is read on the leaving
                        // screen.
                        ScreenManager.CurrentScreen.MoveToScreen(nextScreen);
                        nextScreen = null;
                        return;
                    }
                }
            }
            // While fading out towards the next screen the menu takes no more input.
            if (nextScreen != null || !Active || Buttons.Count == 0 || opening)
            {
                // The opening skip lasts one frame, because it is cleared on the first call that
                // reaches here.
                opening = false;
                return;
            }

            Xbox360GamePad pad = InputManager.Xbox360GamePads[0];
            // Down steps +1 and up -1; down wins if both register.
            int move = pad.LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Down) ? 1
                : pad.LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Up) ? -1 : 0;
            if (move != 0)
            {
                // Adding Count before the modulo keeps the index non-negative. With 3 buttons, up
                // from 0 gives (0 - 1 + 3) % 3 = 2, and down from 2 gives 0.
                selection = (selection + move + Buttons.Count) % Buttons.Count;
                updateSelector();
                SFX_MenuTick.Play(Mechanics.AudioOptions.MasterSfxVolume, 0, 0);
            }
            // Handlers get the chosen button sprite as sender and no event data.
            if (pad.ButtonPushed(Xbox360GamePad.Button.A) && OnButtonPressed != null)
                OnButtonPressed(Buttons[selection], null);
        }

        public virtual void Destroy()
        {
            // A pending fade is stopped before the sprites are removed.
            if (transition != null)
                transition.Stop();
            foreach (Sprite button in Buttons)
                SpriteManager.RemoveSprite(button);
            SpriteManager.RemoveSprite(SelectorLeft);
            SpriteManager.RemoveSprite(SelectorRight);
            SpriteManager.RemovePositionedObject(this);
        }

        public virtual void ConvertToManuallyUpdated()
        {
        }

        public virtual void SetToIgnorePausing()
        {
        }

        /// <summary>Puts the selectors left and right of the chosen button.</summary>
        protected virtual void updateSelector()
        {
            if (Buttons.Count == 0)
                return;
            Sprite button = Buttons[selection];
            // ScaleX is half the width, so the selectors sit edge to edge with the button. A
            // button at 0 with ScaleX 2 and selectors with ScaleX 0.5 puts them at -2.5 and 2.5 +
            // rightOffset.
            SelectorLeft.RelativeX = button.RelativeX - button.ScaleX - SelectorLeft.ScaleX;
            SelectorRight.RelativeX = button.RelativeX + button.ScaleX + SelectorRight.ScaleX + rightOffset;
            SelectorLeft.RelativeY = SelectorRight.RelativeY = button.RelativeY;
        }

        protected string getString(bool value)
        {
            return value ? "On" : "Off";
        }

        /// <summary>Moves a slider's knob along its bar to the volume (0..1) and writes it in percent.</summary>
        protected void updateSlider(Sprite bar, Sprite knob, Text value, float volume)
        {
            // The bar spans RelativeX ± ScaleX. Volume 0.25 on a bar at 0 with ScaleX 4 puts the
            // knob at -2 and the text at 25. Values outside 0..1 are not clamped.
            knob.RelativeX = bar.RelativeX - bar.ScaleX + 2 * bar.ScaleX * volume;
            knob.RelativeY = bar.RelativeY;
            value.DisplayText = ((int)Math.Round(volume * 100)).ToString();
        }
    }
}
