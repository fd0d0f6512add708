/*
 * Moves a positioned object under AI control. Each frame, Activity forwards to CustomActivity,
 * which does work only while IsAiEnabled is set: it builds an AI_1 once from Players, Bombs,
 * NodeNetwork and LevelCollision, then updates it. Construction loads static content for the named
 * content manager and runs PostInitialize. Unless told not to, it then registers with
 * SpriteManager, where AddToManagersBottomUp resets IsAiEnabled and DebugMode to false. Callers
 * therefore set the collaborators and enable the AI after adding to managers. Destroy unregisters
 * the object and, while it is marked Used, hands it back to AIControllerFactory.
 */
using FlatRedBall;
using SuperGrumpOff.AI;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Utilities;
using SuperGrumpOff.Factories;
namespace SuperGrumpOff.Entities
{
	public class AIController : PositionedObject, FlatRedBall.Graphics.IDestroyable, BeaverGame.Performance.IPoolable
	{
        /// <summary>
        /// Built lazily on the first enabled frame and then reused. Later changes to Players,
        /// Bombs, NodeNetwork, LevelCollision or DebugMode do not reach an instance that already
        /// exists.
        /// </summary>
        private AI_1 _ai;
        public NodeNetwork NodeNetwork { get; set; }
        public FlatRedBall.TileCollisions.TileShapeCollection LevelCollision { get; set; }

		/// <summary>
		/// Becomes true once any load uses the global content manager; after that, a load with any
		/// other manager throws in LoadStaticContent.
		/// </summary>
		private static bool HasBeenLoadedWithGlobalContentManager = false;
		private static object mLockObject = new object();
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		/// <summary>
		/// These static lists are shared by every instance and record which content manager names
		/// have already been loaded or have an unload callback registered.
		/// </summary>
		private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

		private PositionedObjectList<Bomb> mBombs;
		private PositionedObjectList<Player> mPlayers;
		protected bool mIsPaused;
		private int mIndex;
		private bool mIsAlreadyUsed;
		private bool mIsAiEnabled = false;
		public bool DebugMode = false;
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

		public static string ContentManagerName { get; set; }

		public PositionedObjectList<Bomb> Bombs
		{
			get
			{
				return mBombs;
			}
			set
			{
				mBombs = value;
			}
		}

		public PositionedObjectList<Player> Players
		{
			get
			{
				return mPlayers;
			}
			set
			{
				mPlayers = value;
			}
		}

		public bool IsAiEnabled
		{
			get
			{
				return mIsAiEnabled;
			}
			set
			{
				mIsAiEnabled = value;
			}
		}

		public AIController()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public AIController(string contentManagerName)
			: this(contentManagerName, true)
		{
		}

		/// <summary>
		/// The name is written to a static property, so the most recently constructed instance
		/// decides ContentManagerName for the whole type.
		/// </summary>
		public AIController(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Static content is loaded before PostInitialize, and registration with the managers
			// comes last, so AddToManagers only ever runs on a fully initialized object.
			LoadStaticContent(ContentManagerName);
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			CustomActivity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			// Used is the pool flag read by the factory; only pooled instances that are in use are
			// returned to it.
			if (Used)
			{
				AIControllerFactory.MakeUnused(this, false);
			}
			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// This runs inside every AddToManagers call, so an IsAiEnabled or DebugMode value set
			// before adding to managers is overwritten with false.
			IsAiEnabled = false;
			DebugMode = false;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			// Bombs and Players are iterated with no null check, so both must be assigned before
			// this is called.
			for (int i = 0; i < Bombs.Count; i++)
			{
				Bombs[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < Players.Count; i++)
			{
				Players[i].ConvertToManuallyUpdated();
			}
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// Rejects a null or empty name before any static state is changed.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			// Loading with the global manager first and a named manager afterwards throws. The
			// reverse order is allowed.
			if (contentManagerName == FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					// The check runs inside the lock, so the unload callback is added to a given
					// manager at most once even if two loads race; the global manager never gets
					// one.
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("AIControllerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
			// Each unload removes the oldest entry from both lists; when nothing is loaded, it
			// does nothing.
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
		}

		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			// No files belong to this type, so both lookups return null for any name.
			return null;
		}

		public static object GetFile(string memberName)
		{
			return null;
		}

		public override void Pause(InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			InstructionManager.IgnorePausingFor(this);
		}

		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			LayerProvidedByContainer = layerToMoveTo;
		}

		/// <summary>
		/// Initializes the AIController.
		/// </summary>
		private void CustomInitialize()
		{
		}
		private void CustomActivity()
		{
            if (IsAiEnabled)
            {
                // Creation waits until both Players and NodeNetwork are set; Bombs and
                // LevelCollision are passed as they are, even if null.
                if (_ai == null && Players != null && NodeNetwork != null) 
                    _ai = new AI_1((Player)(object)this, Players, Bombs, NodeNetwork, LevelCollision, DebugMode);
                if (_ai != null)
                    _ai.Update((Player)(object)this);
            }
		}
		private void CustomDestroy()
		{
		}
		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
        public int Index
        {
            get
            {
                return mIndex;
            }
            set
            {
                mIndex = value;
            }
        }
        public bool Used
        {
            get
            {
                return mIsAlreadyUsed;
            }
            set
            {
                mIsAlreadyUsed = value;
            }
        }
    }
}
