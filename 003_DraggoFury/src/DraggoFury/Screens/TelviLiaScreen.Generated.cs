#region Using Statements
using System;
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
    public partial class TelviLiaScreen : ScreenBase
    {
        // Generated Fields
        #region Textures
        #endregion
        #region Sounds

        #endregion
        private FlatRedBall.Scene telviLiaSceneTelviLiaScene;
        private FlatRedBall.Sprite mTelviLiaLogoSprite;
        private double mVisibleSince;
        private FadeStage mFadeStage;
        private Color mPreviousBackgroundColor;
        private FlatRedBall.Content.Scene.CameraSave mSavedCamera;
        private TimeSpan mPreviousTargetElapsedTime;
        private SplashScreen.VariableState mCurrentState;
        private float mStateAlpha;
        // End Generated Fields

        public TelviLiaScreen() : base(StringTable.Get(341922082))
        {
        }
        
        // Generated Methods
        public override void Initialize(bool addToManagers)
        {
			LoadStaticContent(GetContentManagerName());
            telviLiaSceneTelviLiaScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/telviliascreen/telviliascene.scnx", GetContentManagerName());
            
            mTelviLiaLogoSprite = telviLiaSceneTelviLiaScene.Sprites.FindByName("TelviLiaLogoSprite");
            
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
                
            base.Activity(firstTimeCalled);
            
            if (!IsActivityFinished())
            {
                CustomActivity(firstTimeCalled);
            }
            
            telviLiaSceneTelviLiaScene.ManageAll();
        }
        
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed())
            {
                telviLiaSceneTelviLiaScene.RemoveFromManagers(GetContentManagerName() != "Global");
            }
            else
            {
                telviLiaSceneTelviLiaScene.RemoveFromManagers(false);
            
            }
            if (mTelviLiaLogoSprite != null)
            {
                mTelviLiaLogoSprite.Detach();
                SpriteManager.RemoveSprite(mTelviLiaLogoSprite);
            }
            base.Destroy();
            CustomDestroy();
        }
    
        public virtual void PostInitialize()
        {
        }

        public virtual void AddToManagersBottomUp()
        {
            telviLiaSceneTelviLiaScene.AddToManagers(mLayer);
        }
        public virtual void ConvertToManuallyUpdated()
        {
            telviLiaSceneTelviLiaScene.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(mTelviLiaLogoSprite);
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            CustomLoadStaticContent(contentManagerName);
        }
        private object GetMember(string memberName)
        {
            if (memberName == StringTable.Get(341906194))
                return telviLiaSceneTelviLiaScene;
            return null;
        }
        // End Generated Methods

        public void CustomInitialize()
        {
            mSavedCamera = FlatRedBall.Content.Scene.CameraSave.FromCamera(SpriteManager.Camera);
            mPreviousBackgroundColor = SpriteManager.Camera.BackgroundColor;
            SpriteManager.Camera.UsePixelCoordinates();
            SpriteManager.Camera.BackgroundColor = Color.Black;
            BackStackBehavior = FlatRedBall.Utilities.BackStackBehavior.Ignore;
            CurrentState = SplashScreen.VariableState.Transparent;
            mPreviousTargetElapsedTime = FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime;
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = new TimeSpan(0, 0, 0, 0, 100);
            SetNextScreenName(typeof(MenuScreen).FullName);
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState(SplashScreen.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case SplashScreen.VariableState.Opaque:
                    mTelviLiaLogoSprite.AlphaRate = (1f - mTelviLiaLogoSprite.Alpha) / (float)secondsToTake;
                    break;
                case SplashScreen.VariableState.Transparent:
                    mTelviLiaLogoSprite.AlphaRate = (0f - mTelviLiaLogoSprite.Alpha) / (float)secondsToTake;
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<SplashScreen.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            FlatRedBall.Instructions.InstructionManager.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(SplashScreen.VariableState stateToStop)
        {
            switch (stateToStop)
            {
                case SplashScreen.VariableState.Opaque:
                    mTelviLiaLogoSprite.AlphaRate = 0f;
                    break;
                case SplashScreen.VariableState.Transparent:
                    mTelviLiaLogoSprite.AlphaRate = 0f;
                    break;
            }
            CurrentState = stateToStop;
        }

        public SplashScreen.VariableState CurrentState
        {
            get
            {
                return mCurrentState;
            }
            set
            {
                mCurrentState = value;
                switch (mCurrentState)
                {
                    case SplashScreen.VariableState.Opaque:
                        mTelviLiaLogoSprite.Alpha = mStateAlpha = 1f;
                        break;
                    case SplashScreen.VariableState.Transparent:
                        mTelviLiaLogoSprite.Alpha = mStateAlpha = 0f;
                        break;
                }
            }
        }

        public void CustomActivity(bool firstTimeCalled)
        {
            UpdateFade();
        }

        public void CustomDestroy()
        {
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = mPreviousTargetElapsedTime;
            mSavedCamera.SetCamera(SpriteManager.Camera);
            SpriteManager.Camera.BackgroundColor = mPreviousBackgroundColor;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        private void UpdateFade()
        {
            if (GetScreenRefreshCount() < 3)
            {
                return;
            }
            switch (mFadeStage)
            {
                case FadeStage.Start:
                    InterpolateToState(SplashScreen.VariableState.Opaque, 0.5);
                    mFadeStage = FadeStage.FadingIn;
                    break;
                case FadeStage.FadingIn:
                    if (CurrentState == SplashScreen.VariableState.Opaque)
                    {
                        mFadeStage = FadeStage.Showing;
                        mVisibleSince = FlatRedBall.TimeManager.CurrentTime;
                    }
                    break;
                case FadeStage.Showing:
                    if (FlatRedBall.TimeManager.SecondsSince(mVisibleSince) > 1.8)
                    {
                        InterpolateToState(SplashScreen.VariableState.Transparent, 0.5);
                        mFadeStage = FadeStage.FadingOut;
                    }
                    break;
                case FadeStage.FadingOut:
                    if (CurrentState == SplashScreen.VariableState.Transparent)
                    {
                        IsActivityFinished(true);
                    }
                    break;
            }
        }
    }
}
