/*
 * Loads this screen's collision shapes and scene, passes the shapes to levelCollision and keeps a
 * second reference to the scene. It then adds both to the screen's layer and manages the scene
 * each frame. Once the base has added everything, the custom setup sets the current chain name and
 * starts a session with a fixed key. Destroy removes the shapes, the scene, its second reference
 * and the level collision from the managers. The flag it passes is true only when the content
 * manager is unloaded and isn't named "global".
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Screens;
using DraggoFury.Entities;
using FlatRedBall.Localization;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
namespace DraggoFury.Screens
{
    public class Screen3 : GameplayScreen
    {
        FlatRedBall.Math.Geometry.ShapeCollection CurrentScreenCollision;
        FlatRedBall.Scene EntityContainer;
        /// <summary>
        /// After Initialize runs, this refers to the same Scene object as EntityContainer.
        /// </summary>
        FlatRedBall.Scene EntityContainerAlias;

        public Screen3()
        {
        }

        private void CustomInitialize()
        {
            // This runs after base.AddToManagers, so the screen's content is already in the
            // managers when the session starts.
            ChainRegistry.GetInstance().CurrentChainName = @"Screen3 | War 1";
            this.HandleSessionStarted(@"20_Intro");
        }

        private void CustomActivity(bool firstTimeCalled)
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        public override void Initialize(bool addToManagers)
        {


            // Static content loads first, with the same content manager name as the loads below.
            LoadStaticContent(GetContentManagerName());
            CurrentScreenCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"Screens/Screen3/Screen3CollisionContainer", GetContentManagerName());
            EntityContainer = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"Screens/Screen3/Screen3Sprite", GetContentManagerName());
            EntityContainerAlias = EntityContainer;
            // levelCollision and CurrentScreenCollision now reference one ShapeCollection, and
            // Destroy removes it through both.
            levelCollision = CurrentScreenCollision;


            base.Initialize(addToManagers);

        
        }
        
        public override void AddToManagers()
        {
            base.AddToManagers();
            this.CustomInitialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            // Custom logic is skipped while paused; the scene is still managed on every frame.
            if (!IsPaused)
            {
                this.CustomActivity(firstTimeCalled);
            }
            EntityContainer.ManageAll();
        }

        public override void Destroy()
        {
            EngineHooks.Reset();
            if(UnloadsContentManagerWhenDestroyed())
            {
                CurrentScreenCollision.RemoveFromManagers(GetContentManagerName() != @"global");
            }
            else
            {
                CurrentScreenCollision.RemoveFromManagers(false);
            }
            if(UnloadsContentManagerWhenDestroyed())
            {
                EntityContainer.RemoveFromManagers(GetContentManagerName() != @"global");
            }
            else
            {
                EntityContainer.RemoveFromManagers(false);
            }
            // This is null only before Initialize has run; after that it is the same scene removed
            // just above.
            if(EntityContainerAlias != null)
            {
                EntityContainerAlias.RemoveFromManagers(UnloadsContentManagerWhenDestroyed() && GetContentManagerName() != @"global");
            }
            if(GetLevelCollision() != null)
            {
                GetLevelCollision().RemoveFromManagers(UnloadsContentManagerWhenDestroyed() && GetContentManagerName() != @"global");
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
            // The camera isn't reset here, and the shapes go onto the layer before the scene.
            CurrentScreenCollision.AddToManagers(mLayer);
            EntityContainer.AddToManagers(mLayer);
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            EntityContainer.ConvertToManuallyUpdated();
            // Both calls act on the same Scene, because the alias is assigned from
            // EntityContainer.
            EntityContainerAlias.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            Backdrop.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Maps a field name to its value; the alias has no entry, and a null or other name returns
        /// null.
        /// </summary>
        private object GetMember(string memberName)
        {
            string name;
            if((name = memberName) != null)
            {
                if(name == @"CurrentScreenCollision")
                {
                    return CurrentScreenCollision;
                }
                if(name == @"EntityContainer")
                {
                    return EntityContainer;
                }
            }
            return null;
        }
    }
}
