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
    public class CreditsScreen : TitleScreen
    {
        // Generated Fields
        #region Textures
        #endregion
        #region Sounds

        #endregion
        private FlatRedBall.Scene creditSceneCreditScene;
        // End Generated Fields
        
        // Generated Methods
        public override void Initialize(bool addToManagers)
        {
			LoadStaticContent(GetContentManagerName());
            creditSceneCreditScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/creditsscreen/creditscene.scnx", GetContentManagerName());
            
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
            
            creditSceneCreditScene.ManageAll();
        }
        
        public override void Destroy()
        {
            if (UnloadsContentManagerWhenDestroyed())
            {
                creditSceneCreditScene.RemoveFromManagers(GetContentManagerName() != "Global");
            }
            else
            {
                creditSceneCreditScene.RemoveFromManagers(false);
            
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
            creditSceneCreditScene.AddToManagers(mLayer);
        }
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            creditSceneCreditScene.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            CustomLoadStaticContent(contentManagerName);
        }
        private object GetMember(string memberName)
        {
            if (memberName == StringTable.Get(341906194))
                return creditSceneCreditScene;
            return null;
        }
        // End Generated Methods

        private void CustomInitialize()
        {
            GetMessageText().DisplayText = StringTable.Get(341922201);
            GetLivesText().DisplayText = StringTable.Get(341913220);
            GetLevelText().Visible = false;
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            GetScoreText().Visible = false;
            GetTimerText().Visible = false;
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
    }
}
