#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Color = Microsoft.Xna.Framework.Color;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using Matrix = Microsoft.Xna.Framework.Matrix;

using FlatRedBall.Math.Geometry;
using ToolsUtilities = FlatRedBall.Utilities;

using DraggoFury;
using DraggoFury.AnimationComponent;
using DraggoFury.Collision;
using DraggoFury.CollisionComponent;
using DraggoFury.Components;
using DraggoFury.Darta;
using DraggoFury.Entities;
using DraggoFury.Factories;
using DraggoFury.Level;
using DraggoFury.LoadingComponent;
using DraggoFury.Screens;
using DraggoFury.Style;
using DraggoFury.Tilemap;
using DraggoFury.Tower;
using DraggoFury.WeaponComponent;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Instructions;
using FlatRedBall.Utilities;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Math;
using FlatRedBall.Gui;
using FlatRedBall.Sounds;
using FlatRedBall.Debugging;
using DraggoFury.Reflection;
using FlatRedBall.Graphics;
#if SILVERLIGHT
using System.Windows.Browser;
using FlatRedBall.Localization;
using FlatRedBall.Utilities;
#endif
#endregion

// Generated Usings
using System.Diagnostics;
// End Generated Usings

namespace DraggoFury.Screens
{
    public partial class ChooseLevelScreen : TitleScreen
    {
        // Generated Fields
        #region Textures
        #endregion
        #region Sounds

        #endregion
        private LevelGrid levelGrid;
        private FlatRedBall.Graphics.Animation.AnimationChainList mMapSelectIconsAnimNumeric;
        private FlatRedBall.Scene worldSceneChooselevelScene;
        private FlatRedBall.Sprite mMapSelectIcons;
        private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mContinueButtonsNumericList;
        private FlatRedBall.Sprite mGuiManagerScrollingButtonsSprite;
        private ButtonPanel mMainMenu;
        private FlatRedBall.Sprite mArrowsMap;
        // End Generated Fields
        
        Dictionary<int, int> leveltoworldmap = new Dictionary<int, int>();

        private void CustomInitialize()
        {
            leveltoworldmap.Add(1, 11);
            leveltoworldmap.Add(2, 3);
            leveltoworldmap.Add(3, 2);
            leveltoworldmap.Add(4, 4);
            leveltoworldmap.Add(5, 5);
            leveltoworldmap.Add(6, 6);
            leveltoworldmap.Add(7, 8);
            leveltoworldmap.Add(8, 9);
            leveltoworldmap.Add(9, 10);
            leveltoworldmap.Add(10, 13);

            FlatRedBall.Graphics.Animation.AnimationChain chain = mMapSelectIconsAnimNumeric[0];
            List<Texture2D> textures = chain.Select(frame => frame.Texture).ToList();
            levelGrid = new LevelGrid(textures, mGuiManagerScrollingButtonsSprite, GameSettings.IsActive() ? mArrowsMap : null);

            int row, column;
            GetStartPosition(out row, out column);
            levelGrid.MoveCursorTo(row, column);
            mArrowsMap.Visible = false;
            levelGrid.AddSelectionListener(new EventHandler(OnLevelChosen));
            mMapSelectIcons.Visible = false;
            mMainMenu.Hide();

            GetMessageText().DisplayText = StringTable.Get(341913233);
            GetMessageText().X -= 100f;
            GetLivesText().DisplayText = StringTable.Get(341913220);
            GetLevelText().DisplayText = StringTable.Get(341913268);
            GetFadeSprite().Visible = false;
            GetScoreText().Visible = false;
            ShowHints();
            GetTimerText().Visible = false;
        }

        private void GetStartPosition(out int row, out int column)
        {
            row = 0;
            column = 0;
            if (GameSettings.Current.GetLevelReached() > 0)
            {
                row = GameSettings.Current.GetLevelReached() / levelGrid.Grid.ColumnCount;
                column = GameSettings.Current.GetLevelReached() % levelGrid.Grid.ColumnCount;
            }
        }

        private void OnLevelChosen(object sender, EventArgs e)
        {
            string selectedName = levelGrid.GetSelectedTextureName();
            Type levelType = GetLevelType(selectedName);
            if (GameSettings.IsActive() && !GameSettings.ScreenTypes.Contains(levelType))
            {
                return;
            }
            GameSession.SelectLevelIndex(levelType);
            MoveToScreen(typeof(LoadLevelScreen).ToString());
        }

