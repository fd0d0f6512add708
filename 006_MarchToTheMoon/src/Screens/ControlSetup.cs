/*
 * Runs a controls-setup screen that first waits for input to detect which device the player is
 * using, then either confirms XInput help prompts or lets the player rebind keyboard or
 * DirectInput actions. Initialize loads the scene, wires its named texts into two parallel 13-row
 * lists and adds everything to a pixel-coordinate layer, after which CustomInitialize hides all of
 * it and snapshots the saved bindings. Each frame Activity drives CustomActivity, which moves a
 * cursor over a scrolling window of binding actions and a row of Save, Defaults and Cancel
 * buttons. Rebinding writes straight into GlobalData.saveData, so Cancel has to copy the snapshot
 * back before saving and leaving for the options screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MarchToTheMoon.Entities;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Splines;
using FlatRedBall.Localization;


namespace MarchToTheMoon.Screens
{
    /// <summary>
    /// Screen whose generated part (fields through GetMember) builds and tears down the scene
    /// objects, while the CustomCode region holds the device detection, scrolling and rebinding
    /// logic.
    /// </summary>
    public class ControlSetup : Screen
    {
        #region Fields
        private FlatRedBall.Scene SceneFile;
        private FlatRedBall.Graphics.Text SelectDeviceText;
        private FlatRedBall.Graphics.Layer Layer2D;
        private FlatRedBall.Graphics.Text TopText;
        private MarchToTheMoon.Entities.TitleButton ButtonSave;
        private MarchToTheMoon.Entities.TitleButton ButtonCancel;
        /// <summary>
        /// Left-hand column of action names; index i here always pairs with index i in
        /// BindingMapList, and its Count (13) is the number of visible rows.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Graphics.Text> BindingNameList;
        private FlatRedBall.Graphics.Text BindingName1;
        private FlatRedBall.Graphics.Text BindingName2;
        private FlatRedBall.Graphics.Text BindingName3;
        private FlatRedBall.Graphics.Text BindingName4;
        private FlatRedBall.Graphics.Text BindingName5;
        private FlatRedBall.Graphics.Text BindingName6;
        private FlatRedBall.Graphics.Text BindingName7;
        private FlatRedBall.Graphics.Text BindingName8;
        private FlatRedBall.Graphics.Text BindingName9;
        private FlatRedBall.Graphics.Text BindingName10;
        private FlatRedBall.Graphics.Text BindingName11;
        private FlatRedBall.Graphics.Text BindingName12;
        private FlatRedBall.Graphics.Text BindingName13;
        /// <summary>
        /// Right-hand column showing the key or button currently bound to the action on the same
        /// row.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Graphics.Text> BindingMapList;
        private FlatRedBall.Graphics.Text BindMap1;
        private FlatRedBall.Graphics.Text BindMap2;
        private FlatRedBall.Graphics.Text BindMap3;
        private FlatRedBall.Graphics.Text BindMap4;
        private FlatRedBall.Graphics.Text BindMap5;
        private FlatRedBall.Graphics.Text BindMap6;
        private FlatRedBall.Graphics.Text BindMap7;
        private FlatRedBall.Graphics.Text BindMap8;
        private FlatRedBall.Graphics.Text BindMap9;
        private FlatRedBall.Graphics.Text BindMap10;
        private FlatRedBall.Graphics.Text BindMap11;
        private FlatRedBall.Graphics.Text BindMap12;
        private FlatRedBall.Graphics.Text BindMap13;
        /// <summary>
        /// Cursor sprite beside the selected row; its Y is recomputed from heightOffset in
        /// UpdateMarkerDisplay.
        /// </summary>
        private FlatRedBall.Sprite Marker;
        private MarchToTheMoon.Entities.TitleButton ButtonDefault;
        
        /// <summary>
        /// Never assigned before the first frame, so it starts at the enum's default value;
        /// CustomActivity keeps polling for a device only while it equals None.
        /// </summary>
        Controls.InputType currentType;
        /// <summary>
        /// Scroll position: index of the binding action shown on the top row, so the selected
        /// action is bindingOffset + heightOffset.
        /// </summary>
        int bindingOffset;
        /// <summary>
        /// Selected row within the visible window, kept in 0..BindingNameList.Count - 1 while the
        /// list has focus.
        /// </summary>
        int heightOffset;
        /// <summary>
        /// True when the cursor is on the Save/Defaults/Cancel row instead of the binding list;
        /// left and right input are only handled in that state.
        /// </summary>
        bool buttonsActive;
        /// <summary>
        /// True after Accept on a row, meaning the next pressed key or DirectInput button becomes
        /// that row's binding.
        /// </summary>
        bool currentlyBinding;
        /// <summary>
        /// Which bottom button is highlighted: 0 Save, 1 Defaults, 2 Cancel; wraps in both
        /// directions.
        /// </summary>
        int buttonOffset;
        /// <summary>
        /// Copies of the saved bindings taken on entry, used by Cancel to undo every change made on
        /// this screen, including a Defaults reset that was already saved.
        /// </summary>
        Keys[] OriginalKeyBindings;
        ButtonBinding[] OriginalButtonBindings;
        #endregion
        /// <summary>
        /// Uses the "Global" content manager.
        /// </summary>
        public ControlSetup()
            : base("Global")
        {
        }
        
        /// <summary>
        /// Loads shared content first so the TitleButton constructors below find it, then takes the
        /// texts and Marker out of the loaded scene by the names given in the scene file.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // Return value is not used; the Load call below is what fetches the scene.
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/controlsetup/scenefile.scnx", ContentManagerName);
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/controlsetup/scenefile.scnx", ContentManagerName);
            SelectDeviceText = SceneFile.Texts.FindByName("SelectDeviceText");
            SelectDeviceText.AdjustPositionForPixelPerfectDrawing = true;
            
            Layer2D = new FlatRedBall.Graphics.Layer();
            Layer2D.Name = "Layer2D";
            TopText = SceneFile.Texts.FindByName("TopText");
            TopText.AdjustPositionForPixelPerfectDrawing = true;
            ButtonSave = new MarchToTheMoon.Entities.TitleButton(ContentManagerName, false);
            ButtonSave.Name = "ButtonSave";
            ButtonCancel = new MarchToTheMoon.Entities.TitleButton(ContentManagerName, false);
            ButtonCancel.Name = "ButtonCancel";
            // The lists are filled only after every text is found, so both end up in on-screen
            // order 1..13.
            BindingNameList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Graphics.Text>();
            BindingName1 = SceneFile.Texts.FindByName("BindName1");
            BindingName1.AdjustPositionForPixelPerfectDrawing = true;
            BindingName2 = SceneFile.Texts.FindByName("BindName2");
            BindingName2.AdjustPositionForPixelPerfectDrawing = true;
            BindingName3 = SceneFile.Texts.FindByName("BindName3");
            BindingName3.AdjustPositionForPixelPerfectDrawing = true;
            BindingName4 = SceneFile.Texts.FindByName("BindName4");
            BindingName4.AdjustPositionForPixelPerfectDrawing = true;
            BindingName5 = SceneFile.Texts.FindByName("BindName5");
            BindingName5.AdjustPositionForPixelPerfectDrawing = true;
            BindingName6 = SceneFile.Texts.FindByName("BindName6");
            BindingName6.AdjustPositionForPixelPerfectDrawing = true;
            BindingName7 = SceneFile.Texts.FindByName("BindName7");
            BindingName7.AdjustPositionForPixelPerfectDrawing = true;
            BindingName8 = SceneFile.Texts.FindByName("BindName8");
            BindingName8.AdjustPositionForPixelPerfectDrawing = true;
            BindingName9 = SceneFile.Texts.FindByName("BindName9");
            BindingName9.AdjustPositionForPixelPerfectDrawing = true;
            BindingName10 = SceneFile.Texts.FindByName("BindName10");
            BindingName10.AdjustPositionForPixelPerfectDrawing = true;
            BindingName11 = SceneFile.Texts.FindByName("BindName11");
            BindingName11.AdjustPositionForPixelPerfectDrawing = true;
            BindingName12 = SceneFile.Texts.FindByName("BindName12");
            BindingName12.AdjustPositionForPixelPerfectDrawing = true;
            BindingName13 = SceneFile.Texts.FindByName("BindName13");
            BindingName13.AdjustPositionForPixelPerfectDrawing = true;
            BindingMapList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Graphics.Text>();
            BindMap1 = SceneFile.Texts.FindByName("BindMap1");
            BindMap1.AdjustPositionForPixelPerfectDrawing = true;
            BindMap2 = SceneFile.Texts.FindByName("BindMap2");
            BindMap2.AdjustPositionForPixelPerfectDrawing = true;
            BindMap3 = SceneFile.Texts.FindByName("BindMap3");
            BindMap3.AdjustPositionForPixelPerfectDrawing = true;
            BindMap4 = SceneFile.Texts.FindByName("BindMap4");
            BindMap4.AdjustPositionForPixelPerfectDrawing = true;
            BindMap5 = SceneFile.Texts.FindByName("BindMap5");
            BindMap5.AdjustPositionForPixelPerfectDrawing = true;
            BindMap6 = SceneFile.Texts.FindByName("BindMap6");
            BindMap6.AdjustPositionForPixelPerfectDrawing = true;
            BindMap7 = SceneFile.Texts.FindByName("BindMap7");
            BindMap7.AdjustPositionForPixelPerfectDrawing = true;
            BindMap8 = SceneFile.Texts.FindByName("BindMap8");
            BindMap8.AdjustPositionForPixelPerfectDrawing = true;
            BindMap9 = SceneFile.Texts.FindByName("BindMap9");
            BindMap9.AdjustPositionForPixelPerfectDrawing = true;
            BindMap10 = SceneFile.Texts.FindByName("BindMap10");
            BindMap10.AdjustPositionForPixelPerfectDrawing = true;
            BindMap11 = SceneFile.Texts.FindByName("BindMap11");
            BindMap11.AdjustPositionForPixelPerfectDrawing = true;
            BindMap12 = SceneFile.Texts.FindByName("BindMap12");
            BindMap12.AdjustPositionForPixelPerfectDrawing = true;
            BindMap13 = SceneFile.Texts.FindByName("BindMap13");
            BindMap13.AdjustPositionForPixelPerfectDrawing = true;
            Marker = SceneFile.Sprites.FindByName("Marker");
            ButtonDefault = new MarchToTheMoon.Entities.TitleButton(ContentManagerName, false);
            ButtonDefault.Name = "ButtonDefault";
            
            BindingNameList.Add(BindingName1);
            BindingNameList.Add(BindingName2);
            BindingNameList.Add(BindingName3);
            BindingNameList.Add(BindingName4);
            BindingNameList.Add(BindingName5);
            BindingNameList.Add(BindingName6);
            BindingNameList.Add(BindingName7);
            BindingNameList.Add(BindingName8);
            BindingNameList.Add(BindingName9);
            BindingNameList.Add(BindingName10);
            BindingNameList.Add(BindingName11);
            BindingNameList.Add(BindingName12);
            BindingNameList.Add(BindingName13);
            BindingMapList.Add(BindMap1);
            BindingMapList.Add(BindMap2);
            BindingMapList.Add(BindMap3);
            BindingMapList.Add(BindMap4);
            BindingMapList.Add(BindMap5);
            BindingMapList.Add(BindMap6);
            BindingMapList.Add(BindMap7);
            BindingMapList.Add(BindMap8);
            BindingMapList.Add(BindMap9);
            BindingMapList.Add(BindMap10);
            BindingMapList.Add(BindMap11);
            BindingMapList.Add(BindMap12);
            BindingMapList.Add(BindMap13);
            // PostInitialize sets button positions and labels before base.Initialize; the managers
            // are only touched when addToManagers is true.
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
            
        }
        
        /// <summary>
        /// Order matters: the layer must be registered and switched to pixel coordinates before
        /// objects are added to it, and CustomInitialize runs last so it can hide objects that are
        /// already managed.
        /// </summary>
        public override void AddToManagers()
        {
            FlatRedBall.SpriteManager.AddLayer(Layer2D);
            Layer2D.UsePixelCoordinates();
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }
        /// <summary>
        /// Buttons animate only while the screen is not paused, and the screen's own input logic is
        /// skipped once the base reports activity finished, for example after a move to another
        /// screen; the scene is still managed every frame.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                ButtonSave.Activity();
                ButtonCancel.Activity();
                ButtonDefault.Activity();
            }
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            
            SceneFile.ManageAll();

            
        }
        
        /// <summary>
        /// Removes everything added in AddToManagersBottomUp; the scene's content is flagged for
        /// unloading only when the screen's content manager is unloaded and is not the Global one.
        /// </summary>
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            
            if (Layer2D != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(Layer2D);
            }
            if (ButtonSave != null)
            {
                ButtonSave.Destroy();
                ButtonSave.Detach();
            }
            if (ButtonCancel != null)
            {
                ButtonCancel.Destroy();
                ButtonCancel.Detach();
            }
            // Walks backwards so removing texts from the managers cannot shift entries still to be
            // visited.
            for (int i = BindingNameList.Count - 1; i > -1; i--)
            {
                BindingNameList[i].Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(BindingNameList[i]);
            }
            for (int i = BindingMapList.Count - 1; i > -1; i--)
            {
                BindingMapList[i].Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(BindingMapList[i]);
            }
            if (ButtonDefault != null)
            {
                ButtonDefault.Destroy();
                ButtonDefault.Detach();
            }
            
            base.Destroy();
            CustomDestroy();
            
        }
        
        /// <summary>
        /// Positions use RelativeX/RelativeY when a button is attached to a parent and absolute X/Y
        /// otherwise, so the same offsets hold in both cases; Save sits at (-250, -265) and Cancel
        /// at (250, -265), while Defaults only gets its Y.
        /// </summary>
        public virtual void PostInitialize()
        {
            if (ButtonSave.Parent == null)
            {
                ButtonSave.Y = -265f;
            }
            else
            {
                ButtonSave.RelativeY = -265f;
            }
            if (ButtonSave.Parent == null)
            {
                ButtonSave.X = -250f;
            }
            else
            {
                ButtonSave.RelativeX = -250f;
            }
            ButtonSave.AnimName = "Inactive";
            ButtonSave.TextDisplayDisplayText = @"Save";
            ButtonSave.TextWarningVisible = false;
            ButtonCancel.AnimName = "Inactive";
            ButtonCancel.TextDisplayDisplayText = @"Cancel";
            if (ButtonCancel.Parent == null)
            {
                ButtonCancel.X = 250f;
            }
            else
            {
                ButtonCancel.RelativeX = 250f;
            }
            if (ButtonCancel.Parent == null)
            {
                ButtonCancel.Y = -265f;
            }
            else
            {
                ButtonCancel.RelativeY = -265f;
            }
            ButtonCancel.TextWarningVisible = false;
            ButtonDefault.TextDisplayDisplayText = @"Defaults";
            if (ButtonDefault.Parent == null)
            {
                ButtonDefault.Y = -265f;
            }
            else
            {
                ButtonDefault.RelativeY = -265f;
            }

        }
        /// <summary>
        /// Adds the scene to the screen's own layer but moves every text, the marker and the
        /// buttons onto Layer2D, which uses pixel coordinates, so the Y values such as -265 here
        /// and 165 in UpdateMarkerDisplay are pixels.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            // The scene goes in first, then each object is re-layered; the button placement
            // repeats PostInitialize and also resets each button to the Inactive state.
            SceneFile.AddToManagers(this.mLayer);
            FlatRedBall.Graphics.TextManager.AddToLayer(SelectDeviceText, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(TopText, Layer2D);
            ButtonSave.AddToManagers(Layer2D);
            if (ButtonSave.Parent == null)
            {
                ButtonSave.Y = -265f;
            }
            else
            {
                ButtonSave.RelativeY = -265f;
            }
            if (ButtonSave.Parent == null)
            {
                ButtonSave.X = -250f;
            }
            else
            {
                ButtonSave.RelativeX = -250f;
            }
            ButtonSave.AnimName = "Inactive";
            ButtonSave.TextDisplayDisplayText = @"Save";
            ButtonSave.TextWarningVisible = false;
            ButtonSave.CurrentState = MarchToTheMoon.Entities.TitleButton.VariableState.Inactive;
            ButtonCancel.AddToManagers(Layer2D);
            ButtonCancel.AnimName = "Inactive";
            ButtonCancel.TextDisplayDisplayText = @"Cancel";
            if (ButtonCancel.Parent == null)
            {
                ButtonCancel.X = 250f;
            }
            else
            {
                ButtonCancel.RelativeX = 250f;
            }
            if (ButtonCancel.Parent == null)
            {
                ButtonCancel.Y = -265f;
            }
            else
            {
                ButtonCancel.RelativeY = -265f;
            }
            ButtonCancel.TextWarningVisible = false;
            ButtonCancel.CurrentState = MarchToTheMoon.Entities.TitleButton.VariableState.Inactive;
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName1, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName2, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName3, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName4, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName5, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName6, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName7, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName8, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName9, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName10, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName11, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName12, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindingName13, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap1, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap2, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap3, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap4, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap5, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap6, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap7, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap8, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap9, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap10, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap11, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap12, Layer2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(BindMap13, Layer2D);
            SpriteManager.AddToLayer(Marker, Layer2D);
            ButtonDefault.AddToManagers(Layer2D);
            ButtonDefault.TextDisplayDisplayText = @"Defaults";
            if (ButtonDefault.Parent == null)
            {
                ButtonDefault.Y = -265f;
            }
            else
            {
                ButtonDefault.RelativeY = -265f;
            }
            ButtonDefault.CurrentState = MarchToTheMoon.Entities.TitleButton.VariableState.Inactive;

        }
        /// <summary>
        /// Converts the scene, the three buttons and every text in both lists so that they are no
        /// longer updated automatically by the managers.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            SceneFile.ConvertToManuallyUpdated();
            this.ButtonSave.ConvertToManuallyUpdated();
            this.ButtonCancel.ConvertToManuallyUpdated();
            for (int i = 0; i < BindingNameList.Count; i++)
            {
                TextManager.ConvertToManuallyUpdated(BindingNameList[i]);
            }
            for (int i = 0; i < BindingMapList.Count; i++)
            {
                TextManager.ConvertToManuallyUpdated(BindingMapList[i]);
            }
            this.ButtonDefault.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Static so content can be loaded before an instance exists; it delegates to TitleButton
        /// and to the empty custom hook.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            MarchToTheMoon.Entities.TitleButton.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Looks up a member by its name; only "SceneFile" is recognised, and any other name gives
        /// null.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
            }
            return null;
        }
        #region CustomCode
        /// <summary>
        /// Starts on the device prompt only: the binding screen, the buttons and the marker are
        /// hidden until a device is chosen and UpdateDisplay calls MakeMappingVisible.
        /// </summary>
        private void CustomInitialize()
        {
            SelectDeviceText.DisplayText = "Press a key/button on the\ndevice you want to use.";
            TopText.Visible = false;
            ButtonCancel.MakeVisible(false);
            ButtonSave.MakeVisible(false);
            ButtonDefault.MakeVisible(false);
            Marker.Visible = false;
            for (int i = 0; i < BindingNameList.Count; i++)
            {
                BindingNameList[i].Visible = false;
                BindingMapList[i].Visible = false;
            }

            // Copies each element into a new array, so later writes into saveData's arrays don't
            // reach the snapshot array itself.
            OriginalKeyBindings = new Keys[GlobalData.saveData.KeyBindings.Length];
            for ( int i=0;i<GlobalData.saveData.KeyBindings.Length;i++)
                OriginalKeyBindings[i] = GlobalData.saveData.KeyBindings[i];

            OriginalButtonBindings = new ButtonBinding[GlobalData.saveData.ButtonBindings.Length];
            for (int i = 0; i < GlobalData.saveData.ButtonBindings.Length; i++)
                OriginalButtonBindings[i] = GlobalData.saveData.ButtonBindings[i];

        }

        /// <summary>
        /// A state machine keyed on currentType: None polls for any device; XInput only waits for
        /// Accept; Keyboard and DirectInput share the list and button navigation and differ only in
        /// which binding array is read and written.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {
            if (currentType == Controls.InputType.None)
            {
                // Polled every frame until a device reports input; any other type that comes back
                // leaves the prompt on screen without any handling here.
                currentType = MarchToTheMoon.Controls.GetAnyInputType();
                switch (currentType)
                {
                    // XInput has no rebinding here; the prompt just confirms which controls the
                    // tutorials will show.
                    case Controls.InputType.XInput:
                        GlobalData.audio.AddSFX("click");
                        Controls.HelpDisplayType = Controls.InputType.XInput;
                        SelectDeviceText.DisplayText = "Okay, tutorials will display controls\nfor XBox (XInput) controllers.\n\nPress the 'A' button to return to Options.";
                        break;
                    case Controls.InputType.Keyboard:
                        GlobalData.audio.AddSFX("click");
                        Controls.HelpDisplayType = Controls.InputType.Keyboard;
                        TopText.DisplayText = "Set up keyboard controls.";
                        // UpdateDisplay is what first reveals the binding list and fills it from
                        // the saved bindings.
                        UpdateDisplay();
                        break;
                    case Controls.InputType.DirectInput:
                        GlobalData.audio.AddSFX("click");
                        Controls.HelpDisplayType = Controls.InputType.DirectInput;
                        TopText.DisplayText = "Set up DirectInput controller controls.";
                        UpdateDisplay();
                        break;
                }
            }
            else if (currentType == Controls.InputType.XInput)
            {
                if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
                {
                    GlobalData.audio.AddSFX("accept");
                    // DirectInput gamepads are cleared on every exit path from this screen.
                    Controls.ClearDirectInputGamepads(); 
                    MoveToScreen(typeof(Screens.OptionsScreen).FullName);
                }
            }
            else if ((currentType == Controls.InputType.DirectInput) ||
                     (currentType == Controls.InputType.Keyboard))
            {
                // While binding, all navigation is ignored until a key or button arrives; if
                // several are pressed in the same frame, only the first in the returned list is
                // used.
                if (currentlyBinding)
                {
                    if (currentType == Controls.InputType.Keyboard)
                    {
                        List<Keys> list = Controls.GetPressedKeys();
                        if (list.Count > 0)
                        {
                            // Writes the selected action's slot: heightOffset + bindingOffset is
                            // the action index, for example row 3 scrolled by 2 binds action 5.
                            GlobalData.saveData.KeyBindings[heightOffset+bindingOffset] = list[0];
                            GlobalData.audio.AddSFX("accept");
                            currentlyBinding = false;
                            UpdateDisplay();
                        }
                    }
                    else
                    {
                        List<ButtonBinding> list = Controls.GetPressedDI();
                        if (list.Count > 0)
                        {
                            GlobalData.saveData.ButtonBindings[heightOffset+bindingOffset] = list[0];
                            GlobalData.audio.AddSFX("accept");
                            currentlyBinding = false;
                            UpdateDisplay();
                        }
                    }
                }
                else
                {
                    // Accept takes priority over direction input; only one of these branches runs
                    // per frame.
                    if (Controls.Input_Accept(Controls.ButtonMethod.Pushed))
                    {
                        if (!buttonsActive)
                        {
                            GlobalData.audio.AddSFX("click");
                            currentlyBinding = true;
                            // Blanks the row's mapping text so the player can see which row is
                            // waiting for input.
                            BindingMapList[heightOffset].DisplayText = "";
                        }
                        else
                        {
                            switch (buttonOffset)
                            {
                                // Save persists the bindings as they already stand in saveData,
                                // since each rebind was written there directly.
                                case 0:
                                    //save and exit
                                    GlobalData.audio.AddSFX("accept");
                                    GlobalData.Save();

                                    Controls.ClearDirectInputGamepads();
                                    MoveToScreen(typeof(OptionsScreen).FullName);

                                    break;
                                // Defaults stays on this screen and saves at once; the list is
                                // refreshed so it shows the reset values.
                                case 1:
                                    //defaults
                                    Controls.LoadDefaultBindings();
                                    GlobalData.audio.AddSFX("accept");
                                    UpdateDisplay();
                                    GlobalData.Save();
                                    break;
                                // Cancel copies the snapshot from CustomInitialize back over both
                                // arrays and saves, undoing rebinds and any Defaults reset alike.
                                case 2:
                                    //cancel
                                    GlobalData.audio.AddSFX("accept");
                                    //restore original values
                                    for (int i = 0; i < GlobalData.saveData.KeyBindings.Length; i++)
                                        GlobalData.saveData.KeyBindings[i] = OriginalKeyBindings[i];
                                    for (int i = 0; i < GlobalData.saveData.ButtonBindings.Length; i++)
                                        GlobalData.saveData.ButtonBindings[i] = OriginalButtonBindings[i];
                                    GlobalData.Save();

                                    Controls.ClearDirectInputGamepads();
                                    MoveToScreen(typeof(OptionsScreen).FullName);

                                    break;
                            }
                        }
                    }
                    else if (Controls.Input_Up_Repeat())
                    {
                        GlobalData.audio.AddSFX("click");
                        if (buttonsActive)
                        {
                            MakeButtonsActive(false);
                            // Places the cursor on the bottom row and scrolls so the last action
                            // fills it, for example with 20 actions and 13 rows: heightOffset 12,
                            // bindingOffset 20 - 12 - 1 = 7, and 7 + 12 selects action 19.
                            heightOffset = BindingMapList.Count - 1;
                            bindingOffset = Controls.TotalBindActions - heightOffset-1;
                        }
                        else
                        {
                            heightOffset--;
                            // At the top row the window scrolls up instead; when it can't scroll
                            // further the cursor leaves the list, wrapping onto the buttons.
                            if (heightOffset < 0)
                            {
                                heightOffset=0;
                                bindingOffset--;
                                if (bindingOffset < 0)
                                {
                                    bindingOffset = 0;
                                    MakeButtonsActive(true);
                                }
                            }
                        }
                        UpdateDisplay();
                    }
                    else if (Controls.Input_Down_Repeat())
                    {
                        GlobalData.audio.AddSFX("click");
                        if (buttonsActive)
                        {
                            MakeButtonsActive(false);
                            bindingOffset = 0;
                            heightOffset = 0;
                        }
                        else
                        {
                            heightOffset++;
                            if (heightOffset >= BindingNameList.Count)
                            {
                                heightOffset = BindingNameList.Count - 1;
                                bindingOffset++;
                                // Undoes the scroll step that went one past the end, for example
                                // with 20 actions: bindingOffset 7 becomes 8, 8 + 12 = 20 is out
                                // of range, so it goes back to 7 and the buttons take focus.
                                if (bindingOffset+heightOffset >= Controls.TotalBindActions)
                                {
                                    bindingOffset--;
                                    MakeButtonsActive(true);
                                }
                            }
                        }
                        UpdateDisplay();
                    }
                    else if (Controls.Input_Right_Repeat() && buttonsActive)
                    {
                        GlobalData.audio.AddSFX("click");
                        buttonOffset++;
                        if (buttonOffset > 2)
                        {
                            buttonOffset = 0;
                        }
                        MakeButtonsActive(true);
                    }
                    else if (Controls.Input_Left_Repeat() && buttonsActive)
                    {
                        GlobalData.audio.AddSFX("click");
                        buttonOffset--;
                        if (buttonOffset < 0)
                        {
                            buttonOffset = 2;
                        }
                        MakeButtonsActive(true);
                    }
                }
            }
        }
        
        private void CustomDestroy()
        {
            
        }
        private static void CustomLoadStaticContent(string contentManagerName)
        {
            
        }

        /// <summary>
        /// Refreshes the marker, reveals the binding view, then rewrites all 13 rows from the
        /// current scroll position using the array for the chosen device.
        /// </summary>
        private void UpdateDisplay()
        {
            UpdateMarkerDisplay();
            MakeMappingVisible();
            if (currentType == Controls.InputType.DirectInput)
            {
                UpdateDirectInputBindings();
            }
            else
            {
                UpdateKeyboardBindings();
            }
        }

        /// <summary>
        /// Called on every refresh, not just once, so it also hides the device prompt each time.
        /// </summary>
        private void MakeMappingVisible()
        {
            Marker.Visible = true;
            SelectDeviceText.Visible = false;
            TopText.Visible = true;
            ButtonCancel.MakeVisible(true);
            ButtonSave.MakeVisible(true);
            ButtonDefault.MakeVisible(true);
            for (int i=0;i<BindingNameList.Count;i++)
            {
                BindingNameList[i].Visible = true;
                BindingMapList[i].Visible = true;
            }
        }

        /// <summary>
        /// Row i shows action bindingOffset + i, so bindingOffset + 12 has to be a valid action and
        /// key index; action names show with underscores turned into spaces, and key names drop
        /// "Oem", so Keys.OemComma shows as "Comma".
        /// </summary>
        private void UpdateKeyboardBindings()
        {
            for (int i=0;i<BindingNameList.Count;i++)
            {
                BindingNameList[i].DisplayText = ((Controls.BindingAction)(bindingOffset + i))
                                                 .ToString().Replace("_"," ");
                BindingMapList[i].DisplayText = 
                    GlobalData.saveData.KeyBindings[bindingOffset + i].ToString().Replace("Oem","");
            }


        }
        /// <summary>
        /// Same row mapping as the keyboard version, but reads ButtonBindings and shows each
        /// binding's ToString text unchanged.
        /// </summary>
        private void UpdateDirectInputBindings()
        {
            for (int i = 0; i < BindingNameList.Count; i++)
            {
                BindingNameList[i].DisplayText = ((Controls.BindingAction)(bindingOffset + i))
                                                 .ToString().Replace("_", " ");
                BindingMapList[i].DisplayText = GlobalData.saveData.ButtonBindings[bindingOffset + i].ToString();
            }
        }

        /// <summary>
        /// The marker is made transparent rather than hidden while the buttons have focus, and it
        /// keeps tracking the row: Y = 165 - 30 * heightOffset, so row 0 is at 165 and row 12 at
        /// -195.
        /// </summary>
        private void UpdateMarkerDisplay()
        {
            if (buttonsActive)
            {
                Marker.Alpha = 0;
            }
            else
            {
                Marker.Alpha = 1;
            }
            Marker.Y = 165 - 30 * heightOffset;
        }

        /// <summary>
        /// Resets all three buttons to Inactive before highlighting buttonOffset's button, so at
        /// most one is ever Active; with doIt false all three stay Inactive.
        /// </summary>
        private void MakeButtonsActive(bool doIt)
        {
            buttonsActive = doIt;
            ButtonSave.CurrentState = TitleButton.VariableState.Inactive;
            ButtonDefault.CurrentState = TitleButton.VariableState.Inactive;
            ButtonCancel.CurrentState = TitleButton.VariableState.Inactive;
            if (buttonsActive)
            {
                switch (buttonOffset)
                {
                    case 0:
                        //save and exit
                        ButtonSave.CurrentState = TitleButton.VariableState.Active;
                        break;
                    case 1:
                        //defaults
                        ButtonDefault.CurrentState = TitleButton.VariableState.Active;
                        break;
                    case 2:
                        //cancel
                        ButtonCancel.CurrentState = TitleButton.VariableState.Active;
                        break;
                }
            }
        }
        #endregion
    }
}
