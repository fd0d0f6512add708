/*
 * Loads this screen's scene and collision shapes from content, passes the shapes to the inherited
 * levelCollision field, and adds both to the screen's layer. Initialize loads the content before
 * it calls base.Initialize, so levelCollision is already set when the base runs. AddToManagers
 * runs the custom setup only after the base has added everything. Each frame the scene is managed.
 * Destroy takes the scene, the shapes and the level collision out of the managers before the base
 * screen is torn down.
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
    public class Screen2 : GameplayScreen
    {
        /// <summary>
        /// Scene loaded from the screen's sprite file; Activity manages it on every frame.
        /// </summary>
        FlatRedBall.Scene EntityContainer;
        /// <summary>
        /// Collision shapes for this level; Initialize hands the same object to levelCollision.
        /// </summary>
        FlatRedBall.Math.Geometry.ShapeCollection CurrentScreenCollision;

        public Screen2()
        {
        }

        private void CustomInitialize()
        {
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


            // Static content has to load first, under the same content manager name that the Load
            // calls below use.
            LoadStaticContent(GetContentManagerName());
            EntityContainer = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"Screens/Screen2/Screen2Sprite", GetContentManagerName());
            CurrentScreenCollision = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"Screens/Screen2/Screen2CollisionContainer", GetContentManagerName());
            // This assigns a reference, so GetLevelCollision in Destroy returns these same shapes.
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
            // Custom per-frame logic is skipped while the screen is paused, but the scene below is
            // still managed on every frame.
            if (!IsPaused)
            {
                this.CustomActivity(firstTimeCalled);
            }
            EntityContainer.ManageAll();
        }

        public override void Destroy()
        {
            EngineHooks.Reset();
            // The flag passed to RemoveFromManagers is true only when the screen unloads its
            // content manager and that manager isn't named "global"; in every other case it is
            // false.
            if(UnloadsContentManagerWhenDestroyed())
            {
                EntityContainer.RemoveFromManagers(GetContentManagerName() != @"global");
            }
            else
            {
                EntityContainer.RemoveFromManagers(false);
            }
            if(UnloadsContentManagerWhenDestroyed())
            {
                CurrentScreenCollision.RemoveFromManagers(GetContentManagerName() != @"global");
            }
            else
            {
                CurrentScreenCollision.RemoveFromManagers(false);
            }
            // Removes whatever collision the base class reports, using the same flag rule as the
            // calls above.
            if(GetLevelCollision() != null)
            {
                GetLevelCollision().RemoveFromManagers(UnloadsContentManagerWhenDestroyed() && GetContentManagerName() != @"global");
            }
            // Custom cleanup runs last, after the base screen has been destroyed.
            base.Destroy();
            CustomDestroy();
        }

        public override void PostInitialize()
        {
            base.PostInitialize();
            // Only a backdrop with no parent is moved, so an existing attachment is left alone.
            if(backdrop != null && backdrop.Parent == null)
            {
                // Turns the backdrop's world position into relative values and moves it 40 units
                // back on Z. Attaching with changeRelative false keeps those offsets, so the
                // backdrop then follows the camera. For example, a backdrop at Z 0 gets RelativeZ
                // -40, and under a camera at Z 40 it stays at Z 0.
                backdrop.CopyAbsoluteToRelative();
                backdrop.RelativeZ += -40f;
                backdrop.AttachTo(FlatRedBall.SpriteManager.Camera, false);
            }
        }

        public override void AddToManagersBottomUp()
        {
            base.AddToManagersBottomUp();
            // Saves the camera's rotation and position, puts the camera at the origin with Z 40
            // and no rotation while the scene and shapes are added, and then restores every saved
            // value, so the caller's camera ends up unchanged.
            float rotationX = FlatRedBall.SpriteManager.Camera.RotationX;
            float rotationY = FlatRedBall.SpriteManager.Camera.RotationY;
            float rotationZ = FlatRedBall.SpriteManager.Camera.RotationZ;
            float positionX = FlatRedBall.SpriteManager.Camera.X;
            float positionY = FlatRedBall.SpriteManager.Camera.Y;
            float positionZ = FlatRedBall.SpriteManager.Camera.Z;
            FlatRedBall.SpriteManager.Camera.X = 0f;
            FlatRedBall.SpriteManager.Camera.Y = 0f;
            FlatRedBall.SpriteManager.Camera.Z = 40f;
            FlatRedBall.SpriteManager.Camera.RotationX = 0f;
            FlatRedBall.SpriteManager.Camera.RotationY = 0f;
            FlatRedBall.SpriteManager.Camera.RotationZ = 0f;
            EntityContainer.AddToManagers(mLayer);
            CurrentScreenCollision.AddToManagers(mLayer);
            FlatRedBall.SpriteManager.Camera.X = positionX;
            FlatRedBall.SpriteManager.Camera.Y = positionY;
            FlatRedBall.SpriteManager.Camera.Z = positionZ;
            FlatRedBall.SpriteManager.Camera.RotationX = rotationX;
            FlatRedBall.SpriteManager.Camera.RotationY = rotationY;
            FlatRedBall.SpriteManager.Camera.RotationZ = rotationZ;
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            EntityContainer.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads Backdrop's static content and then runs the custom hook; Initialize calls this
        /// before it loads the scene.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            Backdrop.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Looks up a field by its name; a null or unrecognised name returns null.
        /// </summary>
        private object GetMember(string memberName)
        {
            string name;
            if((name = memberName) != null)
            {
                if(name == @"EntityContainer")
                {
                    return EntityContainer;
                }
                if(name == @"CurrentScreenCollision")
                {
                    return CurrentScreenCollision;
                }
            }
            return null;
        }
    }
}
