#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using EvnoTor.Screens;
using System;
using System.Collections.Generic;
using FlatRedBall.Entities;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
namespace EvnoTor.Entities.GUI
{
	public partial class GameMenu : MenuBase, FlatRedBall.Graphics.IDestroyable
	{
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
		{
            get { return MenuBase.ContentManagerName; }
            set { MenuBase.ContentManagerName = value; }
		}
		protected static FlatRedBall.Scene GameMenuScene;

		#region Entities

        
        FlatRedBall.Sprite mResume;
        public FlatRedBall.Sprite Resume
        {
            get { return mResume; }
        }
        
        FlatRedBall.Sprite mOptions;
        public FlatRedBall.Sprite Options
        {
            get { return mOptions; }
        }
        
        FlatRedBall.Sprite Exit;
        
        FlatRedBall.Sprite mQuit;
        public FlatRedBall.Sprite Quit
        {
            get { return mQuit; }
        }

		#endregion

		#region  Methods

        public GameMenu(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }


        public GameMenu(string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            

            
            // Not loading models so no need to set the content manager here
		}

		public override void SetToIgnorePausing()
		{
			base.SetToIgnorePausing();
			InstructionManager.IgnorePausingFor(SelectorRight);
			InstructionManager.IgnorePausingFor(SelectorLeft);
			InstructionManager.IgnorePausingFor(Resume);
			InstructionManager.IgnorePausingFor(Options);
			InstructionManager.IgnorePausingFor(Exit);
			InstructionManager.IgnorePausingFor(Quit);
			InstructionManager.IgnorePausingFor(Background);
		}

        protected override void InitializeEntity(bool addToManagers)
		{
            LoadStaticContent(ContentManagerName);


            // Not loading Models so no need to set Texture Coordinate Type, Vertex Color Type, and Program Name

            mResume = GameMenuScene.Sprites.FindByName("Resume").Clone();

            mOptions = GameMenuScene.Sprites.FindByName("Options").Clone();

            Exit = GameMenuScene.Sprites.FindByName("Exit").Clone();

            mQuit = GameMenuScene.Sprites.FindByName("QuitGame").Clone();

            Background = new FlatRedBall.Sprite();


		    base.InitializeEntity(addToManagers);
		}

		public override void AddToManagers(Layer layerToAddTo)
		{
		    LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);


            // Not loading Models so no need to set Texture Coordinate Type, Vertex Color Type, and Program Name
            CustomInitialize();

		}
		public override void Activity()
		{
            base.Activity();
            
			// We do this after the base.Activity so that the updates go in order. If we did this first
			// then all our calculations would be off by 1 frame

		    CustomActivity();
		}

        public override void Destroy()
        {
            base.Destroy();

            if (this.Background != null)
            {
                Background.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(Background);
            }

            CustomDestroy();
        }

        public override void PostInitialize()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();

