/*
 * An options menu entity built on MenuBase, with rows for fullscreen, sound, sfx volume, music
 * volume and a back button. The first InitializeEntity call loads a shared scene once, and each
 * instance clones its sprites and texts from that scene. PostInitialize attaches the clones to the
 * entity and fills Buttons and Values, and AddToManagersBottomUp puts them on a layer.
 * AddToManagers then runs CustomInitialize, which hooks the press and activation events and shows
 * the starting state read from AudioOptions and VideoOptions. Button presses toggle fullscreen or
 * sound, and left or right stick pushes change the selected volume by 0.05 per push.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using EvnoTor.Mechanics;


namespace EvnoTor.Entities.GUI {
    /// <summary>
    /// Each instance owns clones of the scene objects, so several menus can exist at once without
    /// sharing sprites. The option values themselves live in the static AudioOptions and
    /// VideoOptions, so every instance reads and writes the same settings.
    /// </summary>
    public class OptionGUI : MenuBase, FlatRedBall.Graphics.IDestroyable {
        /// <summary>
        /// Held only while checking and recording unload registration in LoadStaticContent.
        /// </summary>
        private static System.Object mLockObject = new System.Object();
        /// <summary>
        /// Loaded once per content manager by LoadStaticContent and shared by every instance, which
        /// only ever clones from it; InitializeEntity needs it loaded before its first FindByName
        /// call.
        /// </summary>
        protected static Scene OptionScene;

        private Sprite Fullscreen;
        private Sprite Sound;
        private Sprite VolumeSfx;
        private Sprite VolumeMusic;
        private Sprite mBack;
        /// <summary>
        /// Filled in PostInitialize in the order fullscreen, sound, sfx, music, so positions 0 and
        /// 1 hold the value texts for the first two buttons.
        /// </summary>
        private PositionedObjectList<Text> mValues;
        private Text FullscreenValue;
        private Text SoundValue;
        private Text VolumeSfxValue;
        private Text VolumeMusicValue;

        /// <summary>
        /// Knob sprites passed to updateSlider together with their slider and value text.
        /// </summary>
        private Sprite VolumeSfxKnob;
        private Sprite VolumeMusicKnob;

        /// <summary>
        /// Runs from AddToManagers after the base has added everything, so every sprite and text it
        /// touches already exists. It subscribes the handlers, and then sets each slider and the
        /// two on/off labels from the stored options, so a menu opened again shows the current
        /// settings.
        /// </summary>
        private void CustomInitialize()
        {
            this.OnButtonPressed += this.OptionGUI_OnButtonPressed;

            this.AfterActiveSet += this.OptionGUI_AfterActiveSet;

            this.updateSlider(this.VolumeSfx, this.VolumeSfxKnob, this.VolumeSfxValue, AudioOptions.MasterSfxVolume);
            this.updateSlider(this.VolumeMusic, this.VolumeMusicKnob, this.VolumeMusicValue, AudioOptions.MasterMusicVolume);

            this.FullscreenValue.DisplayText = this.getString(VideoOptions.Fullscreen);
            this.SoundValue.DisplayText = this.getString(AudioOptions.Sound);
        }

        /// <summary>
        /// The loop first shows or hides every value text to match Active, and the next lines then
        /// force the two volume texts hidden. Only the fullscreen and sound labels and the knobs
        /// ever appear.
        /// </summary>
        private void OptionGUI_AfterActiveSet(object sender, EventArgs e)
        {
            foreach (Text t in this.Values)
            {
                t.Visible = this.Active;
            }

            this.VolumeSfxKnob.Visible = this.Active;
            this.VolumeMusicKnob.Visible = this.Active;

            // These must run after the loop, because the loop has just set them to Active.
            this.VolumeSfxValue.Visible = false;
            this.VolumeMusicValue.Visible = false;
        }

        /// <summary>
        /// sender is compared by reference with the cloned button sprites, so only this instance's
        /// own buttons match. Presses on the other buttons are ignored here.
        /// </summary>
        private void OptionGUI_OnButtonPressed(object sender, EventArgs e)
        {
            if (sender == Fullscreen)
            {
                VideoOptions.Fullscreen = !VideoOptions.Fullscreen;
                // Writes through Values[selection], which relies on the value text sitting at the
                // same index in Values as its button in Buttons. Fullscreen is added first to both
                // lists in PostInitialize, so both are at index 0 when the base adds nothing to
                // either list.
                this.Values[this.selection].DisplayText = this.getString(VideoOptions.Fullscreen);
                // Called after the flag flips, so the new fullscreen value is the one applied.
                VideoOptions.UpdateOptions();
            }
            else if (sender == Sound)
            {
                // Sound is at index 1 in both Buttons and Values, which is the same pairing the
                // fullscreen branch relies on.
                AudioOptions.Sound = !AudioOptions.Sound;
                this.Values[this.selection].DisplayText = this.getString(AudioOptions.Sound);

                // Both sliders are redrawn from the stored volumes after the sound toggle, and the
                // volume numbers themselves are left unchanged.
                this.updateSlider(this.VolumeSfx, this.VolumeSfxKnob, this.VolumeSfxValue, AudioOptions.MasterSfxVolume);
                this.updateSlider(this.VolumeMusic, this.VolumeMusicKnob, this.VolumeMusicValue, AudioOptions.MasterMusicVolume);
            }
        }

        /// <summary>
        /// Sets rightOffset for the selected row before the base positions the selector. Rows with
        /// a value text to their right get a negative offset built from that text's X position and
        /// the button's half-width, as in the existing example.
        /// </summary>
        protected override void updateSelector()
        {
            // The selected button is looked up by reference, so the order of the branches does not
            // matter.
            if (this.Buttons[this.selection] == Fullscreen)
            {
                // Example: with Position.X of 10 and ScaleX of 4 the offset is (10 - 4) * -1 = -6.
                this.rightOffset = (this.FullscreenValue.Position.X - this.Buttons[this.selection].ScaleX) * -1;
            }
            else if (this.Buttons[this.selection] == Sound)
            {
                this.rightOffset = (this.SoundValue.Position.X - this.Buttons[this.selection].ScaleX) * -1;
            }
            else
            {
                // Volume sliders and Back have no value text beside them, so they get no extra
                // offset.
                this.rightOffset = 0;
            }
            // Called last so the base sees the offset chosen above.
            base.updateSelector();
        }

        /// <summary>
        /// Reads only the first gamepad. AsDPadPushed reports the push on the frame the stick
        /// enters that direction, so holding the stick changes the volume once, not every frame. A
        /// left push is tested first, so a left and a right on the same frame do not both apply.
        /// </summary>
        private void CustomActivity()
        {
            if (InputManager.Xbox360GamePads[0].LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Left))
            {
                if (this.Buttons[this.selection] == VolumeSfx)
                {
                    // Each push moves the value by 0.05, for example 0.7 to 0.65; nothing in this
                    // method clamps the result.
                    AudioOptions.MasterSfxVolume -= .05f;
                    this.updateSlider(this.VolumeSfx, this.VolumeSfxKnob, this.VolumeSfxValue, AudioOptions.MasterSfxVolume);
                    // The tick plays at the new sfx volume, with pitch and pan both 0. The music
                    // branches play no sound.
                    SFX_MenuTick.Play(AudioOptions.MasterSfxVolume, 0, 0);
                }
                else if (this.Buttons[selection] == VolumeMusic)
                {
                    AudioOptions.MasterMusicVolume -= .05f;
                    this.updateSlider(this.VolumeMusic, this.VolumeMusicKnob, this.VolumeMusicValue, AudioOptions.MasterMusicVolume);
                }
            }
            else if (InputManager.Xbox360GamePads[0].LeftStick.AsDPadPushed(Xbox360GamePad.DPadDirection.Right))
            {
                if (this.Buttons[this.selection] == VolumeSfx)
                {
                    // Mirrors the left branch, for example 0.65 back to 0.7 after one right push.
                    AudioOptions.MasterSfxVolume += .05f;
                    this.updateSlider(this.VolumeSfx, this.VolumeSfxKnob, this.VolumeSfxValue, AudioOptions.MasterSfxVolume);
                    SFX_MenuTick.Play(AudioOptions.MasterSfxVolume, 0, 0);
                }
                else if (this.Buttons[selection] == VolumeMusic)
                {
                    AudioOptions.MasterMusicVolume += .05f;
                    this.updateSlider(this.VolumeMusic, this.VolumeMusicKnob, this.VolumeMusicValue, AudioOptions.MasterMusicVolume);
                }
            }
        }

        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
        public Sprite Back
        {
            get
            {
                return mBack;
            }
        }
        /// <summary>
        /// Exposes the list that PostInitialize fills. CustomInitialize, the handlers and Destroy
        /// all reach the value texts through it or through the fields.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<Text> Values
        {
            get
            {
                return mValues;
            }
        }

        public int Index { get; set; }
        public bool Used { get; set; }


        /// <summary>
        /// Forwards to MenuBase's static property, so setting it here also changes it for MenuBase
        /// and for any other type that reads that property.
        /// </summary>
        public static string ContentManagerName
        {
            get
            {
                return MenuBase.ContentManagerName;
            }
            set
            {
                MenuBase.ContentManagerName = value;
            }
        }


        /// <summary>
        /// Names of content managers that already have an unload method registered, so
        /// AddUnloadMethod runs at most once per name.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names for which the scene has already been loaded. LoadStaticContent loads the scene
        /// only when the name is not in this list yet.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();


        /// <summary>
        /// Chains to the two-argument constructor with addToManagers set to true.
        /// </summary>
        public OptionGUI(string contentManagerName) :
            this(contentManagerName, true)
        {
        }


        public OptionGUI(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // Runs after the base constructor, and sets the shared name to the global content
            // manager for every later static load.
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
        }




        /// <summary>
        /// Loads the static content before cloning, because every FindByName below reads
        /// OptionScene. Background is created before base.InitializeEntity, so the base and
        /// PostInitialize see a non-null sprite.
        /// </summary>
        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // Each lookup clones the scene object, so changes made to this instance's sprites
            // never reach the shared scene.
            Fullscreen = OptionScene.Sprites.FindByName("Fullscreen").Clone();
            Sound = OptionScene.Sprites.FindByName("Sound").Clone();
            VolumeSfx = OptionScene.Sprites.FindByName("sliderSfx").Clone();
            VolumeMusic = OptionScene.Sprites.FindByName("sliderMusic").Clone();
            mBack = OptionScene.Sprites.FindByName("Back").Clone();
            mValues = new PositionedObjectList<Text>();
            FullscreenValue = OptionScene.Texts.FindByName("OptionFullscreen").Clone();
            // Only the two cloned labels get pixel-perfect positioning; the volume texts are new
            // Text objects instead, scaled later with SetPixelPerfectScale.
            FullscreenValue.AdjustPositionForPixelPerfectDrawing = true;
            SoundValue = OptionScene.Texts.FindByName("OptionSound").Clone();
            SoundValue.AdjustPositionForPixelPerfectDrawing = true;
            VolumeSfxValue = new Text();
            VolumeMusicValue = new Text();
            VolumeSfxKnob = OptionScene.Sprites.FindByName("sliderknobSfx").Clone();
            VolumeMusicKnob = OptionScene.Sprites.FindByName("sliderknobMusic").Clone();
            Background = new Sprite();
            base.InitializeEntity(addToManagers);
        }
        /// <summary>
        /// The layer is stored before the base adds anything, so MoveToLayer later knows which
        /// layer to remove objects from. CustomInitialize runs last, once all objects are on their
        /// layers.
        /// </summary>
        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);

            this.CustomInitialize();
        }
        /// <summary>
        /// Base activity runs first, then the volume input handling, each frame.
        /// </summary>
        public override void Activity()
        {
            base.Activity();

            this.CustomActivity();
        }
        /// <summary>
        /// Walks Values from the end, which keeps the loop correct even if removing a text also
        /// shortens the list. The knobs and the background are null-checked before removal.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            for (int i = this.Values.Count - 1; i > -1; i--)
            {
                Values[i].Detach();
                TextManager.RemoveText(Values[i]);
            }
            if (this.VolumeSfxKnob != null)
            {
                VolumeSfxKnob.Detach();
                SpriteManager.RemoveSprite(VolumeSfxKnob);
            }
            if (this.VolumeMusicKnob != null)
            {
                VolumeMusicKnob.Detach();
                SpriteManager.RemoveSprite(VolumeMusicKnob);
            }

            if (Background != null)
            {
                Background.Detach();
                SpriteManager.RemoveSprite(Background);
            }

            this.CustomDestroy();

        }
        /// <summary>
        /// Shape-manager auto-adding is switched off for the duration and the saved setting is put
        /// back at the end, so visibility changes made here do not add shapes. The buttons are
        /// appended to Buttons in menu order: Fullscreen, Sound, VolumeSfx, VolumeMusic, Back.
        /// </summary>
        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            Buttons.Add(Fullscreen);
            if (Fullscreen.Parent == null)
            {
                // CopyAbsoluteToRelative followed by AttachTo with false turns the position from
                // the scene into an offset from this entity, so the layout moves with the entity.
                // The same pattern repeats for each object attached below.
                Fullscreen.CopyAbsoluteToRelative();
                Fullscreen.AttachTo(this, false);
            }

            Buttons.Add(Sound);
            if (Sound.Parent == null)
            {
                Sound.CopyAbsoluteToRelative();
                Sound.AttachTo(this, false);
            }

            Buttons.Add(VolumeSfx);
            if (VolumeSfx.Parent == null)
            {
                VolumeSfx.CopyAbsoluteToRelative();
                VolumeSfx.AttachTo(this, false);
            }

            Buttons.Add(VolumeMusic);
            if (VolumeMusic.Parent == null)
            {
                VolumeMusic.CopyAbsoluteToRelative();
                VolumeMusic.AttachTo(this, false);
            }

            Buttons.Add(Back);
            if (mBack.Parent == null)
            {
                mBack.CopyAbsoluteToRelative();
                mBack.AttachTo(this, false);
            }

            // Value texts go in the same order as their buttons, which the Values[selection]
            // writes in the button handler depend on.
            Values.Add(FullscreenValue);
            if (FullscreenValue.Parent == null)
            {
                FullscreenValue.CopyAbsoluteToRelative();
                FullscreenValue.AttachTo(this, false);
            }
            Values.Add(SoundValue);
            if (SoundValue.Parent == null)
            {
                SoundValue.CopyAbsoluteToRelative();
                SoundValue.AttachTo(this, false);
            }
            Values.Add(VolumeSfxValue);
            if (VolumeSfxValue.Parent == null)
            {
                VolumeSfxValue.CopyAbsoluteToRelative();
                VolumeSfxValue.AttachTo(this, false);
            }
            // These texts were attached just above, so the RelativeX and RelativeY branches apply
            // and place them at the entity's origin.
            VolumeSfxValue.DisplayText = "1";
            VolumeSfxValue.Visible = false;
            if (VolumeSfxValue. Parent == null)
            {
                VolumeSfxValue.X = 0f;
            }
            else
            {
                VolumeSfxValue.RelativeX = 0f;
            }
            if (VolumeSfxValue. Parent == null)
            {
                VolumeSfxValue.Y = 0f;
            }
            else
            {
                VolumeSfxValue.RelativeY = 0f;
            }
            Values.Add(VolumeMusicValue);
            if (VolumeMusicValue.Parent == null)
            {
                VolumeMusicValue.CopyAbsoluteToRelative();
                VolumeMusicValue.AttachTo(this, false);
            }
            VolumeMusicValue.DisplayText = "0.7";
            VolumeMusicValue.Visible = false;
            if (VolumeMusicValue. Parent == null)
            {
                VolumeMusicValue.X = 0f;
            }
            else
            {
                VolumeMusicValue.RelativeX = 0f;
            }
            if (VolumeMusicValue. Parent == null)
            {
                VolumeMusicValue.Y = 0f;
            }
            else
            {
                VolumeMusicValue.RelativeY = 0f;
            }
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.CopyAbsoluteToRelative();
                SelectorLeft.AttachTo(this, false);
            }
            // Both selectors use the Torch animation chains, start on the "Normal" chain and sit
            // at the entity's origin until updateSelector moves them.
            SelectorLeft.PixelSize = 0.5f;
           
            SelectorLeft.AnimationChains = Torch;

            
            SelectorLeft.CurrentChainName = "Normal";
            if (SelectorLeft. Parent == null)
            {
                SelectorLeft.X = 0f;
            }
            else
            {
                SelectorLeft.RelativeX = 0f;
            }
            if (SelectorLeft. Parent == null)
            {
                SelectorLeft.Y = 0f;
            }
            else
            {
                SelectorLeft.RelativeY = 0f;
            }
            if (SelectorRight.Parent == null)
            {
                SelectorRight.CopyAbsoluteToRelative();
                SelectorRight.AttachTo(this, false);
            }
            SelectorRight.PixelSize = 0.5f;
           
            SelectorRight.AnimationChains = Torch;

            
            SelectorRight.CurrentChainName = "Normal";
            if (SelectorRight. Parent == null)
            {
                SelectorRight.X = 0f;
            }
            else
            {
                SelectorRight.RelativeX = 0f;
            }
            if (SelectorRight. Parent == null)
            {
                SelectorRight.Y = 0f;
            }
            else
            {
                SelectorRight.RelativeY = 0f;
            }
            if (VolumeSfxKnob.Parent == null)
            {
                VolumeSfxKnob.CopyAbsoluteToRelative();
                VolumeSfxKnob.AttachTo(this, false);
            }
            if (VolumeMusicKnob.Parent == null)
            {
                VolumeMusicKnob.CopyAbsoluteToRelative();
                VolumeMusicKnob.AttachTo(this, false);
            }
            // Background is attached but kept hidden and placed at the origin.
            if (Background.Parent == null)
            {
                Background.CopyAbsoluteToRelative();
                Background.AttachTo(this, false);
            }
            Background.Visible = false;
            if (Background. Parent == null)
            {
                Background.X = 0f;
            }
            else
            {
                Background.RelativeX = 0f;
            }
            if (Background. Parent == null)
            {
                Background.Y = 0f;
            }
            else
            {
                Background.RelativeY = 0f;
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// The entity's position and rotation are saved and zeroed while objects are added, then
        /// restored at the end, so anything set during adding is done against an entity at the
        /// origin with no rotation.
        /// </summary>
        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            float rotationXBeforeAdd = this.RotationX;
            float rotationYBeforeAdd = this.RotationY;
            float rotationZBeforeAdd = this.RotationZ;
            float xBeforeAdd = this.X;
            float yBeforeAdd = this.Y;
            float zBeforeAdd = this.Z;
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.RotationX = 0;
            this.RotationY = 0;
            this.RotationZ = 0;
            SpriteManager.AddToLayer(Fullscreen, layerToAddTo);
            SpriteManager.AddToLayer(Sound, layerToAddTo);
            SpriteManager.AddToLayer(VolumeSfx, layerToAddTo);
            SpriteManager.AddToLayer(VolumeMusic, layerToAddTo);
            SpriteManager.AddToLayer(mBack, layerToAddTo);
            TextManager.AddToLayer(FullscreenValue, layerToAddTo);
            TextManager.AddToLayer(SoundValue, layerToAddTo);
            TextManager.AddToLayer(VolumeSfxValue, layerToAddTo);
            // Scales the new text to pixel-perfect size for this layer before its text and
            // placement are set.
            VolumeSfxValue.SetPixelPerfectScale(layerToAddTo);
            VolumeSfxValue.DisplayText = "1";
            VolumeSfxValue.Visible = false;
            if (VolumeSfxValue. Parent == null)
            {
                VolumeSfxValue.X = 0f;
            }
            else
            {
                VolumeSfxValue.RelativeX = 0f;
            }
            if (VolumeSfxValue. Parent == null)
            {
                VolumeSfxValue.Y = 0f;
            }
            else
            {
                VolumeSfxValue.RelativeY = 0f;
            }
            TextManager.AddToLayer(VolumeMusicValue, layerToAddTo);
            VolumeMusicValue.SetPixelPerfectScale(layerToAddTo);
            // Sets the same defaults as PostInitialize. The text stays hidden, and
            // CustomInitialize runs after this and passes it to updateSlider.
            VolumeMusicValue.DisplayText = "0.7";
            VolumeMusicValue.Visible = false;
            if (VolumeMusicValue. Parent == null)
            {
                VolumeMusicValue.X = 0f;
            }
            else
            {
                VolumeMusicValue.RelativeX = 0f;
            }
            if (VolumeMusicValue. Parent == null)
            {
                VolumeMusicValue.Y = 0f;
            }
            else
            {
                VolumeMusicValue.RelativeY = 0f;
            }
            SelectorLeft.PixelSize = 0.5f;
           
            SelectorLeft.AnimationChains = Torch;

            
            SelectorLeft.CurrentChainName = "Normal";
            if (SelectorLeft. Parent == null)
            {
                SelectorLeft.X = 0f;
            }
            else
            {
                SelectorLeft.RelativeX = 0f;
            }
            if (SelectorLeft. Parent == null)
            {
                SelectorLeft.Y = 0f;
            }
            else
            {
                SelectorLeft.RelativeY = 0f;
            }
            SelectorRight.PixelSize = 0.5f;
           
            SelectorRight.AnimationChains = Torch;

            
            SelectorRight.CurrentChainName = "Normal";
            if (SelectorRight. Parent == null)
            {
                SelectorRight.X = 0f;
            }
            else
            {
                SelectorRight.RelativeX = 0f;
            }
            if (SelectorRight. Parent == null)
            {
                SelectorRight.Y = 0f;
            }
            else
            {
                SelectorRight.RelativeY = 0f;
            }
            // Knobs and Background are added after the texts, onto the same layer.
            SpriteManager.AddToLayer(VolumeSfxKnob, layerToAddTo);
            SpriteManager.AddToLayer(VolumeMusicKnob, layerToAddTo);
            SpriteManager.AddToLayer(Background, layerToAddTo);
            Background.Visible = false;
            if (Background. Parent == null)
            {
                Background.X = 0f;
            }
            else
            {
                Background.RelativeX = 0f;
            }
            if (Background. Parent == null)
            {
                Background.Y = 0f;
            }
            else
            {
                Background.RelativeY = 0f;
            }
            // Restores the transform saved at the start of this method, which places the attached
            // children relative to the real position again.
            this.X = xBeforeAdd;
            this.Y = yBeforeAdd;
            this.Z = zBeforeAdd;
            this.RotationX = rotationXBeforeAdd;
            this.RotationY = rotationYBeforeAdd;
            this.RotationZ = rotationZBeforeAdd;
        }




        /// <summary>
        /// Dependencies are forced up to date first, so positions are current when the sprite and
        /// text managers stop updating these objects every frame.
        /// </summary>
        public override void ConvertToManuallyUpdated() {
            base.ConvertToManuallyUpdated();
            ForceUpdateDependenciesDeep();

            SpriteManager.ConvertToManuallyUpdated(this);
            // Converts every value text in Values, then the knobs and the background one by one.
            for (int i = 0; i < this.Values.Count; i++)
            {
                TextManager.ConvertToManuallyUpdated(this.Values[i]);
            }
            SpriteManager.ConvertToManuallyUpdated(this.VolumeSfxKnob);
            SpriteManager.ConvertToManuallyUpdated(this.VolumeMusicKnob);
            SpriteManager.ConvertToManuallyUpdated(this.Background);
        }
        /// <summary>
        /// A null or empty name throws an ArgumentException even though the value is then replaced
        /// by the global content manager. Only the first call for a given name loads the scene, and
        /// CustomLoadStaticContent runs on every call.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName) {
            if (string.IsNullOrEmpty(contentManagerName)) {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }

            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            MenuBase.LoadStaticContent(contentManagerName);

            // The name is recorded before loading, so a second call with the same name skips the
            // load.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    // The unload method is registered only for non-global managers, and at most
                    // once for each name.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName)
                            .AddUnloadMethod("OptionGUIStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

                // The path is relative to the content root and is loaded into the shared content
                // manager.
                OptionScene = FlatRedBallServices.Load<Scene>(@"content/entities/gui/optiongui/optionscene.scnx", ContentManagerName);
            }

            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent() {
        }

        /// <summary>
        /// Returns the value by member name if available, otherwise returns null.  This method is internal to allow LoadedFileCollection to assign objects.
        /// </summary>
        /// <param name="memberName">Name of the member (internal due to LoadedFileCollection)</param>
        /// <returns>The value, or null if not found.</returns>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "OptionScene":
                    return OptionScene;
            }
            return null;
        }
        /// <summary>
        /// Returns the shared scene for the name "OptionScene" and null for any other name,
        /// including null itself, since no case matches it.
        /// </summary>
        public static object GetFile(string memberName) {
            switch(memberName)
            {
                case  "OptionScene":
                    return OptionScene;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetFile, but callable only from inside this class.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "OptionScene":
                    return OptionScene;
            }
            return null;
        }
/// <summary>
/// Adds every button, value text, selector, knob and the background to the pause-exempt set, so
/// their instructions keep running while the game is paused.
/// </summary>
public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Fullscreen);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Sound);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeSfx);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeMusic);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Back);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.FullscreenValue);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SoundValue);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeSfxValue);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeMusicValue);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SelectorLeft);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SelectorRight);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeSfxKnob);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.VolumeMusicKnob);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Background);
        }
        /// <summary>
        /// Moves five sprites, the two selectors, the two knobs and the background, from the stored
        /// layer to the new one; buttons and value texts are not moved by this method. With no
        /// stored layer, the sprites are only added to the new layer.
        /// </summary>
        public void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectorLeft);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectorLeft, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectorRight);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectorRight, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(VolumeSfxKnob);
            }
            FlatRedBall.SpriteManager.AddToLayer(VolumeSfxKnob, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(VolumeMusicKnob);
            }
            FlatRedBall.SpriteManager.AddToLayer(VolumeMusicKnob, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(Background);
            }
            FlatRedBall.SpriteManager.AddToLayer(Background, layerToMoveTo);
            // Recorded last, so the next call removes the sprites from this layer.
            this.LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
