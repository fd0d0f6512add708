/*
 * Runs one gameplay screen. It loads a scene file, builds three pixel-coordinate layers and
 * creates the marcher, HUD, unlocker, greeting and background entities, plus lists for enemies,
 * blasts, minions, ground items and pops. Initialize loads static content and looks up named scene
 * objects. It then applies default positions and, when asked, calls AddToManagers, which registers
 * the layers, places every object on its layer and finally runs CustomInitialize to bind save data
 * and load the level. Each frame, Activity updates the entities unless paused, then runs
 * CustomActivity and SceneFile.ManageAll. Destroy tears the same objects down again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using MarchToTheMoon.Entities;
using MarchToTheMoon.DataTypes;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;

namespace MarchToTheMoon.Screens
{
    public partial class Gameplay : Screen
    {
        const int demoMaxLevels = 12;

        /// <summary>
        /// Loaded from the .scnx file in Initialize. Most Text and Sprite fields below are objects
        /// fetched from it by name, so they go away with SceneFile.RemoveFromManagers in Destroy
        /// rather than one by one.
        /// </summary>
        private FlatRedBall.Scene SceneFile;
        /// <summary>
        /// Background layer. Initialize creates it; AddToManagers registers it before Layer2D and
        /// LayerFront2D and switches it to pixel coordinates. BackClutter is placed on it.
        /// </summary>
        private FlatRedBall.Graphics.Layer BackgroundLayer2D;
        private MarchToTheMoon.Entities.Background BackClutter;
        /// <summary>
        /// Main layer, holding TheMarcher, Unlocker, BackSprite and three of the border sprites
        /// built in CustomInitialize.
        /// </summary>
        private FlatRedBall.Graphics.Layer Layer2D;
        /// <summary>
        /// Updated each frame from the last index to the first and destroyed the same way in
        /// Destroy; ConvertToManuallyUpdated walks it from first to last because that pass removes
        /// nothing.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Enemy> Enemies;
        private MarchToTheMoon.Entities.Marcher TheMarcher;
        /// <summary>
        /// Front layer for the HUD, LevelMessage, the scene's result texts and sprites, and the
        /// rightmost border sprite.
        /// </summary>
        private FlatRedBall.Graphics.Layer LayerFront2D;
        private MarchToTheMoon.Entities.GameplayDetailer HUD;
        /// <summary>
        /// Strings and StringBackgrounds hold plain Text and Sprite objects rather than entities.
        /// Destroy therefore detaches each one and removes it through TextManager or SpriteManager
        /// instead of calling Destroy.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Graphics.Text> Strings;
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Blast> EnemyBlastList;
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Blast> MarcherBlastList;
        /// <summary>
        /// This field and the texts and sprites through perfectbgH are fetched from SceneFile by
        /// name in Initialize. AddToManagersBottomUp moves all of them onto LayerFront2D except
        /// BackSprite, which goes on Layer2D.
        /// </summary>
        private FlatRedBall.Graphics.Text YouWinText;
        private FlatRedBall.Sprite WinTopBack;
        private FlatRedBall.Sprite WinBottomBack;
        private FlatRedBall.Graphics.Text KillsText;
        private FlatRedBall.Graphics.Text KillCount;
        private FlatRedBall.Graphics.Text KillsComment;
        private FlatRedBall.Graphics.Text DamageTaken;
        private FlatRedBall.Graphics.Text Perfect;
        private FlatRedBall.Graphics.Text ButtonA;
        private FlatRedBall.Graphics.Text ButtonB;
        private FlatRedBall.Graphics.Text ButtonY;
        private FlatRedBall.Sprite nodamagebg;
        private FlatRedBall.Sprite allkilledbg;
        private FlatRedBall.Sprite perfectbg;
        private FlatRedBall.Sprite allkilledtoken;
        private FlatRedBall.Sprite nodamagetoken;
        private FlatRedBall.Sprite perfecttoken;
        private MarchToTheMoon.Entities.Unlocker Unlocker;
        private FlatRedBall.Sprite BackSprite;
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.GroundItem> GroundItemList;
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Minion> Minions;
        private MarchToTheMoon.Entities.LevelGreeting LevelMessage;
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> StringBackgrounds;
        private FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.EnemyPop> EnemyPopList;
        private FlatRedBall.Graphics.Text Difficulty;
        private FlatRedBall.Graphics.Text Act;
        private FlatRedBall.Graphics.Text Level;
        private FlatRedBall.Graphics.Text Dash;
        private FlatRedBall.Sprite allkilledbgH;
        private FlatRedBall.Sprite nodamagebgH;
        private FlatRedBall.Sprite perfectbgH;

        private List<LevelData> currentLevel;
        private double LevelStartTime;
        private double LevelEndTime;
        private double backStartTime;
        private double LevelTime;
        private int levelOffset;
        private int missedEnemies;
        private int totalEnemies;
        private bool levelDefeated;
        private bool okayForInput;
        private bool endingLoaded;
        private bool deathMessageShown;

        private bool sayBossLine;
        private double bossEnterTime;

        private bool saidLowHP;

        /// <summary>
        /// Shared by every Gameplay instance because it is static. GetDamagerID hands out its
        /// current value and then increments it.
        /// </summary>
        private static int mDamagerIDMaster;

        /// <summary>
        /// Passes "Global" as the content manager name, so ContentManagerName is "Global" for this
        /// screen; Destroy relies on that value.
        /// </summary>
        public Gameplay()
            : base("Global")
        {
        }

        /// <summary>
        /// Initializes the specified whether or not to add to managers.
        /// </summary>
        /// <param name="addToManagers">if set to <c>true</c> [add to managers when initialized].</param>
        public override void Initialize(bool addToManagers)
        {
            // Static content for the single-instance entity types is loaded first, before the
            // constructors below build those entities. The false argument to each constructor
            // keeps the entity out of the managers until AddToManagersBottomUp gives it a layer.
            LoadStaticContent(ContentManagerName);
            SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/gameplay/scenefile.scnx", ContentManagerName);
            BackgroundLayer2D = new FlatRedBall.Graphics.Layer();
            BackgroundLayer2D.Name = "BackgroundLayer2D";
            BackClutter = new MarchToTheMoon.Entities.Background(ContentManagerName, false);
            BackClutter.Name = "BackClutter";
            Layer2D = new FlatRedBall.Graphics.Layer();
            Layer2D.Name = "Layer2D";
            Enemies = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Enemy>();
            TheMarcher = new MarchToTheMoon.Entities.Marcher(ContentManagerName, false);
            TheMarcher.Name = "TheMarcher";
            LayerFront2D = new FlatRedBall.Graphics.Layer();
            LayerFront2D.Name = "LayerFront2D";
            HUD = new MarchToTheMoon.Entities.GameplayDetailer(ContentManagerName, false);
            HUD.Name = "HUD";
            Strings = new FlatRedBall.Math.PositionedObjectList<Text>();
            EnemyBlastList = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Blast>();
            MarcherBlastList = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Blast>();
            // Each text lookup is dereferenced on the next line, so the name must exist in the
            // scene file or Initialize fails here. Lookup strings differ from field names in
            // places, such as "nodamageBG" and "levelselecttokenallkilled1", so match the string,
            // not the field name, when editing the scene.
            YouWinText = SceneFile.Texts.FindByName("YouWinText");
            YouWinText.AdjustPositionForPixelPerfectDrawing = true;
            WinTopBack = SceneFile.Sprites.FindByName("WinTopBack");
            WinBottomBack = SceneFile.Sprites.FindByName("WinBottomBack");
            KillsText = SceneFile.Texts.FindByName("KillsText");
            KillsText.AdjustPositionForPixelPerfectDrawing = true;
            KillCount = SceneFile.Texts.FindByName("KillCount");
            KillCount.AdjustPositionForPixelPerfectDrawing = true;
            KillsComment = SceneFile.Texts.FindByName("KillsComment");
            KillsComment.AdjustPositionForPixelPerfectDrawing = true;
            DamageTaken = SceneFile.Texts.FindByName("DamageTaken");
            DamageTaken.AdjustPositionForPixelPerfectDrawing = true;
            Perfect = SceneFile.Texts.FindByName("Perfect");
            Perfect.AdjustPositionForPixelPerfectDrawing = true;
            ButtonA = SceneFile.Texts.FindByName("ButtonA");
            ButtonA.AdjustPositionForPixelPerfectDrawing = true;
            ButtonB = SceneFile.Texts.FindByName("ButtonB");
            ButtonB.AdjustPositionForPixelPerfectDrawing = true;
            ButtonY = SceneFile.Texts.FindByName("ButtonY");
            ButtonY.AdjustPositionForPixelPerfectDrawing = true;
            nodamagebg = SceneFile.Sprites.FindByName("nodamageBG");
            allkilledbg = SceneFile.Sprites.FindByName("allkilledbg");
            perfectbg = SceneFile.Sprites.FindByName("perfectbg");
            allkilledtoken = SceneFile.Sprites.FindByName("levelselecttokenallkilled1");
            nodamagetoken = SceneFile.Sprites.FindByName("levelselecttokennodamage1");
            perfecttoken = SceneFile.Sprites.FindByName("levelselecttokenboth1");
            Unlocker = new MarchToTheMoon.Entities.Unlocker(ContentManagerName, false);
            Unlocker.Name = "Unlocker";
            BackSprite = SceneFile.Sprites.FindByName("BackSprite");
            GroundItemList = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.GroundItem>();
            Minions = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.Minion>();
            LevelMessage = new MarchToTheMoon.Entities.LevelGreeting(ContentManagerName, false);
            LevelMessage.Name = "LevelMessage";
            StringBackgrounds = new FlatRedBall.Math.PositionedObjectList<Sprite>();
            EnemyPopList = new FlatRedBall.Math.PositionedObjectList<MarchToTheMoon.Entities.EnemyPop>();
            Difficulty = SceneFile.Texts.FindByName("Difficulty");
            Difficulty.AdjustPositionForPixelPerfectDrawing = true;
            Act = SceneFile.Texts.FindByName("Act");
            Act.AdjustPositionForPixelPerfectDrawing = true;
            Level = SceneFile.Texts.FindByName("Level");
            Level.AdjustPositionForPixelPerfectDrawing = true;
            Dash = SceneFile.Texts.FindByName("Dash");
            Dash.AdjustPositionForPixelPerfectDrawing = true;
            allkilledbgH = SceneFile.Sprites.FindByName("allkilledbgH");
            nodamagebgH = SceneFile.Sprites.FindByName("nodamageBGH");
            perfectbgH = SceneFile.Sprites.FindByName("perfectbgH");
            
            // Default Y values are set before the base initialize. When addToManagers is false,
            // nothing is placed on a layer and CustomInitialize does not run until AddToManagers
            // is called later, so the level is not loaded yet.
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }

        }
        /// <summary>
        /// Adds the Screen's objects to the global Engine managers.
        /// </summary>
        /// <remarks>
        /// Screens form the hierarchy of game classes, containing and managing all game objects.
        /// The Engine class assumes that the most base class Screen can handle adding and
        /// removing itself from the global FlatRedBall Engine managers. 
        /// </remarks>
        public override void AddToManagers()
        {
            // The layers must be registered before AddToManagersBottomUp, because that method
            // places entities and scene objects on them. UsePixelCoordinates makes one unit equal
            // one screen pixel for the positions used throughout this screen.
            FlatRedBall.SpriteManager.AddLayer(BackgroundLayer2D);
            BackgroundLayer2D.UsePixelCoordinates();
            FlatRedBall.SpriteManager.AddLayer(Layer2D);
            Layer2D.UsePixelCoordinates();
            FlatRedBall.SpriteManager.AddLayer(LayerFront2D);
            LayerFront2D.UsePixelCoordinates();
            base.AddToManagers();
            AddToManagersBottomUp();
            // Runs last, once every object sits on its layer, because it repositions the Unlocker
            // and LevelMessage and rewrites the layers' camera sizes.
            CustomInitialize();
        }

        /// <summary>
        /// Activity method responsible for performing updates. This method should be called once per frame.
        /// </summary>
        /// <param name="firstTimeCalled">Whether this is the first time this screen's Activity is being called.</param>
        public override void Activity(bool firstTimeCalled)
        {
            // While paused, only the entity updates are skipped. Base Activity, CustomActivity and
            // SceneFile.ManageAll still run each frame.
            if (!IsPaused)
            {
                
                BackClutter.Activity();
                // Walking backward plus the index check copes with an Activity call that removes
                // several entries. For example, with 5 enemies, if Enemies[4].Activity removes
                // three of them, Count becomes 2: i = 3 and i = 2 are skipped and the loop resumes
                // at Enemies[1].
                for (int i = Enemies.Count - 1; i > -1; i--)
                {
                    if (i < Enemies.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        Enemies[i].Activity();
                    }
                }
                TheMarcher.Activity();
                HUD.Activity();
                for (int i = EnemyBlastList.Count - 1; i > -1; i--)
                {
                    if (i < EnemyBlastList.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        EnemyBlastList[i].Activity();
                    }
                }
                for (int i = MarcherBlastList.Count - 1; i > -1; i--)
                {
                    if (i < MarcherBlastList.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        MarcherBlastList[i].Activity();
                    }
                }
                Unlocker.Activity();
                for (int i = GroundItemList.Count - 1; i > -1; i--)
                {
                    if (i < GroundItemList.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        GroundItemList[i].Activity();
                    }
                }
                for (int i = Minions.Count - 1; i > -1; i--)
                {
                    if (i < Minions.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        Minions[i].Activity();
                    }
                }
                LevelMessage.Activity();
                for (int i = EnemyPopList.Count - 1; i > -1; i--)
                {
                    if (i < EnemyPopList.Count)
                    {
                        // This is necessary because activity could destroy any number of entities.
                        EnemyPopList[i].Activity();
                    }
                }

            }
            base.Activity(firstTimeCalled);
            // Game logic in CustomActivity is skipped once the screen has been marked finished, so
            // no further gameplay runs on a screen that is ending.
            if (!this.IsActivityFinished)
            {
                this.CustomActivity(firstTimeCalled);
            }


            // Runs on every frame, paused or not, so the scene's own objects keep being managed
            // while entity updates are frozen.
            SceneFile.ManageAll();
        }

        /// <summary>
        /// Method that is called when this screen is destroyed.
        /// </summary>
        /// <remarks>
        /// Screens form the hierarchy of game classes, containing and managing all game objects.
        /// The Engine class assumes that the most base class Screen can handle destroying itself
        /// and its objects. 
        /// </remarks>
        public override void Destroy()
        {
            // ContentManagerName is always "Global" here because of the constructor. Both branches
            // therefore pass false, and the scene's content stays loaded after the screen is
            // destroyed.
            if (UnloadsContentManagerWhenDestroyed)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            // Comparing through object bypasses any overloaded == on the type, so this is a plain
            // reference null test.
            if ((object)(BackgroundLayer2D) != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(BackgroundLayer2D);
            }
            if ((object)(BackClutter) != null)
            {
                BackClutter.Destroy();
                // Single entities are both destroyed and detached from any parent. List members
                // only get Destroy.
                BackClutter.Detach();
            }
            if ((object)(Layer2D) != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(Layer2D);
            }
            // If an entity's Destroy takes it out of this list, walking from the end keeps the
            // indices still to be visited valid.
            for (int i = Enemies.Count - 1; i > -1; i--)
            {
                Enemies[i].Destroy();
            }
            if ((object)(TheMarcher) != null)
            {
                TheMarcher.Destroy();
                TheMarcher.Detach();
            }
            if ((object)(LayerFront2D) != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(LayerFront2D);
            }
            if ((object)(HUD) != null)
            {
                HUD.Destroy();
                HUD.Detach();
            }
            // Each Text is detached from any parent before TextManager removes it, so nothing
            // still references it as a child.
            for (int i = Strings.Count - 1; i > -1; i--)
            {
                Strings[i].Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(Strings[i]);
            }
            for (int i = EnemyBlastList.Count - 1; i > -1; i--)
            {
                EnemyBlastList[i].Destroy();
            }
            for (int i = MarcherBlastList.Count - 1; i > -1; i--)
            {
                MarcherBlastList[i].Destroy();
            }
            if ((object)(Unlocker) != null)
            {
                Unlocker.Destroy();
                Unlocker.Detach();
            }
            for (int i = GroundItemList.Count - 1; i > -1; i--)
            {
                GroundItemList[i].Destroy();
            }
            for (int i = Minions.Count - 1; i > -1; i--)
            {
                Minions[i].Destroy();
            }
            if ((object)(LevelMessage) != null)
            {
                LevelMessage.Destroy();
                LevelMessage.Detach();
            }
            for (int i = StringBackgrounds.Count - 1; i > -1; i--)
            {
                StringBackgrounds[i].Detach();
                FlatRedBall.SpriteManager.RemoveSprite(StringBackgrounds[i]);
            }
            for (int i = EnemyPopList.Count - 1; i > -1; i--)
            {
                EnemyPopList[i].Destroy();
            }


            // The base teardown runs before CustomDestroy, so custom cleanup happens after the
            // engine objects above are gone.
            base.Destroy();

            CustomDestroy();

        }

        /// <summary>
        /// When an entity is attached to a parent, its world position is recomputed from the parent
        /// each frame. The default therefore goes into RelativeY in that case and into Y otherwise.
        /// </summary>
        public virtual void PostInitialize()
        {

            #region Default for TheMarcher.Y is  -130 - set in "Set Variable" or directly
            if (TheMarcher.Parent == null)
            {
                TheMarcher.Y = -130f;
            }
            else
            {
                TheMarcher.RelativeY = -130f;
            }
            #endregion

            #region Default for HUD.Y is  -250 - set in "Set Variable" or directly
            if (HUD.Parent == null)
            {
                HUD.Y = -250f;
            }
            else
            {
                HUD.RelativeY = -250f;
            }
            #endregion

        }

        /// <summary>
        /// The scene goes on the screen's own layer, mLayer. The named objects are then moved onto
        /// the three layers built in Initialize. The Y defaults are reapplied right after each
        /// entity is added, so both this path and PostInitialize leave TheMarcher at -130 and the
        /// HUD at -250.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            SceneFile.AddToManagers(mLayer);
            BackClutter.AddToManagers(BackgroundLayer2D);
            TheMarcher.AddToManagers(Layer2D);
            #region Default for TheMarcher.Y is  -130 - set in "Set Variable" or directly
            if (TheMarcher.Parent == null)
            {
                TheMarcher.Y = -130f;
            }
            else
            {
                TheMarcher.RelativeY = -130f;
            }
            #endregion

            HUD.AddToManagers(LayerFront2D);
            #region Default for HUD.Y is  -250 - set in "Set Variable" or directly
            if (HUD.Parent == null)
            {
                HUD.Y = -250f;
            }
            else
            {
                HUD.RelativeY = -250f;
            }
            #endregion

            FlatRedBall.Graphics.TextManager.AddToLayer(YouWinText, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(WinTopBack, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(WinBottomBack, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(KillsText, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(KillCount, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(KillsComment, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(DamageTaken, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(Perfect, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(ButtonA, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(ButtonB, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(ButtonY, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(nodamagebg, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(allkilledbg, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(perfectbg, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(allkilledtoken, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(nodamagetoken, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(perfecttoken, LayerFront2D);
            Unlocker.AddToManagers(Layer2D);
            FlatRedBall.SpriteManager.AddToLayer(BackSprite, Layer2D);
            LevelMessage.AddToManagers(LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(Difficulty, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(Act, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(Level, LayerFront2D);
            FlatRedBall.Graphics.TextManager.AddToLayer(Dash, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(allkilledbgH, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(nodamagebgH, LayerFront2D);
            FlatRedBall.SpriteManager.AddToLayer(perfectbgH, LayerFront2D);
        }
        /// <summary>
        /// Converts the scene, every entity and each plain Text and Sprite in the lists, so the
        /// engine managers stop updating them automatically every frame.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            SceneFile.ConvertToManuallyUpdated();
            BackClutter.ConvertToManuallyUpdated();
            for (int i = 0; i < Enemies.Count; i++)
            {
                Enemies[i].ConvertToManuallyUpdated();
            }
            TheMarcher.ConvertToManuallyUpdated();
            HUD.ConvertToManuallyUpdated();
            for (int i = 0; i < Strings.Count; i++)
            {
                FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(Strings[i]);
            }
            for (int i = 0; i < EnemyBlastList.Count; i++)
            {
                EnemyBlastList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < MarcherBlastList.Count; i++)
            {
                MarcherBlastList[i].ConvertToManuallyUpdated();
            }
            Unlocker.ConvertToManuallyUpdated();
            for (int i = 0; i < GroundItemList.Count; i++)
            {
                GroundItemList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < Minions.Count; i++)
            {
                Minions[i].ConvertToManuallyUpdated();
            }
            LevelMessage.ConvertToManuallyUpdated();
            for (int i = 0; i < StringBackgrounds.Count; i++)
            {
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(StringBackgrounds[i]);
            }
            for (int i = 0; i < EnemyPopList.Count; i++)
            {
                EnemyPopList[i].ConvertToManuallyUpdated();
            }
        }
        /// <summary>
        /// Covers the five single-instance entity types created in Initialize, then hands off to
        /// CustomLoadStaticContent. Being static, it can run before any Gameplay instance exists.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            MarchToTheMoon.Entities.Background.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.Marcher.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.GameplayDetailer.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.Unlocker.LoadStaticContent(contentManagerName);
            MarchToTheMoon.Entities.LevelGreeting.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Only "SceneFile" is recognized; any other name, including null, returns null.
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
        /// <summary>
        /// Post-increment means the first call returns 0, the next 1, and so on. In the default
        /// unchecked context, the value wraps to int.MinValue after int.MaxValue.
        /// </summary>
        public static int GetDamagerID()
        {
            return mDamagerIDMaster++;
        }

        /// <summary>
        /// Marks that gameplay is active, then binds the marcher to the save entry at index
        /// currHeroID. That ID must be a valid index into HeroData. saveInfo is assigned before the
        /// outfit, stats, activation and ability calls that follow.
        /// </summary>
        public void CustomInitialize()
        {
            GlobalData.gameplay = true;
            TheMarcher.saveInfo = GlobalData.saveData.HeroData[GlobalData.currHeroID];
            TheMarcher.SetOutfitOnSave();
            TheMarcher.CalculateStats(true);
            TheMarcher.Activate();
            TheMarcher.UpdateAbilities(forceUpdate:true);
            // Unlocker is placed at Y 100 with Z -1 before the level loads.
            Unlocker.Z = -1f;
            Unlocker.Y = 100f;
            UpdateHUDAll();

            LoadLevel();
            LevelMessage.Z = 0.03f;

            VanishVictoryScreen();
            // Levels with an ID of 64 or higher (63 itself is excluded) call UnlockBody(8) at
            // startup.
            if (GlobalData.currLevelID > 63)
            {
                Unlocker.UnlockBody(8);
            }

            // Only a nonzero width triggers the override, which then copies both height and width
            // onto all three layers. With a width of 0, the layers keep the sizes set by
            // UsePixelCoordinates.
            if (GlobalData.OrthWidth != 0)
            {
                BackgroundLayer2D.LayerCameraSettings.OrthogonalHeight = GlobalData.OrthHeight;
                BackgroundLayer2D.LayerCameraSettings.OrthogonalWidth = GlobalData.OrthWidth;
                Layer2D.LayerCameraSettings.OrthogonalHeight = GlobalData.OrthHeight;
                Layer2D.LayerCameraSettings.OrthogonalWidth = GlobalData.OrthWidth;
                LayerFront2D.LayerCameraSettings.OrthogonalHeight = GlobalData.OrthHeight;
                LayerFront2D.LayerCameraSettings.OrthogonalWidth = GlobalData.OrthWidth;
            }

            // Four untextured sprites are each registered with SpriteManager and then put on a
            // layer. Scale is half the size, so this one spans x -400 to 400 and y 300 to 700 (500
            // ± 200).
            Sprite s = new Sprite();
            SpriteManager.AddSprite(s);
            SpriteManager.AddToLayer(s,Layer2D);
            s.ScaleX = 400;
            s.ScaleY = 200;
            s.Y = 500;
            s.Z = 5; 

            // Spans x -400 to 400 and y -400 to -300 (-350 ± 50).
            s = new Sprite();
            SpriteManager.AddSprite(s);
            SpriteManager.AddToLayer(s, Layer2D);
            s.ScaleX = 400;
            s.ScaleY = 50;
            s.Y = -350;
            s.Z = 5; 

            // Spans x -500 to -400 and y -400 to 400. Z is not set, so it keeps its default depth.
            s = new Sprite();
            SpriteManager.AddSprite(s);
            SpriteManager.AddToLayer(s, Layer2D);
            s.ScaleX = 50;
            s.ScaleY = 400;
            s.X = -450;

            // On the front layer and spanning x 400 to 900 (650 ± 250). Together with the three
            // sprites above, it borders the region from x -400 to 400 and y -300 to 300.
            s = new Sprite();
            SpriteManager.AddSprite(s);
            SpriteManager.AddToLayer(s, LayerFront2D);
            s.X = 650;
            s.ScaleX = 250;
            s.ScaleY = 400; 
            s.Z = 7;
        }
    }
}