        private Type GetLevelType(string textureName)
        {
            LevelFilter filter = new LevelFilter();
            string fileName = System.IO.Path.GetFileNameWithoutExtension(textureName);
            string number = fileName.Substring(1, fileName.Length - 1);
            filter.TargetNumber = leveltoworldmap[Convert.ToInt32(number)];
            return GameSession.GetLevelTypes().SingleOrDefault<Type>(filter.Matches);
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            levelGrid.UpdateInput(firstTimeCalled);
            CheckBonusLevelKey();
        }

        private void CustomDestroy()
        {
            levelGrid.DestroyCells();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        
        protected override void OnEnter()
        {
        }

        // Generated Methods
        public override void Initialize(bool addToManagers)
        {
			LoadStaticContent(GetContentManagerName());
            mMapSelectIconsAnimNumeric = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/spriteframes/mapselecticons.achx", GetContentManagerName());
            worldSceneChooselevelScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/chooselevelscreen/chooselevelscene.scnx", GetContentManagerName());
            mMapSelectIcons = worldSceneChooselevelScene.Sprites.FindByName(StringTable.Get(341913121));
            mContinueButtonsNumericList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            mGuiManagerScrollingButtonsSprite = worldSceneChooselevelScene.Sprites.FindByName(StringTable.Get(341905051));
            mMainMenu = new ButtonPanel(GetContentManagerName(), false);
            mMainMenu.Name = StringTable.Get(341913135);
            mArrowsMap = worldSceneChooselevelScene.Sprites.FindByName(StringTable.Get(341922271));
            
            base.Initialize(addToManagers);
        }
        
        public override void AddToManagers()
        {
            base.AddToManagers();
            CustomInitialize();
        }
        
        
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                mMainMenu.Activity();
            }
                
            base.Activity(firstTimeCalled);
            
            if (!IsActivityFinished())
            {
                CustomActivity(firstTimeCalled);
            }
            
            worldSceneChooselevelScene.ManageAll();
        }
        
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed())
            {
                worldSceneChooselevelScene.RemoveFromManagers(GetContentManagerName() != "Global");
            }
            else
            {
                worldSceneChooselevelScene.RemoveFromManagers(false);
            
            }
            for (int i = mContinueButtonsNumericList.Count - 1; i > -1; i--)
            {
                mContinueButtonsNumericList[i].Detach();
                SpriteManager.RemoveSprite(mContinueButtonsNumericList[i]);
            }
            if (mGuiManagerScrollingButtonsSprite != null)
            {
                mGuiManagerScrollingButtonsSprite.Detach();
                SpriteManager.RemoveSprite(mGuiManagerScrollingButtonsSprite);
            }
            if (mMainMenu != null)
            {
                mMainMenu.Destroy();
                mMainMenu.Detach();
            }
            if (mArrowsMap != null)
            {
                mArrowsMap.Detach();
                SpriteManager.RemoveSprite(mArrowsMap);
            }
            base.Destroy();
            CustomDestroy();
        }
    
        public override void PostInitialize()
        {
            base.PostInitialize();
        }

        public override void AddToManagersBottomUp()
        {
            base.AddToManagersBottomUp();
            worldSceneChooselevelScene.AddToManagers(mLayer);
            mMainMenu.AddToManagersBottomUp(mLayer);
        }
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            worldSceneChooselevelScene.ConvertToManuallyUpdated();
            for (int i = 0; i < mContinueButtonsNumericList.Count; i++)
            {
                SpriteManager.ConvertToManuallyUpdated(mContinueButtonsNumericList[i]);
            }
            SpriteManager.ConvertToManuallyUpdated(mGuiManagerScrollingButtonsSprite);
            mMainMenu.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(mArrowsMap);
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            ButtonPanel.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        private object GetMember(string memberName)
        {
            if (memberName == StringTable.Get(341906653))
                return mMapSelectIconsAnimNumeric;
            if (memberName == StringTable.Get(341906194))
                return worldSceneChooselevelScene;
            return null;
        }
        // End Generated Methods

        private sealed partial class LevelFilter
        {
            public int TargetNumber;
        }
    }
}
