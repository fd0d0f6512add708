/*
 * Handles the SpikeTrap's lifecycle plumbing. The constructor leads to InitializeEntity, which
 * loads the shared static content before base initialization. AddToManagers registers with the
 * base and then runs CustomInitialize. Activity and Destroy call their custom counterparts after
 * the base versions. Textures and the sound live in static fields shared by every instance.
 * LoadedContentManagers and mRegisteredUnloads track which content managers have loaded them and
 * have an unload hook. Name-based getters expose those assets, and MoveToLayer moves the sprite
 * between layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using System.Collections.Generic;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using Microsoft.Xna.Framework.Graphics;
using EvnoTor.Screens;
using EvnoTor.Mechanics;

namespace EvnoTor.Entities.Activators.Traps
{
	public partial class SpikeTrap : Activator, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Reads and writes GameEntity's static name, so setting it here changes the value seen by
        /// every entity sharing it.
        /// </summary>
        public static new string ContentManagerName
        {
            get { return GameEntity.ContentManagerName; }
            set { GameEntity.ContentManagerName = value; }
        }

        public int Index { get; set; }
        public bool Used { get; set; }

        /// <summary>
        /// Guards mRegisteredUnloads during the check-then-add that registers unload hooks.
        /// </summary>
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Initializes a new instance of the SpikeTrap class.
        /// </summary>
        public SpikeTrap(string contentManagerName) : 
            this(contentManagerName, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpikeTrap class.
        /// </summary>
        public SpikeTrap(string contentManagerName, bool addToManagers) : 
            base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }
        
		protected override void InitializeEntity(bool addToManagers)
		{
			// Static textures are loaded before the base initialization runs.
			LoadStaticContent(ContentManagerName);
			base.InitializeEntity(addToManagers);
		}

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            // Runs after base registration, so CustomInitialize sees the position and sprite scale
            // set up to this point.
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
            
            CustomDestroy();
            
        }
		
		public override void PostInitialize()
		{
            // The global flag is saved and restored at the end, so making the sprite visible here
            // doesn't add shapes to ShapeManager, and other code finds the flag as it was.
            bool oldValue = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // An unattached sprite is converted to relative coordinates and attached, so the
            // checks below normally take the Relative branches.
            if (this.Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            this.Sprite.Texture = stachelWrap;
            // A nonzero PixelSize makes FlatRedBall size the sprite from the texture's pixel
            // dimensions times this factor.
            this.Sprite.PixelSize = .0033f;
            this.Sprite.Visible = true;
            if (this.Sprite.Parent == null)
            {
                Sprite.X = 0f;
            }
            else
            {
                Sprite.RelativeX = 0f;
            }
            if (this.Sprite.Parent == null)
            {
                Sprite.Y = 0f;
            }
            else
            {
                Sprite.RelativeY = 0f;
            }
            this.X = 0f;
            this.Y = 0f;
            DestroyedTime = -1;
            Width = 1f;
            Height = 1f;
            FlipHorizontal = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldValue;
		}
		
        
		/// <summary>
		/// Position and rotation are saved and zeroed, the defaults are reapplied, and then the
		/// saved transform is restored. The X and Y zeroes in the middle are overwritten by that
		/// restore.
		/// </summary>
		public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
			float oldRotationX = RotationX;
			float oldRotationY = RotationY;
			float oldRotationZ = RotationZ;
			float oldX = X;
			float oldY = Y;
			float oldZ = Z;
			this.X = 0f;
			this.Y = 0f;
			this.Z = 0f;
			this.RotationX = 0f;
			this.RotationY = 0f;
			this.RotationZ = 0f;
			this.Sprite.Texture = stachelWrap;
			this.Sprite.PixelSize = .0033f;
			this.Sprite.Visible = true;
			if (this.Sprite.Parent == null)
			{
				Sprite.X = 0f;
			}
			else
			{
				Sprite.RelativeX = 0f;
			}
			if (this.Sprite.Parent == null)
			{
				Sprite.Y = 0f;
			}
			else
			{
				Sprite.RelativeY = 0f;
			}
			this.X = 0f;
			this.Y = 0f;
			DestroyedTime = -1;
			Width = 1f;
			Height = 1f;
			FlipHorizontal = false;
			X = oldX;
			Y = oldY;
			Z = oldZ;
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
		}
        
		/// <summary>
		/// Dependencies are updated first so absolute positions are current before SpriteManager
		/// stops updating this entity.
		/// </summary>
		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();	
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		}
		
        /// <summary>
        /// Throws ArgumentException on a null or empty name. Assets load once per content manager
        /// name, and repeated calls with the same name skip loading. Because the fields are static,
        /// loading for a second manager replaces the references taken from the first.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			ContentManagerName = contentManagerName;
            // Base Activator static content is loaded before this type's own assets.
            Activator.LoadStaticContent(contentManagerName);
			// Becomes true when any texture was not already cached in the manager. The sound load
			// does not affect it.
			bool registerUnload = false;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // Registers the unload hook at most once per manager and never for the global
                    // manager, whose content is not unloaded this way.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SpikeTrapStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                #region File SpikeTrap/StachelWrap.png
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/spiketrap/stachelwrap.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                stachelWrap = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/spiketrap/stachelwrap.png", ContentManagerName);
                #endregion
                #region File SpikeTrap/Stachel_G_Wrap.png
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/spiketrap/stachel_g_wrap.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                stachel_G_Wrap = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/spiketrap/stachel_g_wrap.png", ContentManagerName);
                #endregion
                #region File SpikeTrap/Stacheln_v_n_Wrap.png
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/spiketrap/stacheln_v_n_wrap.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                stacheln_V_N_Wrap = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/spiketrap/stacheln_v_n_wrap.png", ContentManagerName);
                #endregion
                #region File SpikeTrap/Stacheln_g_n_Wrap.png
                if (!FlatRedBallServices.IsLoaded<Texture2D>(@"content/entities/activators/spiketrap/stacheln_g_n_wrap.png", ContentManagerName))
                {
                    registerUnload = true;
                }
                stacheln_G_N_Wrap = FlatRedBallServices.Load<Texture2D>(@"content/entities/activators/spiketrap/stacheln_g_n_wrap.png", ContentManagerName);
                #endregion
                #region File SpikeTrap/SFX_SpikeAppear.wav
                SFX_SpikeAppear = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/activators/traps/spiketrap/sfx_spikeappear", ContentManagerName);
                #endregion
            }
			// Repeats the guarded registration. The Contains check keeps it from adding a second
			// hook for a manager already handled above.
			if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SpikeTrapStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			// Runs on every call, including when nothing was loaded.
			CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Each call drops the first entry from both lists. Fields are cleared only when no loaded
        /// manager remains. For example, with two managers loaded, the first call keeps the assets
        /// and the second clears them. Only the references are nulled here.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
            	LoadedContentManagers.RemoveAt(0);
            	mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                #region SpikeTrap/StachelWrap.png
                if (stachelWrap != null)
                {
                stachelWrap = null;
                }
                #endregion
                #region SpikeTrap/Stachel_G_Wrap.png
                if (stachel_G_Wrap != null)
                {
                stachel_G_Wrap = null;
                }
                #endregion
                #region SpikeTrap/Stacheln_v_n_Wrap.png
                if (stacheln_V_N_Wrap != null)
                {
                stacheln_V_N_Wrap = null;
                }
                #endregion
                #region SpikeTrap/Stacheln_g_n_Wrap.png
                if (stacheln_G_N_Wrap != null)
                {
                stacheln_G_N_Wrap = null;
                }
                #endregion
                #region SpikeTrap/SFX_SpikeAppear.wav
                if (SFX_SpikeAppear != null)
                {
                SFX_SpikeAppear = null;
                }
                #endregion
            }
        }
        /// <summary>
        /// Returns the static asset whose field name matches exactly, or null for any other name.
        /// GetFile and GetMember below perform the same lookup.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "stachelWrap":
                    return stachelWrap;
                case  "stachel_G_Wrap":
                    return stachel_G_Wrap;
                case  "stacheln_V_N_Wrap":
                    return stacheln_V_N_Wrap;
                case  "stacheln_G_N_Wrap":
                    return stacheln_G_N_Wrap;
                case  "SFX_SpikeAppear":
                    return SFX_SpikeAppear;
            }
            return null;
        }
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "stachelWrap":
					return stachelWrap;
				case  "stachel_G_Wrap":
					return stachel_G_Wrap;
				case  "stacheln_V_N_Wrap":
					return stacheln_V_N_Wrap;
				case  "stacheln_G_N_Wrap":
					return stacheln_G_N_Wrap;
				case  "SFX_SpikeAppear":
					return SFX_SpikeAppear;
			}
			return null;
		}
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "stachelWrap":
                    return stachelWrap;
                case  "stachel_G_Wrap":
                    return stachel_G_Wrap;
                case  "stacheln_V_N_Wrap":
                    return stacheln_V_N_Wrap;
                case  "stacheln_G_N_Wrap":
                    return stacheln_G_N_Wrap;
                case  "SFX_SpikeAppear":
                    return SFX_SpikeAppear;
            }
            return null;
        }
		/// <summary>
		/// Also exempts the sprite's instructions from pausing, not just the entity's.
		/// </summary>
		public override void SetToIgnorePausing()
		{
			base.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Sprite);
		}
		/// <summary>
		/// Removes the sprite from the previously provided layer, if there was one, adds it to the
		/// new layer, and records that layer for the next move.
		/// </summary>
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
