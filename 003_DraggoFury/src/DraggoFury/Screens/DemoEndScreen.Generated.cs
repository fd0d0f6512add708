#region Using Statements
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
    public class DemoEndScreen : TitleScreen
    {
        // Generated Fields
        #region Textures
        #endregion
        #region Sounds

        #endregion
        private FlatRedBall.Scene demoEndScreenScene;
        private FlatRedBall.Graphics.Animation.AnimationChainList demoEndScreenAnimNumeric;
        // End Generated Fields
        
        // Generated Methods
        public override void Initialize(bool addToManagers)
        {
			LoadStaticContent(GetContentManagerName());
            demoEndScreenScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/demoendscreen/demoendscreen.scnx", GetContentManagerName());
            demoEndScreenAnimNumeric = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/spriteframes/demoendscreen.achx", GetContentManagerName());
            
            base.Initialize(addToManagers);
        }
        
        public override void AddToManagers()
        {
            base.AddToManagers();
            CustomInitialize();
        }
        
        
        public override void Activity(bool firstTimeCalled)
        {
                
            base.Activity(firstTimeCalled);
            
            if (!IsActivityFinished())
            {
                CustomActivity(firstTimeCalled);
            }
            
            demoEndScreenScene.ManageAll();
        }
        
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed())
            {
                demoEndScreenScene.RemoveFromManagers(GetContentManagerName() != "Global");
            }
            else
            {
                demoEndScreenScene.RemoveFromManagers(false);
            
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
            demoEndScreenScene.AddToManagers(mLayer);
        }
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            demoEndScreenScene.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            CustomLoadStaticContent(contentManagerName);
        }
        private object GetMember(string memberName)
        {
            if (memberName == StringTable.Get(341906194))
                return demoEndScreenScene;
            if (memberName == StringTable.Get(341906653))
                return demoEndScreenAnimNumeric;
            return null;
        }
        // End Generated Methods

        private void CustomInitialize()
        {
            GetScoreText().Visible = false;
            GetTimerText().Visible = false;
            GetMessageText().DisplayText = StringTable.Get(341922078);
            GetLivesText().DisplayText = StringTable.Get(341922057);
            GetLevelText().Visible = false;
            TitleScreen.ResetCameraDepth(1400);
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            if (FlatRedBall.Input.InputManager.Keyboard.KeyPushed(Keys.Escape))
            {
                MoveToScreen(typeof(MenuScreen));
            }
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
    }
}
