/*
 * Builds the skill popup's display objects and drives their per-frame update. Initialize loads a
 * scene file and creates two TitleButtons, four CharacterSelecter rows, a Descriptor, two
 * UpDownArrows and an Unlocker, then PostInitialize places them. AddToManagers, called from
 * Initialize when addToManagers is true, registers a pixel-coordinate layer and puts every object
 * on it through AddToManagersBottomUp; only after that does it run CustomInitialize from the other
 * part of the class. Activity updates the entities while unpaused and hands control to
 * CustomActivity until IsActivityFinished is set. Destroy removes the scene, the entities and the
 * layer, and then calls CustomDestroy.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using MarchToTheMoon.Entities;

namespace MarchToTheMoon.Screens
{
    public partial class SkillPopUp : Screen
    {
        /// <summary>
        /// Scene loaded in Initialize. RestartText, RestartBackground and background are taken from
        /// it by name. It is added to the screen's own layer, not Layer2D, and ManageAll updates it
        /// every frame.
        /// </summary>
        private Scene SceneFile;

        /// <summary>
        /// Holds Button1 and Button2, the two column headers, so that Activity, Destroy and
        /// ConvertToManuallyUpdated can handle them in one loop.
        /// </summary>
        private PositionedObjectList<TitleButton> ButtonList;
        private TitleButton Button1;
        private TitleButton Button2;
        /// <summary>
        /// The four list rows from top to bottom, where index j is row j. The count of 4 sets how
        /// many entries show at once and the scroll range used by the cursor code.
        /// </summary>
        private PositionedObjectList<CharacterSelecter> CharSelectList;
        private CharacterSelecter Number1;
        private CharacterSelecter Number2;
        private CharacterSelecter Number3;
        private CharacterSelecter Number4;
        /// <summary>
        /// Every entity, plus the scene's restart text and both sprites, is drawn on this layer.
        /// AddToManagers switches it to pixel coordinates, so the positions below are in pixels.
        /// </summary>
        private Layer Layer2D;
        private Descriptor Descriptor;
        private UpDownArrow UpArrow;
        private UpDownArrow DownArrow;
        private Unlocker Unlocker;
        private Text RestartText;
        private Sprite RestartBackground;
        private Sprite background;

        /// <summary>
        /// True when the selected column lists the abilities of its learned skill set, false when
        /// it lists skill sets to learn. RefreshData recomputes it.
        /// </summary>
        private bool abilityMode;
        /// <summary>
        /// Scroll offset of the selected column's list.
        /// </summary>
        private int listOffset;
        /// <summary>
        /// Cursor level: 0 on the selected column's header button, 1 inside the four-row list.
        /// </summary>
        private int Y;
        /// <summary>
        /// Highlighted row within the visible list, 0 to 3. The entry it points at is charSelectY
        /// plus listOffset.
        /// </summary>
        private int charSelectY;
        /// <summary>
        /// Time the popup opened. The exit and restart prompt appears one second after this.
        /// </summary>
        private double startTime;
        /// <summary>
        /// True when the first column (skill1) is selected, false when the second (skill2) is
        /// selected.
        /// </summary>
        private bool part1 = true;

        /// <summary>
        /// Uses the "Global" content manager. With this name, Destroy passes false to the scene's
        /// RemoveFromManagers in both of its branches.
        /// </summary>
        public SkillPopUp()
            : base("Global")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            // Shared content for Descriptor, UpDownArrow and Unlocker is loaded before any
            // instance is created.
            LoadStaticContent(ContentManagerName);
            FlatRedBallServices.IsLoaded<Scene>("content/screens/skillpopup/scenefile.scnx", ContentManagerName);
            // The scene has to be loaded first because RestartText and the two sprites below are
            // looked up inside it.
            SceneFile = FlatRedBallServices.Load<Scene>("content/screens/skillpopup/scenefile.scnx", ContentManagerName);
            ButtonList = new PositionedObjectList<TitleButton>();
            Button1 = new TitleButton(ContentManagerName, false);
            Button1.Name = "Button1";
            Button2 = new TitleButton(ContentManagerName, false);
            Button2.Name = "Button2";
            CharSelectList = new PositionedObjectList<CharacterSelecter>();
            Number1 = new CharacterSelecter(ContentManagerName, false);
            Number1.Name = "Number1";
            Number2 = new CharacterSelecter(ContentManagerName, false);
            Number2.Name = "Number2";
            Number3 = new CharacterSelecter(ContentManagerName, false);
            Number3.Name = "Number3";
            Number4 = new CharacterSelecter(ContentManagerName, false);
            Number4.Name = "Number4";
            Layer2D = new Layer();
            Layer2D.Name = "Layer2D";
            Descriptor = new Descriptor(ContentManagerName, false);
            Descriptor.Name = "Descriptor";
            UpArrow = new UpDownArrow(ContentManagerName, false);
            UpArrow.Name = "UpArrow";
            DownArrow = new UpDownArrow(ContentManagerName, false);
            DownArrow.Name = "DownArrow";
            Unlocker = new Unlocker(ContentManagerName, false);
            Unlocker.Name = "Unlocker";
            RestartText = SceneFile.Texts.FindByName("ResetInfo");
            RestartText.AdjustPositionForPixelPerfectDrawing = true;
            RestartBackground = SceneFile.Sprites.FindByName("pixels1");
            background = SceneFile.Sprites.FindByName("pixels2");
            // List order fixes index order: ButtonList[0] is the first column's header and
            // CharSelectList[0] is the top row. The cursor code relies on this.
            ButtonList.Add(Button1);
            ButtonList.Add(Button2);
            CharSelectList.Add(Number1);
            CharSelectList.Add(Number2);
            CharSelectList.Add(Number3);
            CharSelectList.Add(Number4);

            // Positions are set before base.Initialize runs and before anything is added to
            // managers.
            PostInitialize();
            base.Initialize(addToManagers);
            // With false, nothing is registered, and CustomInitialize does not run until
            // AddToManagers is called later.
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        public override void AddToManagers()
        {
            // The layer is added and set to pixel coordinates before AddToManagersBottomUp puts
            // objects on it.
            SpriteManager.AddLayer(Layer2D);
            Layer2D.UsePixelCoordinates();
            base.AddToManagers();
            AddToManagersBottomUp();
            // Runs last because it changes RestartText, the Layer2D camera settings and the
            // entities' states, all of which must already be on the layer.
            CustomInitialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            // While paused, the entities stop updating, but base activity, CustomActivity and the
            // scene still run, so input keeps being handled.
            if (!IsPaused)
            {
                // Walks backwards and rechecks Count, so the loop stays in range if the list
                // shrinks while entities update.
                for (int i = ButtonList.Count - 1; i > -1; i--)
                {
                    if (i < ButtonList.Count)
                    {
                        ButtonList[i].Activity();
                    }
                }
                for (int i = CharSelectList.Count - 1; i > -1; i--)
                {
                    if (i < CharSelectList.Count)
                    {
                        CharSelectList[i].Activity();
                    }
                }
                Descriptor.Activity();
                UpArrow.Activity();
                DownArrow.Activity();
                Unlocker.Activity();
            }
            base.Activity(firstTimeCalled);
            // CustomActivity stops once IsActivityFinished is set, which the other part of the
            // class does when the popup closes.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // The scene is managed every frame, whether paused or not.
            SceneFile.ManageAll();
        }

        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed)
            {
                // With the "Global" manager set in the constructor, this condition is false, the
                // same as the else branch.
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            for (int i = ButtonList.Count - 1; i > -1; i--)
            {
                ButtonList[i].Destroy();
            }
            for (int i = CharSelectList.Count - 1; i > -1; i--)
            {
                CharSelectList[i].Destroy();
            }
            // The layer is removed only after the entities drawn on it have been destroyed.
            if (Layer2D != null)
            {
                SpriteManager.RemoveLayer(Layer2D);
            }
            if (Descriptor != null)
            {
                Descriptor.Destroy();
                Descriptor.Detach();
            }
            if (UpArrow != null)
            {
                UpArrow.Destroy();
                UpArrow.Detach();
            }
            if (DownArrow != null)
            {
                DownArrow.Destroy();
                DownArrow.Detach();
            }
            if (Unlocker != null)
            {
                Unlocker.Destroy();
                Unlocker.Detach();
            }

            base.Destroy();

            CustomDestroy();
        }

        /// <summary>
        /// Rows sit 64 pixels apart at Y 190, 126, 62 and -2. The headers sit at Y 255, 150 pixels
        /// either side of centre, and the Descriptor is below at -170. The arrows are at X 300,
        /// level with the top and bottom rows. Each value goes to RelativeX/RelativeY when the
        /// object has a parent, and to X/Y otherwise.
        /// </summary>
        public virtual void PostInitialize()
        {
            if (Button1.Parent == null)
            {
                Button1.X = -150f;
            }
            else
            {
                Button1.RelativeX = -150f;
            }
            if (Button1.Parent == null)
            {
                Button1.Y = 255f;
            }
            else
            {
                Button1.RelativeY = 255f;
            }
            if (Button2.Parent == null)
            {
                Button2.X = 150f;
            }
            else
            {
                Button2.RelativeX = 150f;
            }
            if (Button2.Parent == null)
            {
                Button2.Y = 255f;
            }
            else
            {
                Button2.RelativeY = 255f;
            }
            // Only the top row gets this text here. RefreshData later calls DisplayAbility or
            // DisplaySkill on every row.
            Number1.CharacterNameDisplayText = "Skill Name";
            Number1.BackgroundVisible = true;
            if (Number1.Parent == null)
            {
                Number1.Y = 190f;
            }
            else
            {
                Number1.RelativeY = 190f;
            }
            Number2.BackgroundVisible = true;
            if (Number2.Parent == null)
            {
                Number2.Y = 126f;
            }
            else
            {
                Number2.RelativeY = 126f;
            }
            Number3.BackgroundVisible = true;
            if (Number3.Parent == null)
            {
                Number3.Y = 62f;
            }
            else
            {
                Number3.RelativeY = 62f;
            }
            Number4.BackgroundVisible = true;
            if (Number4.Parent == null)
            {
                Number4.Y = -2f;
            }
            else
            {
                Number4.RelativeY = -2f;
            }
            if (Descriptor.Parent == null)
            {
                Descriptor.Y = -170f;
            }
            else
            {
                Descriptor.RelativeY = -170f;
            }
            UpArrow.ArrowArtVisible = true;
            if (UpArrow.Parent == null)
            {
                UpArrow.X = 300f;
            }
            else
            {
                UpArrow.RelativeX = 300f;
            }
            if (UpArrow.Parent == null)
            {
                UpArrow.Y = 190f;
            }
            else
            {
                UpArrow.RelativeY = 190f;
            }
            DownArrow.ArrowArtVisible = true;
            if (DownArrow.Parent == null)
            {
                DownArrow.X = 300f;
            }
            else
            {
                DownArrow.RelativeX = 300f;
            }
            if (DownArrow.Parent == null)
            {
                DownArrow.Y = -2f;
            }
            else
            {
                DownArrow.RelativeY = -2f;
            }
        }

        /// <summary>
        /// Puts the scene on the screen's layer and every entity, the restart text and both sprites
        /// on Layer2D, repeating the PostInitialize positions after each add. It also sets starting
        /// states to match a list at offset 0: both headers inactive, the up arrow inactive and the
        /// down arrow active. CustomInitialize then calls RefreshData, which sets these states
        /// again from the cursor.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            SceneFile.AddToManagers(mLayer);
            Button1.AddToManagers(Layer2D);
            if (Button1.Parent == null)
            {
                Button1.X = -150f;
            }
            else
            {
                Button1.RelativeX = -150f;
            }
            if (Button1.Parent == null)
            {
                Button1.Y = 255f;
            }
            else
            {
                Button1.RelativeY = 255f;
            }
            Button1.CurrentState = TitleButton.VariableState.Inactive;
            Button2.AddToManagers(Layer2D);
            if (Button2.Parent == null)
            {
                Button2.X = 150f;
            }
            else
            {
                Button2.RelativeX = 150f;
            }
            if (Button2.Parent == null)
            {
                Button2.Y = 255f;
            }
            else
            {
                Button2.RelativeY = 255f;
            }
            Button2.CurrentState = TitleButton.VariableState.Inactive;
            Number1.AddToManagers(Layer2D);
            Number1.CharacterNameDisplayText = "Skill Name";
            Number1.BackgroundVisible = true;
            if (Number1.Parent == null)
            {
                Number1.Y = 190f;
            }
            else
            {
                Number1.RelativeY = 190f;
            }
            Number2.AddToManagers(Layer2D);
            Number2.BackgroundVisible = true;
            if (Number2.Parent == null)
            {
                Number2.Y = 126f;
            }
            else
            {
                Number2.RelativeY = 126f;
            }
            Number3.AddToManagers(Layer2D);
            Number3.BackgroundVisible = true;
            if (Number3.Parent == null)
            {
                Number3.Y = 62f;
            }
            else
            {
                Number3.RelativeY = 62f;
            }
            Number4.AddToManagers(Layer2D);
            Number4.BackgroundVisible = true;
            if (Number4.Parent == null)
            {
                Number4.Y = -2f;
            }
            else
            {
                Number4.RelativeY = -2f;
            }
            Descriptor.AddToManagers(Layer2D);
            if (Descriptor.Parent == null)
            {
                Descriptor.Y = -170f;
            }
            else
            {
                Descriptor.RelativeY = -170f;
            }
            UpArrow.AddToManagers(Layer2D);
            UpArrow.ArrowArtVisible = true;
            if (UpArrow.Parent == null)
            {
                UpArrow.X = 300f;
            }
            else
            {
                UpArrow.RelativeX = 300f;
            }
            if (UpArrow.Parent == null)
            {
                UpArrow.Y = 190f;
            }
            else
            {
                UpArrow.RelativeY = 190f;
            }
            UpArrow.CurrentState = UpDownArrow.VariableState.UpInactive;
            DownArrow.AddToManagers(Layer2D);
            DownArrow.ArrowArtVisible = true;
            if (DownArrow.Parent == null)
            {
                DownArrow.X = 300f;
            }
            else
            {
                DownArrow.RelativeX = 300f;
            }
            if (DownArrow.Parent == null)
            {
                DownArrow.Y = -2f;
            }
            else
            {
                DownArrow.RelativeY = -2f;
            }
            DownArrow.CurrentState = UpDownArrow.VariableState.DownActive;
            Unlocker.AddToManagers(Layer2D);
            // Moving these onto Layer2D places them under its pixel coordinates and camera
            // settings.
            TextManager.AddToLayer(RestartText, Layer2D);
            SpriteManager.AddToLayer(RestartBackground, Layer2D);
            SpriteManager.AddToLayer(background, Layer2D);
        }

        /// <summary>
        /// Forwards to the scene and to the same set of entities that Activity updates.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            SceneFile.ConvertToManuallyUpdated();
            for (int i = 0; i < ButtonList.Count; i++)
            {
                ButtonList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < CharSelectList.Count; i++)
            {
                CharSelectList[i].ConvertToManuallyUpdated();
            }
            Descriptor.ConvertToManuallyUpdated();
            UpArrow.ConvertToManuallyUpdated();
            DownArrow.ConvertToManuallyUpdated();
            Unlocker.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Static, so content can be loaded before an instance exists. Initialize calls it first.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            MarchToTheMoon.Entities.Descriptor.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.UpDownArrow.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.Unlocker.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Returns SceneFile for that exact name and null for any other name.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "SceneFile":
                    return SceneFile;
            }
            return null;
        }
    }
}
