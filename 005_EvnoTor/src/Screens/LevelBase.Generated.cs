/*
 * Builds and runs a level screen through the FlatRedBall screen lifecycle. Initialize loads static
 * content, creates the hero and the child entities, and places them in PostInitialize. When
 * addToManagers is true it then calls AddToManagers, which sets up the UI layer, gives
 * LevelObjects to ProjectileFactory, registers every entity in AddToManagersBottomUp and ends with
 * CustomInitialize. Each frame, Activity updates the entities unless the level is paused, then
 * runs CustomActivity and both scene layouts. Destroy takes these down in roughly reverse order
 * and then calls CustomDestroy.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Common.Decomposition;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Splines;
using System;
using System.Linq;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Utilities;

namespace EvnoTor.Screens
{
    public partial class LevelBase : FlatRedBall.Screens.Screen
    {
        #region Fields
        
        /// <summary>
        /// The hero is added to LevelObjects in PostInitialize, so the LevelObjects loop in
        /// Activity updates it rather than a separate call. CustomInitialize moves the camera to
        /// the hero and attaches it there.
        /// </summary>
        protected EvnoTor.Entities.Character.Hero mHeroInstance;

        /// <summary>
        /// CustomInitialize passes this to initLevelCollision, which reads its rectangles, circles
        /// and polygons without a null check. It must therefore be assigned before AddToManagers
        /// runs.
        /// </summary>
        protected FlatRedBall.Math.Geometry.ShapeCollection LevelPresentCollision;
        /// <summary>
        /// Either layout may be null, but initializeLevelBounds throws if both are. ChangeTime
        /// reads PresentLayout without a check when switching to Present, and PastLayout when
        /// switching to Past.
        /// </summary>
        protected FlatRedBall.Scene PresentLayout;
        protected FlatRedBall.Scene PastLayout;
        
        /// <summary>
        /// Uses pixel coordinates and is sized to an orthogonal camera in AddToManagers. The speech
        /// bubble, game menu and option GUI are drawn on it, and Destroy removes it from
        /// SpriteManager.
        /// </summary>
        FlatRedBall.Graphics.Layer UILayer;
        protected FlatRedBall.Math.Geometry.ShapeCollection LevelPastCollision;
        EvnoTor.Entities.GUI.SpeachBubble mSpeachBubble;
        /// <summary>
        /// Placed at Y = -1000000. CustomInitialize disables it, stamps it with the starting time,
        /// makes it CurrentCheckpoint and adds the hero to it.
        /// </summary>
        EvnoTor.Entities.Activators.StateChanger.Checkpoint DefaultCheckpoint;
        EvnoTor.Entities.Audio.AudioController AudioControllerInstance;
        EvnoTor.Entities.GUI.GameMenu mGameMenu;
        EvnoTor.Entities.GUI.OptionGUI mOptionGUI;
        #endregion

        #region Properties
        
        public EvnoTor.Entities.Character.Hero HeroInstance
        {
            get
            {
                return mHeroInstance;
            }
        }

        public EvnoTor.Entities.GUI.SpeachBubble SpeachBubble
        {
            get
            {
                return mSpeachBubble;
            }
        }
        public EvnoTor.Entities.GUI.GameMenu GameMenu
        {
            get
            {
                return mGameMenu;
            }
        }
        public EvnoTor.Entities.GUI.OptionGUI OptionGUI
        {
            get
            {
                return mOptionGUI;
            }
        }
        #endregion

        /// <summary>
        /// Sets the static CurrentLevel before Initialize runs, so entities created during
        /// Initialize already see this level. The most recently constructed LevelBase replaces any
        /// earlier one.
        /// </summary>
        public LevelBase()
            : base("LevelBase")
        {
            CurrentLevel = this;
        }

        /// <summary>
        /// LoadStaticContent throws on a null or empty ContentManagerName before any entity is
        /// made. If addToManagers is false, neither AddToManagers nor CustomInitialize runs here.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // LevelObjects must exist before the hero is created, because PostInitialize adds the
            // hero to it and AddToManagers passes it to ProjectileFactory.
            LevelObjects = new FlatRedBall.Math.PositionedObjectList<EvnoTor.Entities.GameEntity>();
            mHeroInstance = new EvnoTor.Entities.Character.Hero(ContentManagerName, false);
            mHeroInstance.Name = "mHeroInstance";

            UILayer = new FlatRedBall.Graphics.Layer();
            UILayer.Name = "UILayer";
            
            mSpeachBubble = new EvnoTor.Entities.GUI.SpeachBubble(ContentManagerName, false);
            mSpeachBubble.Name = "mSpeachBubble";
            DefaultCheckpoint = new EvnoTor.Entities.Activators.StateChanger.Checkpoint(ContentManagerName, false);
            DefaultCheckpoint.Name = "DefaultCheckpoint";
            AudioControllerInstance = new EvnoTor.Entities.Audio.AudioController(ContentManagerName, false);
            AudioControllerInstance.Name = "AudioControllerInstance";
            mGameMenu = new EvnoTor.Entities.GUI.GameMenu(ContentManagerName, false);
            mGameMenu.Name = "mGameMenu";
            mOptionGUI = new EvnoTor.Entities.GUI.OptionGUI(ContentManagerName, false);
            mOptionGUI.Name = "mOptionGUI";
            
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }

        }

        /// <summary>
        /// CustomInitialize runs last so that every entity is already registered when it builds
        /// physics bodies, picks the starting time (which toggles body enabling and layout
        /// visibility) and attaches the camera. With a perspective camera the UI layer keeps its
        /// default camera settings.
        /// </summary>
        public override void AddToManagers()
        {
            FlatRedBall.SpriteManager.AddLayer(UILayer);
            UILayer.UsePixelCoordinates();
            if (SpriteManager.Camera.Orthogonal)
            {
                UILayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                UILayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }
            EvnoTor.Factories.ProjectileFactory.Initialize(this.LevelObjects, ContentManagerName);

            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }

        /// <summary>
        /// When IsPaused is true, only the entity updates are skipped. base.Activity,
        /// CustomActivity (effects and CurrentState.Activity) and layout management still run.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                // Walking backward keeps indices that have not yet been visited valid if an entity
                // removes itself or others during its Activity.
                for (int i = this.LevelObjects.Count - 1; i > -1; i--)
                {
                    if (i < this.LevelObjects.Count)
                    {
                        // If an Entity is added to a Factory, then it could be 
                        // destroyed if the Factory has a MaxLimit and needs to 
                        // recycle.  Therefore, we'll go through a loop and only call
                        // Activity if the Entity still exists in the Factory.
                        this.LevelObjects[i].Activity();
                    }
                }
                
                SpeachBubble.Activity();
                DefaultCheckpoint.Activity();
                AudioControllerInstance.Activity();
                GameMenu.Activity();
                OptionGUI.Activity();
            }

            base.Activity(firstTimeCalled);

            // Once the screen reports its activity is finished, no more game states or effects are
            // advanced.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }

            // Layouts are managed even while paused, and only when present, since a level may load
            // just one of them.
            if (PresentLayout != null)
            {
                PresentLayout.ManageAll();
            }
            if (PastLayout != null)
            {
                PastLayout.ManageAll();
            }

        }

        /// <summary>
        /// ProjectileFactory is destroyed before the entity list is walked. CustomDestroy runs
        /// after base.Destroy and stops any effects still in levelFx.
        /// </summary>
        public override void Destroy()
        {
            EvnoTor.Factories.ProjectileFactory.Destroy();
            // Iterates backward so indices remain valid if an entity's Destroy removes it from
            // LevelObjects.
            for (int i = this.LevelObjects.Count - 1; i > -1; i--)
            {
                this.LevelObjects[i].Destroy();
            }

            if (UILayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(UILayer);
            }

            if (SpeachBubble != null)
            {
                SpeachBubble.Destroy();
                SpeachBubble.Detach();
            }
            if (DefaultCheckpoint != null)
            {
                DefaultCheckpoint.Destroy();
                DefaultCheckpoint.Detach();
            }
            if (AudioControllerInstance != null)
            {
                AudioControllerInstance.Destroy();
                AudioControllerInstance.Detach();
            }
            if (GameMenu != null)
            {
                GameMenu.Destroy();
                GameMenu.Detach();
            }
            if (OptionGUI != null)
            {
                OptionGUI.Destroy();
                OptionGUI.Detach();
            }

            base.Destroy();
            CustomDestroy();
        }
        
        /// <summary>
        /// Temporarily sets ShapeManager.SuppressAddingOnVisibilityTrue, so shapes made visible
        /// here are not added to ShapeManager, and restores the previous value at the end. Each
        /// entity's position is written to X/Y when it has no parent and to RelativeX/RelativeY
        /// otherwise. The hero starts at (-10000000, -10000000), far from any level content.
        /// </summary>
        public virtual void PostInitialize()
        {
            // The old value is kept so that a caller's setting survives this call.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.LevelObjects.Add(HeroInstance);
            if (HeroInstance.Parent == null)
            {
                HeroInstance.X = -10000000f;
            }
            else
            {
                HeroInstance.RelativeX = -10000000f;
            }
            if (HeroInstance.Parent == null)
            {
                HeroInstance.Y = -10000000f;
            }
            else
            {
                HeroInstance.RelativeY = -10000000f;
            }
            if (SpeachBubble.Parent == null)
            {
                SpeachBubble.X = -1000000f;
            }
            else
            {
                SpeachBubble.RelativeX = -1000000f;
            }
            if (SpeachBubble.Parent == null)
            {
                SpeachBubble.Y = 0f;
            }
            else
            {
                SpeachBubble.RelativeY = 0f;
            }
            if (DefaultCheckpoint.Parent == null)
            {
                DefaultCheckpoint.X = 0f;
            }
            else
            {
                DefaultCheckpoint.RelativeX = 0f;
            }
            if (DefaultCheckpoint.Parent == null)
            {
                DefaultCheckpoint.Y = -1000000f;
            }
            else
            {
                DefaultCheckpoint.RelativeY = -1000000f;
            }
            // Both menus start inactive, although Activity still calls their Activity every frame.
            GameMenu.Active = false;
            if (GameMenu.Parent == null)
            {
                GameMenu.X = 0f;
            }
            else
            {
                GameMenu.RelativeX = 0f;
            }
            if (GameMenu.Parent == null)
            {
                GameMenu.Y = 0f;
            }
            else
            {
                GameMenu.RelativeY = 0f;
            }
            OptionGUI.Active = false;
            if (OptionGUI.Parent == null)
            {
                OptionGUI.X = 0f;
            }
            else
            {
                OptionGUI.RelativeX = 0f;
            }
            if (OptionGUI.Parent == null)
            {
                OptionGUI.Y = 0f;
            }
            else
            {
                OptionGUI.RelativeY = 0f;
            }


            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Hero, checkpoint and audio controller go on the screen's mLayer, and the speech bubble
        /// and both menus go on UILayer. The same positions and Active flags set in PostInitialize
        /// are written again after each AddToManagers call.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            mHeroInstance.AddToManagers(mLayer);
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.X = -10000000f;
            }
            else
            {
                mHeroInstance.RelativeX = -10000000f;
            }
            if (mHeroInstance.Parent == null)
            {
                mHeroInstance.Y = -10000000f;
            }
            else
            {
                mHeroInstance.RelativeY = -10000000f;
            }
            mSpeachBubble.AddToManagers(UILayer);
            if (mSpeachBubble.Parent == null)
            {
                mSpeachBubble.X = -1000000f;
            }
            else
            {
                mSpeachBubble.RelativeX = -1000000f;
            }
            if (mSpeachBubble.Parent == null)
            {
                mSpeachBubble.Y = 0f;
            }
            else
            {
                mSpeachBubble.RelativeY = 0f;
            }
            DefaultCheckpoint.AddToManagers(mLayer);
            if (DefaultCheckpoint.Parent == null)
            {
                DefaultCheckpoint.X = 0f;
            }
            else
            {
                DefaultCheckpoint.RelativeX = 0f;
            }
            if (DefaultCheckpoint.Parent == null)
            {
                DefaultCheckpoint.Y = -1000000f;
            }
            else
            {
                DefaultCheckpoint.RelativeY = -1000000f;
            }
            AudioControllerInstance.AddToManagers(mLayer);
            mGameMenu.AddToManagers(UILayer);
            mGameMenu.Active = false;
            if (mGameMenu.Parent == null)
            {
                mGameMenu.X = 0f;
            }
            else
            {
                mGameMenu.RelativeX = 0f;
            }
            if (mGameMenu.Parent == null)
            {
                mGameMenu.Y = 0f;
            }
            else
            {
                mGameMenu.RelativeY = 0f;
            }
            mOptionGUI.AddToManagers(UILayer);
            mOptionGUI.Active = false;
            if (mOptionGUI.Parent == null)
            {
                mOptionGUI.X = 0f;
            }
            else
            {
                mOptionGUI.RelativeX = 0f;
            }
            if (mOptionGUI.Parent == null)
            {
                mOptionGUI.Y = 0f;
            }
            else
            {
                mOptionGUI.RelativeY = 0f;
            }
        }
        /// <summary>
        /// Only LevelObjects and the five named entities are converted; the layouts and UILayer are
        /// untouched.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            for (int i = 0; i < this.LevelObjects.Count; i++)
            {
                this.LevelObjects[i].ConvertToManuallyUpdated();
            }
            SpeachBubble.ConvertToManuallyUpdated();
            DefaultCheckpoint.ConvertToManuallyUpdated();
            AudioControllerInstance.ConvertToManuallyUpdated();
            GameMenu.ConvertToManuallyUpdated();
            OptionGUI.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Static; it loads content for the five child entity types under the given content manager
        /// name, then calls CustomLoadStaticContent.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            #region File Infos

            EvnoTor.Entities.GUI.SpeachBubble.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.Activators.StateChanger.Checkpoint.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.Audio.AudioController.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.GUI.GameMenu.LoadStaticContent(contentManagerName);
            EvnoTor.Entities.GUI.OptionGUI.LoadStaticContent(contentManagerName);
            #endregion
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Returns null for every name.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }
        /// <summary>
        /// Returns null for any memberName, including null; no files are registered for this
        /// screen.
        /// </summary>
        public static object GetFile(string memberName)
        {
            return null;
        }
        /// <summary>
        /// Returns null for every name.
        /// </summary>
        object GetMember(string memberName)
        {
            return null;
        }
    }
}
