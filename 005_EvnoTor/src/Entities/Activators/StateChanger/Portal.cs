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
	public partial class Portal : Activator, FlatRedBall.Graphics.IDestroyable
	{
        #region Fields
        protected static FlatRedBall.Graphics.Animation.AnimationChainList PortalSprite;
        public static Texture2D portal_particle;
        protected static FlatRedBall.Graphics.Particle.EmitterList EmitterListFile;
        protected static SoundEffect SFX_Portal_StrangeSound;
        private FlatRedBall.Graphics.Particle.EmitterList PortalEmitter;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion


        #region Properties
        public static string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }

        public int Index { get; set; }
        public bool Used { get; set; }


        #endregion



        public Portal(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		
		public Portal(string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
			
			ContentManagerName = contentManagerName;
		}

		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            PortalEmitter = EmitterListFile.Clone();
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
            PortalEmitter.TimedEmit();
            CustomActivity();
		}
		
		public override void Destroy()
		{
			base.Destroy();
            if (PortalEmitter != null)
                PortalEmitter.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
			CustomDestroy();
		}

        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            if (this.Sprite.Parent == null)
            {
                this.Sprite.CopyAbsoluteToRelative();
                this.Sprite.AttachTo(this, false);
            }
            Sprite.PixelSize = 0.0033f;
            Sprite.AnimationChains = PortalSprite;
            Sprite.CurrentChainName = "Normal";
            Sprite.Visible = true;
            if (Sprite.Parent == null)
            {
                Sprite.X = 0f;
            }
            else
            {
                Sprite.RelativeX = 0f;
            }

            if (Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }

            PortalEmitter.CopyAbsoluteToRelative();
            PortalEmitter.AttachAllDetachedTo(this, false);
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Width = 0.5f;
            this.Height = 0.5f;
            this.Activated = true;
            this.PortalCooldown = 1f;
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
            Sprite.PixelSize = 0.0033f;
            Sprite.AnimationChains = PortalSprite;
            Sprite.CurrentChainName = "Normal";
            Sprite.Visible = true;
            if (Sprite.Parent == null)
            {
                Sprite.X = 0f;
            }
            else
            {
                Sprite.RelativeX = 0f;
            }

            if (Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }

            PortalEmitter.AddToManagers(layerToAddTo);
            this.X = 0f;
            this.Y = 0f;
            this.DestroyedTime = -1;
            this.Width = 0.5f;
            this.Height = 0.5f;
            this.Activated = true;
            this.PortalCooldown = 1f;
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
                                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PortalStaticUnload", UnloadStaticContent);
                                            mRegisteredUnloads.Add(ContentManagerName);
                                        }
                                                    }
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/activators/portal/portalsprite.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                                                PortalSprite = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/activators/portal/portalsprite.achx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/portal/portal_particle.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                portal_particle = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/portal/portal_particle.png", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Particle.EmitterList>(@"content/entities/activators/portal/emitterlistfile.emix", ContentManagerName))
                {
                    registerUnload = true;
                }
                EmitterListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Particle.EmitterList>(@"content/entities/activators/portal/emitterlistfile.emix", ContentManagerName);
                SFX_Portal_StrangeSound = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/activators/statechanger/portal/sfx_portal_strangesound", ContentManagerName);
                    }
                    if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        lock (mLockObject)
                                                {
                                                                if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                                        {
                                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PortalStaticUnload", UnloadStaticContent);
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
                if (PortalSprite != null)
                {
                    PortalSprite = null;
                }
                if (portal_particle != null)
                {
                    portal_particle = null;
                }
                if (EmitterListFile != null)
                {
                    EmitterListFile.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
                    EmitterListFile = null;
                }
                if (SFX_Portal_StrangeSound != null)
                {
                    SFX_Portal_StrangeSound = null;
                }
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "PortalSprite":
                    return PortalSprite;
                case  "portal_particle":
                    return portal_particle;
                case  "EmitterListFile":
                    return EmitterListFile;
                case  "SFX_Portal_StrangeSound":
                    return SFX_Portal_StrangeSound;
            }
            return null;
        }
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "PortalSprite":
					return PortalSprite;
				case  "portal_particle":
					return portal_particle;
				case  "EmitterListFile":
					return EmitterListFile;
				case  "SFX_Portal_StrangeSound":
					return SFX_Portal_StrangeSound;
			}
			return null;
		}
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "PortalSprite":
					return PortalSprite;
				case  "portal_particle":
					return portal_particle;
				case  "EmitterListFile":
					return EmitterListFile;
				case  "SFX_Portal_StrangeSound":
					return SFX_Portal_StrangeSound;
			}
			return null;
		}
		public override void SetToIgnorePausing()
		{
			base.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(PortalEmitter);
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
