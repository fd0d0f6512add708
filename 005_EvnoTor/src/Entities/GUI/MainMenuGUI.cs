/*
 * Builds a main-menu entity by cloning three button sprites and a background sprite from one scene
 * file shared by all instances, attaching them to itself and handing the buttons to MenuBase's
 * button list. The static scene is loaded once per content manager name, and an unload callback is
 * registered with that manager so the shared scene can be released later. InitializeEntity must
 * run before PostInitialize and AddToManagersBottomUp, because both use the cloned sprites.
 * AddToManagers stores the layer, starts a fade transition and subscribes to button presses;
 * pressing start queues a loading screen for Level1, and pressing quit exits the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;

using SpriteEditorProject;
using FlatRedBall.Math;
using EvnoTor.Mechanics.Fx;



namespace EvnoTor.Entities.GUI
{
	public class MainMenuGUI : MenuBase, FlatRedBall.Graphics.IDestroyable
	{
		#region Fields
		
		/// <summary>
		/// Guards mRegisteredUnloads while an unload callback is checked and registered.
		/// </summary>
		private static object mLockObject = new object();
        /// <summary>
        /// Content manager names that already have MainMenuGUIStaticUnload registered, so one
        /// manager never gets the callback twice.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content manager names for which LoadStaticContent has already loaded the scene; a
        /// repeated name skips the load.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();
		
		/// <summary>
		/// Shared by every instance; only InitializeEntity reads sprites from it, and
		/// UnloadStaticContent sets it back to null.
		/// </summary>
		protected static FlatRedBall.Scene MainMenuScene;
        /// <summary>
        /// Compared by reference in MainMenuGUI_OnButtonPressed, so it must stay the same clone
        /// that was added to Buttons.
        /// </summary>
        FlatRedBall.Sprite StartGame;

        FlatRedBall.Sprite mOptions;

        FlatRedBall.Sprite Quit;
		#endregion
		
		#region Properties

        /// <summary>
        /// Forwards to MenuBase's static, so setting it here changes the name used by every menu.
        /// </summary>
        public static string ContentManagerName
        {
            get
            {
                return MenuBase.ContentManagerName;
            }
            set
            {
                MenuBase.ContentManagerName = value;
            }
        }
        public FlatRedBall.Sprite Options
        {
            get { return mOptions; }
        }

        public int Index { get; set; }

        public bool Used { get; set; }
		#endregion

		#region Initialization

        public MainMenuGUI(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public MainMenuGUI(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // Assigned after the base constructor returns, so the static name ends up equal to
            // this argument.
            ContentManagerName = contentManagerName;
        }
		#endregion

        #region Methods
		#region CustomInitialize
		
		private void CustomInitialize()
        {
            transition = new FxColorTransition(1f, false, Microsoft.Xna.Framework.Color.Black);
            // LayerProvidedByContainer is set in AddToManagers just before this method is called.
            transition.Layer = LayerProvidedByContainer;
            transition.Start();

            // Runs on every AddToManagers call, and each call adds one more subscription.
            OnButtonPressed += MainMenuGUI_OnButtonPressed;
		}

        /// <summary>
        /// Sender is matched by reference against the cloned sprites; the Options sprite matches
        /// neither branch, so pressing it does nothing here.
        /// </summary>
        void MainMenuGUI_OnButtonPressed(object sender, EventArgs e)
        {
            bool update = false;
            if (sender == StartGame)
            {
                Screens.LoadingScreen.resetPhysics = true;
                // The loading screen reads this name to know which screen to load after it, while
                // nextScreen names the loading screen itself.
                Screens.LoadingScreen.NextScreenToLoad = typeof(Screens.Level1).FullName;
                nextScreen = typeof(Screens.LoadingScreen);
                update = true;
            }
            else if (sender == Quit)
            {
                // Exits straight away, with no fade transition.
                FlatRedBallServices.Game.Exit();
            }

            // Only the start branch sets this, so the second transition runs only when a screen
            // change is queued.
            if (update)
            {
                transition = new FxColorTransition(1f, true, Microsoft.Xna.Framework.Color.Black);
                transition.Layer = LayerProvidedByContainer;
                transition.Start();
            }

        }
		#endregion

        #region Activity
		public override void Activity()
		{
            base.Activity();
            // This calls MenuBase's Activity
            
			this.CustomActivity(); 
            

            // This calls MainMenuGUI's Activity
		}

		private void CustomActivity()
		{
			
		}
        #endregion

        #region Destroy
        public override void Destroy()
		{
            // This calls MenuBase's Destroy
            base.Destroy();
            // Background is detached from the entity first and then removed from the
            // SpriteManager.
            if (Background != null)
            {
                Background.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(Background);
            }


            this.CustomDestroy(); 
            
            // This calls MainMenuGUI's Destroy
		}

		private void CustomDestroy()
		{
			
		}
		#endregion

		private static void CustomLoadStaticContent(string contentManagerName)
		{
			
		}
		#region InitializeEntity
		
		/// <summary>
		/// Each instance gets its own clones, so moving or attaching them never changes the sprites
		/// held by the shared scene.
		/// </summary>
		protected override void InitializeEntity(bool addToManagers = true)
		{
		    LoadStaticContent(ContentManagerName);
            StartGame = MainMenuScene.Sprites.FindByName("StartGame").Clone();

            mOptions = MainMenuScene.Sprites.FindByName("Options").Clone();

            Quit = MainMenuScene.Sprites.FindByName("QuitGame").Clone();
            // Background is a MenuBase member that this class fills here and destroys in Destroy.
            Background = MainMenuScene.Sprites.FindByName("background1").Clone();

			base.InitializeEntity(addToManagers);
		}
		#endregion
		#region AddToManagers
		
		public override  void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
		    // Stored before the base call so that both base and CustomInitialize can see the
		    // layer.
		    LayerProvidedByContainer = layerToAddTo;
			base.AddToManagers(layerToAddTo);
			CustomInitialize();
		
			
		}
		#endregion
		#region PostInitialize
		public override void PostInitialize()
		{
		    // The ShapeManager flag is global, so its old value is kept and put back at the end;
		    // if it were not restored, later shape code would see true.
		    bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // An unattached sprite has its absolute position copied to a relative one before it is
            // attached. After that Parent is not null, so the checks below set RelativeX and
            // RelativeY, which places the selector at the entity's origin.
            if (SelectorRight.Parent == null)
            {
                SelectorRight.CopyAbsoluteToRelative();
                SelectorRight.AttachTo(this, false);
            }
            SelectorRight.PixelSize = .5f;
            SelectorRight.AnimationChains = Torch;
            SelectorRight.CurrentChainName = "Normal";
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
            // Same steps as SelectorRight: attach, use the Torch chains with the "Normal" chain,
            // and place it at the entity's origin.
            if (SelectorLeft.Parent == null)
            {
                SelectorLeft.CopyAbsoluteToRelative();
                SelectorLeft.AttachTo(this, false);
            }
            SelectorLeft.PixelSize = .5f;
            SelectorLeft.AnimationChains = Torch;
            SelectorLeft.CurrentChainName = "Normal";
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
            // Buttons are added in the order start, options, quit, which sets their index order in
            // MenuBase's list.
            Buttons.Add(StartGame);

            if (StartGame.Parent == null)
            {
                StartGame.CopyAbsoluteToRelative();
                StartGame.AttachTo(this, false);
            }
            StartGame.PixelSize = .5f;
            Buttons.Add(Options);

            if (mOptions.Parent == null)
            {
                mOptions.CopyAbsoluteToRelative();
                mOptions.AttachTo(this, false);
            }
            Options.PixelSize = .5f;
            Buttons.Add(Quit);

            if (Quit.Parent == null)
            {
                Quit.CopyAbsoluteToRelative();
                Quit.AttachTo(this, false);
            }
            Quit.PixelSize = .5f;
            // The background is attached and then centred on the entity, using the same parent
            // checks as the selectors.
            if (Background.Parent == null)
            {
                Background.CopyAbsoluteToRelative();
                Background.AttachTo(this, false);
            }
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
		    FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		#endregion
		#region AddToManagersBottomUp
		/// <summary>
		/// The entity's position and rotation are zeroed while the children are set up and restored
		/// afterwards. This way an unattached child placed at absolute 0,0 and an attached child at
		/// relative 0,0 both end up at the origin.
		/// </summary>
		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
		    float oldRotationX = this.RotationX;
		    float oldRotationY = this.RotationY;
		    float oldRotationZ = this.RotationZ;
		    float oldX = this.X;
		    float oldY = this.Y;
		    float oldZ = this.Z;
		    this.X = 0;
		    this.Y = 0;
		    this.Z = 0;
		    this.RotationX = 0;
		    this.RotationY = 0;
		    this.RotationZ = 0;
            SelectorRight.PixelSize = .5f;
            SelectorRight.AnimationChains = Torch;
            SelectorRight.CurrentChainName = "Normal";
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
            SelectorLeft.PixelSize = .5f;
            SelectorLeft.AnimationChains = Torch;
            SelectorLeft.CurrentChainName = "Normal";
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
            // Each clone is put on the given layer; the selectors are not added to the layer here.
            SpriteManager.AddToLayer(StartGame, layerToAddTo);
            StartGame.PixelSize = .5f;
            SpriteManager.AddToLayer(mOptions, layerToAddTo);
            mOptions.PixelSize = .5f;
            SpriteManager.AddToLayer(Quit, layerToAddTo);
            Quit.PixelSize = .5f;
            SpriteManager.AddToLayer(Background, layerToAddTo);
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
		    this.X = oldX;
		    this.Y = oldY;
		    this.Z = oldZ;
		    this.RotationX = oldRotationX;
		    this.RotationY = oldRotationY;
		    this.RotationZ = oldRotationZ;
		}
		#endregion
		#region ConvertToManuallyUpdated
		/// <summary>
		/// Dependencies are updated first, so the entity and Background keep their current
		/// positions after they stop being updated automatically.
		/// </summary>
		public override void ConvertToManuallyUpdated()
		{
		    base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(Background);
		}
		#endregion
		#region LoadStaticContent
		
		/// <summary>
		/// Throws on a null or empty name. The scene is loaded only the first time a name is seen;
		/// later calls with that name only forward to MenuBase and CustomLoadStaticContent.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;

			MenuBase.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock(mLockObject)
                {
                    // The global content manager never gets this unload callback, so a scene
                    // loaded through it is not released by UnloadStaticContent.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MainMenuGUIStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
			
			
			    // registerUnload is set only when the scene was not already cached in this manager
			    // before the load below.
			    if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/gui/mainmenugui/mainmenuscene.scnx", ContentManagerName))
			    {
			        registerUnload = true;
			    }
				// If names "A" and then "B" are loaded, the field ends up holding B's scene,
				// because each new name reassigns it.
				MainMenuScene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>("content/entities/gui/mainmenugui/mainmenuscene.scnx", ContentManagerName);
            }
            // Checked again under the lock; the mRegisteredUnloads guard keeps this from adding a
            // second callback after the block above.
            if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MainMenuGUIStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }


            CustomLoadStaticContent(contentManagerName);
		}
		#endregion
		#region UnloadStaticContent
		
		/// <summary>
		/// Each call removes the first entry from both lists, not the entry of the manager being
		/// unloaded. With names ["A","B"], one call leaves ["B"] and keeps the scene, and a second
		/// call empties the list and releases the scene.
		/// </summary>
		public static void UnloadStaticContent ()
		{
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
			
				if (MainMenuScene != null)
				{
					// Passes true unless the current name is the global content manager.
					MainMenuScene.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
	                MainMenuScene = null;
				}
			}
		}
		#endregion
		#region GetFile/GetObject
		
		
		
		/// <summary>
		/// Returns the shared scene for "MainMenuScene" and null for any other name.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static new object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "MainMenuScene":
					return MainMenuScene;
			}
			return null;
		}
		public static new object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "MainMenuScene":
					return MainMenuScene;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "MainMenuScene":
					return MainMenuScene;
			}
			return null;
		}
		#endregion
		#region SetToIgnorePausing
		
		/// <summary>
		/// Adds the selectors, the three buttons and the background to the sprites that keep
		/// running while the game is paused.
		/// </summary>
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(SelectorRight);
            InstructionManager.IgnorePausingFor(SelectorLeft);
            InstructionManager.IgnorePausingFor(StartGame);
            InstructionManager.IgnorePausingFor(Options);
            InstructionManager.IgnorePausingFor(Quit);
            InstructionManager.IgnorePausingFor(Background);
        }
		#endregion
		#region MoveToLayer
		/// <summary>
		/// Each sprite is removed from the previous layer, if there is one, before it is added to
		/// the new layer. The new layer is stored at the end so that a later move removes the
		/// sprites from the right layer; when no layer was set, the sprites are only added.
		/// </summary>
		public void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectorRight);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectorRight, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectorLeft);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectorLeft, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(Background);
            }
            FlatRedBall.SpriteManager.AddToLayer(Background, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(StartGame);
                LayerProvidedByContainer.Remove(mOptions);
                LayerProvidedByContainer.Remove(Quit);
            }
            FlatRedBall.SpriteManager.AddToLayer(StartGame, layerToMoveTo);
            FlatRedBall.SpriteManager.AddToLayer(mOptions, layerToMoveTo);
            FlatRedBall.SpriteManager.AddToLayer(Quit, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
		}
		#endregion

        #endregion
	}
}
