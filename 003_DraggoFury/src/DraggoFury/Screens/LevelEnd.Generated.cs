#region Using Statements
using System;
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
    public class LevelEnd : ScreenBase
    {
        // Generated Fields
        #region Textures
        #endregion
        #region Sounds

        #endregion
        private double mLastCountTime;
        private bool mCountingFinished;
        private double mLastBlinkTime;
        private FlatRedBall.Scene levelEndSceneLevelEndScene;
        private ScoreTracker mFill;
        private FlatRedBall.Graphics.Text mDeathDisplay;
        private FlatRedBall.Graphics.Text mTreasureDisplay;
        private FlatRedBall.Graphics.Text mHourglassText;
        private FlatRedBall.Graphics.Text mTouchStart;
        private FlatRedBall.Math.PositionedObjectList<Star> mStars;
        private EndScreenEffects mEffects = new EndScreenEffects();
        // End Generated Fields

        public LevelEnd() : base(StringTable.Get(341921951))
        {
        }

        private void CustomInitialize()
        {
            int zOffset = 20;
            if (GameSession.GetCurrentScreen() != null && GameSession.GetCurrentScreen().GetPlayer() != null)
            {
                float deltaX = GameSession.GetCurrentScreen().GetPlayer().X - mFill.X;
                float deltaY = GameSession.GetCurrentScreen().GetPlayer().Y - mFill.Y;
                mFill.X = GameSession.GetCurrentScreen().GetPlayer().X;
                mFill.Y = GameSession.GetCurrentScreen().GetPlayer().Y;
                mFill.AdjustDepth(zOffset);
                foreach (FlatRedBall.Sprite sprite in levelEndSceneLevelEndScene.Sprites)
                {
                    sprite.X += deltaX;
                    sprite.Y += deltaY;
                    sprite.Z += zOffset;
                }
                foreach (FlatRedBall.Graphics.Text text in levelEndSceneLevelEndScene.Texts)
                {
                    text.X += deltaX;
                    text.Y += deltaY;
                    text.Z += zOffset;
                }
            }
            mTouchStart.Visible = false;
            // The counters count up from the 0 their scene holds; the scene is not shipped.
            mDeathDisplay.DisplayText = mTreasureDisplay.DisplayText = mHourglassText.DisplayText = "0";
            mEffects.Particles = Stars;
        }

        public bool CanFinish
        {
            get
            {
                return mFill.AnimationFinished;
            }
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            if (!mFill.AnimationFinished)
            {
                return;
            }
            if (!mCountingFinished)
            {
                mEffects.Update();
                if (!CountUp(mDeathDisplay, GameSession.GetCurrentScreen().GetPlayer().GetDeathCount())
                    && !CountUp(mTreasureDisplay, GameSession.GetCurrentScreen().GetPlayer().GetTreasureCount())
                    && !CountUp(mHourglassText, GameSession.GetCurrentScreen().GetHourglassCount()))
                {
                    mCountingFinished = true;
                    mEffects.ClearParticles();
                }
            }
            else if (FlatRedBall.TimeManager.CurrentTime - mLastBlinkTime > 0.2)
            {
                mTouchStart.Visible = !mTouchStart.Visible;
                mLastBlinkTime = FlatRedBall.TimeManager.CurrentTime;
            }
        }

        private bool CountUp(FlatRedBall.Graphics.Text text, int target)
        {
            if (int.Parse(text.DisplayText) < target)
            {
                mEffects.OriginX = text.X + 20f;
                mEffects.OriginY = text.Y;
                if (FlatRedBall.TimeManager.CurrentTime - mLastCountTime > 0.03)
                {
                    text.DisplayText = (int.Parse(text.DisplayText) + 1).ToString();
                    mLastCountTime = FlatRedBall.TimeManager.CurrentTime;
                    if (text == mDeathDisplay)
                    {
                        MusicPlaylist.PlaySound(StringTable.Get(341915678));
                    }
                    else if (text == mTreasureDisplay)
                    {
                        MusicPlaylist.PlaySound(StringTable.Get(341917075));
                    }
                    else
                    {
                        MusicPlaylist.PlaySound(StringTable.Get(341915930));
                    }
                }
                return true;
            }
            return false;
        }

        private void CustomDestroy()
        {
            mEffects.ClearParticles();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        public FlatRedBall.Math.PositionedObjectList<Star> Stars
        {
            get
            {
                return mStars;
            }
        }
        
        // Generated Methods
        public override void Initialize(bool addToManagers)
        {
			LoadStaticContent(GetContentManagerName());
            levelEndSceneLevelEndScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/levelend/levelendscene.scnx", GetContentManagerName());
            mFill = new ScoreTracker(GetContentManagerName(), false);
            mFill.Name = "mFill";
            mDeathDisplay = levelEndSceneLevelEndScene.Texts.FindByName("mDeathDisplay");
            mDeathDisplay.AdjustPositionForPixelPerfectDrawing = true;
            mTreasureDisplay = levelEndSceneLevelEndScene.Texts.FindByName("mTreasureDisplay");
            mTreasureDisplay.AdjustPositionForPixelPerfectDrawing = true;
            mHourglassText = levelEndSceneLevelEndScene.Texts.FindByName("mHourglassText");
            mHourglassText.AdjustPositionForPixelPerfectDrawing = true;
            mTouchStart = levelEndSceneLevelEndScene.Texts.FindByName("mTouchStart");
            mTouchStart.AdjustPositionForPixelPerfectDrawing = true;
            mStars = new FlatRedBall.Math.PositionedObjectList<Star>();
            
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }

        }
        
        public override void AddToManagers()
        {
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }
        
        
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                mFill.UpdateAndManage();
                for (int i = Stars.Count - 1; i > -1; i--)
                {
                    if (i < Stars.Count)
                    {
                        Stars[i].Activity();
                    }
                }
            }
                
            base.Activity(firstTimeCalled);
            
            if (!IsActivityFinished())
            {
                CustomActivity(firstTimeCalled);
            }
            
            levelEndSceneLevelEndScene.ManageAll();
        }
        
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed())
            {
                levelEndSceneLevelEndScene.RemoveFromManagers(GetContentManagerName() != "Global");
            }
            else
            {
                levelEndSceneLevelEndScene.RemoveFromManagers(false);
            
            }
            if (mFill != null)
            {
                mFill.Destroy();
                mFill.Detach();
            }
            if (mDeathDisplay != null)
            {
                mDeathDisplay.Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(mDeathDisplay);
            }
            if (mTreasureDisplay != null)
            {
                mTreasureDisplay.Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(mTreasureDisplay);
            }
            if (mHourglassText != null)
            {
                mHourglassText.Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(mHourglassText);
            }
            if (mTouchStart != null)
            {
                mTouchStart.Detach();
                FlatRedBall.Graphics.TextManager.RemoveText(mTouchStart);
            }
            for (int i = Stars.Count - 1; i > -1; i--)
            {
                Stars[i].Destroy();
            }
            base.Destroy();
            CustomDestroy();
        }
    
        public virtual void PostInitialize()
        {
        }

        public virtual void AddToManagersBottomUp()
        {
            levelEndSceneLevelEndScene.AddToManagers(mLayer);
            mFill.AddToLayer(mLayer);
        }
        public virtual void ConvertToManuallyUpdated()
        {
            levelEndSceneLevelEndScene.ConvertToManuallyUpdated();
            mFill.MakeManuallyUpdated();
            FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mDeathDisplay);
            FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mTreasureDisplay);
            FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mHourglassText);
            FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(mTouchStart);
            for (int i = 0; i < Stars.Count; i++)
            {
                Stars[i].ConvertToManuallyUpdated();
            }
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            ScoreTracker.LoadContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        private object GetMember(string memberName)
        {
            if (memberName == StringTable.Get(341906194))
                return levelEndSceneLevelEndScene;
            return null;
        }
        // End Generated Methods
    }
}
