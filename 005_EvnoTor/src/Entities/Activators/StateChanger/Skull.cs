using FlatRedBall;
using FlatRedBall.Graphics;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EvnoTor.Entities.Level;
using System.Collections.Generic;
using FlatRedBall.Debugging;
using FlatRedBall.Gui;
using FlatRedBall.Graphics.Animation;
#if FRB_MDX
using Vector3 = Microsoft.DirectX.Vector3;
using Vector2 = Microsoft.DirectX.Vector2;
using Quaternion = Microsoft.DirectX.Quaternion;
using Matrix = Microsoft.DirectX.Matrix;
using Color = System.Drawing.Color;
#endif

namespace EvnoTor.Entities.Activators.StateChanger
{
	public partial class Skull : Activator, FlatRedBall.Graphics.IDestroyable
	{
        #region Fields
        protected static Texture2D skull_hat;
        protected static Texture2D skull;

        FlatRedBall.Math.Geometry.AxisAlignedRectangle Placer;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion


        #region Events

        public event EventHandler BeforeActivatedSet;
        public event EventHandler AfterActivatedSet;

        #endregion
        #region Properties
        public static string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }
        public override bool Activated
        {
            get { return base.Activated; }
            set
            {
            if (BeforeActivatedSet != null)
                BeforeActivatedSet(this, null);
                            base.Activated = value;
            if (AfterActivatedSet != null)
                AfterActivatedSet(this, null);
            }
        }

        public int Index { get; set; }
        public bool Used { get; set; }


        #endregion



        public Skull(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		
		public Skull(string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
			
			ContentManagerName = contentManagerName;
		}

		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			Placer = new FlatRedBall.Math.Geometry.AxisAlignedRectangle();
			base.InitializeEntity(addToManagers);
		}
		
		public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers(layerToAddTo);
			CustomInitialize();
		}
		public override void Activity()
		{
			base.Activity();
			CustomActivity();
		}
		
		public override void Destroy()
		{
			base.Destroy();
			if (Placer != null)
            {
                Placer.Detach();
                FlatRedBall.Math.Geometry.ShapeManager.Remove(Placer);
            }
			CustomDestroy();
		}

        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            if (this.mSprite.Parent == null)
            {
                this.mSprite.CopyAbsoluteToRelative();
                this.mSprite.AttachTo(this, false);
            }
            Sprite.Texture = skull_hat;
            Sprite.PixelSize = 0.0033f;
            Sprite.RelativeX = 0f;
            if (Sprite.Parent == null)
            {
                Sprite.X = -1f;
            }
            else
            {
                Sprite.RelativeX = -1f;
            }

            if (Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }

            if (this.Placer.Parent == null)
            {
                this.Placer.CopyAbsoluteToRelative();
                this.Placer.AttachTo(this, false);
            }
            Placer.Color = Microsoft.Xna.Framework.Color.Blue;
            Placer.ScaleX = 0.5f;
            Placer.ScaleY = 0.5f;
            if (Placer.Parent == null)
            {
                Placer.X = 0f;
            }
            else
            {
                Placer.RelativeX = 0f;
            }

            if (Placer.Parent == null)
            {
                Placer.Y = 0f;
            }
            else
            {
                Placer.RelativeY = 0f;
            }

            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Width = 1f;
            this.Height = 1f;
            this.Activated = false;
            this.ActivateByHero = true;
            this.FlipHorizontal = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
            float oldRotationX = this.RotationX;
            float oldRotationY = this.RotationY;
            float oldRotationZ = this.RotationZ;
            float oldX = this.X;
            float oldY = this.Y;
            float oldZ = this.Z;
this.X = 0f;
this.Y = 0f;
this.Z = 0f;
this.RotationX = 0f;
this.RotationY = 0f;
this.RotationZ = 0f;
            mSprite.Texture = skull_hat;
            mSprite.PixelSize = 0.0033f;
            mSprite.RelativeX = 0f;
            if (mSprite.Parent == null)
            {
                mSprite.X = -1f;
            }
            else
            {
                mSprite.RelativeX = -1f;
            }

            if (mSprite.Parent == null)
            {
                mSprite.Y = 0f;
            }
            else
            {
                mSprite.RelativeY = 0f;
            }

            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(Placer, layerToAddTo);
            Placer.Color = Microsoft.Xna.Framework.Color.Blue;
            Placer.ScaleX = 0.5f;
            Placer.ScaleY = 0.5f;
            if (Placer.Parent == null)
            {
                Placer.X = 0f;
            }
            else
            {
                Placer.RelativeX = 0f;
            }

            if (Placer.Parent == null)
            {
                Placer.Y = 0f;
            }
            else
            {
                Placer.RelativeY = 0f;
            }

            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Width = 1f;
            this.Height = 1f;
            this.Activated = false;
            this.ActivateByHero = true;
            this.FlipHorizontal = false;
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
ForceUpdateDependenciesDeep();
SpriteManager.ConvertToManuallyUpdated(this);
        }



        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // Skip loading if content with the same ContentManagerName has already been loaded.
            Activator.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                                        {
                                                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                                        {
                                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SkullStaticUnload", UnloadStaticContent);
                                            mRegisteredUnloads.Add(ContentManagerName);
                                        }
                                                    }
                                                if(!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/skull/skull_hat.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                skull_hat = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/skull/skull_hat.png", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/skull/skull.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                skull = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/skull/skull.png", ContentManagerName);
            }
                    if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        lock (mLockObject)
                                                {
                                                                if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                                        {
                                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SkullStaticUnload", UnloadStaticContent);
                                            mRegisteredUnloads.Add(ContentManagerName);
                                        }
                                                            }
                                            }
CustomLoadStaticContent(contentManagerName);
        }


        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (skull_hat != null)
                {
                    skull_hat = null;
                }
                if (skull != null)
                {
                    skull = null;
                }
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "skull_hat":
                    return skull_hat;
                case  "skull":
                    return skull;
            }
            return null;
        }
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "skull_hat":
					return skull_hat;
				case  "skull":
					return skull;
			}
			return null;
		}
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "skull_hat":
					return skull_hat;
				case  "skull":
					return skull;
			}
			return null;
		}
		public override void SetToIgnorePausing()
		{
			base.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Placer);
		}
		public void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(Sprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
	}
}