            // Not loading Models so no need to set Texture Coordinate Value here

            
            if (SelectorRight.Parent == null)
            {
                SelectorRight.CopyAbsoluteToRelative();
                SelectorRight.AttachTo(this, false);
            }
            this.SelectorRight.PixelSize = .5f;
            this.SelectorRight.AnimationChains = MenuBase.Torch;
            this.SelectorRight.CurrentChainName = "Normal";
            if (SelectorRight.Parent == null)
            {
                SelectorRight.X = 0f;
            }
            else
            {
                SelectorRight.RelativeX = 0f;
            }
            if (SelectorRight.Parent == null)
            {
                SelectorRight.Y = 0f;
            }
            else
            {
                SelectorRight.RelativeY = 0f;
            }
            
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.CopyAbsoluteToRelative();
                SelectorLeft.AttachTo(this, false);
            }
            this.SelectorLeft.PixelSize = .5f;
            this.SelectorLeft.AnimationChains = MenuBase.Torch;
            this.SelectorLeft.CurrentChainName = "Normal";
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.X = 0f;
            }
            else
            {
                SelectorLeft.RelativeX = 0f;
            }
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.Y = 0f;
            }
            else
            {
                SelectorLeft.RelativeY = 0f;
            }
            
            Buttons.Add(Resume);
            
            if (mResume.Parent == null)
            {
                mResume.CopyAbsoluteToRelative();
                mResume.AttachTo(this, false);
            }
            
            mResume.PixelSize = .5f;
            
            Buttons.Add(Options);
            
            if (mOptions.Parent == null)
            {
                mOptions.CopyAbsoluteToRelative();
                mOptions.AttachTo(this, false);
            }
            
            mOptions.PixelSize = .5f;
            
            Buttons.Add(Exit);
            
            if (Exit.Parent == null)
            {
                Exit.CopyAbsoluteToRelative();
                Exit.AttachTo(this, false);
            }
            
            Exit.PixelSize = .5f;
            
            Buttons.Add(Quit);
            
            if (mQuit.Parent == null)
            {
                mQuit.CopyAbsoluteToRelative();
                mQuit.AttachTo(this, false);
            }
            
            mQuit.PixelSize = .5f;
            
            if (Background.Parent == null)
            {
                Background.CopyAbsoluteToRelative();
                Background.AttachTo(this, false);
            }
            this.Background.Visible = false;
            if (Background.Parent == null)
            {
                Background.X = 0f;
            }
            else
            {
                Background.RelativeX = 0f;
            }
            if (Background.Parent == null)
            {
                Background.Y = 0f;
            }
            else
            {
                Background.RelativeY = 0f;
            }
            if (Background.Parent == null)
            {
                Background.Z = -1f;
            }
            else
            {
                Background.RelativeZ = -1f;
            }

		     FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

		public override void AddToManagersBottomUp(Layer layerToAddTo)
		{
            base.AddToManagersBottomUp(layerToAddTo);
            float oldX = this.X;
            float oldY = this.Y;
            float oldZ = this.Z;
            float oldRotationX = RotationX;
            float oldRotationY = RotationY;
            float oldRotationZ = RotationZ;


            // Not loading Models so no need to set Texture Coordinate Type, Vertex Color Type, and Program Name
            this.X = 0f;
            this.Y = 0f;
            this.Z = 0f;
            this.RotationX = 0f;
            this.RotationY = 0f;
            this.RotationZ = 0f;
            
            this.SelectorRight.PixelSize = .5f;
            this.SelectorRight.AnimationChains = MenuBase.Torch;
            this.SelectorRight.CurrentChainName = "Normal";
            if (SelectorRight.Parent == null)
            {
                SelectorRight.X = 0f;
            }
            else
            {
                SelectorRight.RelativeX = 0f;
            }
            if (SelectorRight.Parent == null)
            {
                SelectorRight.Y = 0f;
            }
            else
            {
                SelectorRight.RelativeY = 0f;
            }
            
            this.SelectorLeft.PixelSize = .5f;
            this.SelectorLeft.AnimationChains = MenuBase.Torch;
            this.SelectorLeft.CurrentChainName = "Normal";
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.X = 0f;
            }
            else
            {
                SelectorLeft.RelativeX = 0f;
            }
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.Y = 0f;
            }
            else
            {
                SelectorLeft.RelativeY = 0f;
            }
            SpriteManager.AddToLayer(mResume, layerToAddTo);
            mResume.PixelSize = .5f;
            SpriteManager.AddToLayer(mOptions, layerToAddTo);
            mOptions.PixelSize = .5f;
            SpriteManager.AddToLayer(Exit, layerToAddTo);
            Exit.PixelSize = .5f;
            SpriteManager.AddToLayer(mQuit, layerToAddTo);
            mQuit.PixelSize = .5f;
            SpriteManager.AddToLayer(Background, layerToAddTo);
            this.Background.Visible = false;
            if (Background.Parent == null)
            {
                Background.X = 0f;
            }
            else
            {
                Background.RelativeX = 0f;
            }
            if (Background.Parent == null)
            {
                Background.Y = 0f;
            }
            else
            {
                Background.RelativeY = 0f;
            }
            if (Background.Parent == null)
            {
                Background.Z = -1f;
            }
            else
            {
                Background.RelativeZ = -1f;
            }

            this.X = oldX;
            this.Y = oldY;
            this.Z = oldZ;
            this.RotationX = oldRotationX;
            this.RotationY = oldRotationY;
            this.RotationZ = oldRotationZ;
		}

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(Background);
        }

		public static new void LoadStaticContent(string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            MenuBase.LoadStaticContent(contentManagerName);
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
               
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("GameMenuStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
				
				GameMenuScene = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/gui/gamemenu/gamemenuscene.scnx", ContentManagerName);
			}
            CustomLoadStaticContent(contentManagerName);
		}
        private static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
        public static void UnloadStaticContent()
        {
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
		{
            switch(memberName)
            {
                case  "GameMenuScene":
                    return GameMenuScene;
            }
            return null;
		}
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "GameMenuScene":
                    return GameMenuScene;
            }
            return null;
        }
        object GetMember(string memberName)
		{
            switch(memberName)
            {
                case "GameMenuScene":
                    return GameMenuScene;
            }
			return null;
		}

        public void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if(LayerProvidedByContainer != null)
            {
            LayerProvidedByContainer.Remove(SelectorRight);
            }
            SpriteManager.AddToLayer(SelectorRight, layerToMoveTo);            
            if(LayerProvidedByContainer != null)
            {
            LayerProvidedByContainer.Remove(SelectorLeft);
            }
            SpriteManager.AddToLayer(SelectorLeft, layerToMoveTo);            
            if(LayerProvidedByContainer != null)
            {
            LayerProvidedByContainer.Remove(Background);
            }
            SpriteManager.AddToLayer(Background, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
		#endregion

	}
}
