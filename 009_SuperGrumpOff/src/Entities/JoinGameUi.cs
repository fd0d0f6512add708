/*
 * Defines a player slot on a join screen, with a controller sprite, a character sprite and a name
 * text attached to one positioned object. Construction loads the shared animation lists, creates
 * and attaches the children in PostInitialize, and then registers them with the managers. That
 * registration sets PlayerIndex, whose change handler picks the character art, the name and the
 * gamepad. Each frame, Activity reads that gamepad and moves the slot between disconnected,
 * connected and joined. Every visual change goes through the CurrentConnectedAndJoinedState setter
 * or InterpolateBetween.
 */
namespace SuperGrumpOff.Entities
{
	public class JoinGameUi : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
        #region Enums

        /// <summary>
        /// States of a slot, stored as a raw int in mCurrentConnectedAndJoinedState. Only
        /// ControllerConnected, ControllerDisconnected and Joined change any visuals; Uninitialized
        /// and Unknown only record the value.
        /// </summary>
        public enum ConnectedAndJoined
        {
            Uninitialized = 0,
            Unknown = 1,
            ControllerConnected = 2,
            ControllerDisconnected = 3,
            Joined = 4
        }

        #endregion

        #region Fields

        /// <summary>
        /// These static animation lists are shared by every instance. LoadStaticContent fills them,
        /// and UnloadStaticContent nulls them once the last loaded content manager is released.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList ControllerAnimations;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char1Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char2Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char3Chains;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList Char0Chains;

        /// <summary>
        /// Child visuals are attached to this object in PostInitialize, so they move with it;
        /// Destroy removes them.
        /// </summary>
        private FlatRedBall.Sprite ControllerSprite;
        private FlatRedBall.Sprite PlayerJoinedSprite;
        private TextObject PlayerName;

        /// <summary>
        /// Set by Pause and never cleared anywhere in this class.
        /// </summary>
        protected bool mIsPaused;
        /// <summary>
        /// The layer from the last AddToManagers or MoveToLayer call; MoveToLayer removes the
        /// sprites from it before re-adding them. Null means no layer was given.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

        /// <summary>
        /// Once the global content manager has loaded this type, loading it with any other manager
        /// throws in LoadStaticContent.
        /// </summary>
        private static bool HasBeenLoadedWithGlobalContentManager = false;
        /// <summary>
        /// Guards the check-then-add on mRegisteredUnloads so that an unload callback is registered
        /// only once per content manager.
        /// </summary>
        private static object mLockObject = new object();
        /// <summary>
        /// Content managers that already hold the "JoinGameUiStaticUnload" callback.
        /// </summary>
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Content managers this type has loaded with, in order. UnloadStaticContent removes from
        /// the front, and the static lists are cleared only when it is empty.
        /// </summary>
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// Static, so it is shared by all instances and overwritten by every constructor,
        /// LoadStaticContent and PreloadStateContent call.
        /// </summary>
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Event which is fired before "PlayerIndex = value;".
        /// </summary>
        public event System.EventHandler BeforePlayerIndexSet;
        /// <summary>
        /// Event which is fired after "PlayerIndex = value;".
        /// </summary>
        public event System.EventHandler AfterPlayerIndexSet;
        /// <summary>
        /// Setting this always raises both events, even when the value does not change.
        /// OnAfterPlayerIndexSet is attached in PostInitialize, so any set after construction
        /// re-selects the art, the name and the gamepad.
        /// </summary>
        public int PlayerIndex
        {
            get
            {
                return mPlayerIndex;
            }
            set
            {
                // Before handlers run while the old index is still stored. Both events pass null
                // event args.
                if(BeforePlayerIndexSet != null)
                    BeforePlayerIndexSet(this, null);
                mPlayerIndex = value;
                if(AfterPlayerIndexSet != null)
                    AfterPlayerIndexSet(this, null);
            }
        }
        /// <summary>
        /// Reading checks whether the stored int is a defined enum value; for example, a stored 7
        /// reads back as Unknown.
        /// </summary>
        public JoinGameUi.ConnectedAndJoined CurrentConnectedAndJoinedState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(JoinGameUi.ConnectedAndJoined), mCurrentConnectedAndJoinedState))
				{
					return (JoinGameUi.ConnectedAndJoined)mCurrentConnectedAndJoinedState;
				}
				return JoinGameUi.ConnectedAndJoined.Unknown;
			}
			set
			{
				// The int is stored before the switch, so the state is recorded even for the cases
				// that change no visuals.
				int newValue = (int)value;
				mCurrentConnectedAndJoinedState = newValue;

                // Each visible state sets the same three properties: the controller chain, the
                // character sprite's visibility and the name alpha (0.2 when connected, 0 when
                // disconnected, 1 when joined).
                switch(value)
				{
				    case SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Uninitialized:
				        break;
				    case SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Unknown:
				        break;
				    case SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerConnected:
						{
							// Set the properties to values which should be used when in the
							// ControllerConnected state.  Note that these can be overwritten
							// in the CustomInitialize or CustomActivity methods.

                            this.ControllerSpriteCurrentChainName = "ConnectedController";
                            this.PlayerJoinedSpriteVisible = false;
                            this.PlayerNameAlpha = 0.2f;

                        }
				        break;
				    case SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerDisconnected:
						{
							// Set the properties to values which should be used when in the
							// ControllerDisconnected state.  Note that these can be overwritten
							// in the CustomInitialize or CustomActivity methods.

                            this.ControllerSpriteCurrentChainName = "NotConnectedController";
                            this.PlayerJoinedSpriteVisible = false;
                            this.PlayerNameAlpha = 0f;

                        }
				        break;
				    case SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Joined:
						{
							// Set the properties to values which should be used when in the
							// Joined state.  Note that these can be overwritten
							// in the CustomInitialize or CustomActivity methods.

                            this.ControllerSpriteCurrentChainName = "ConnectedController";
                            this.PlayerJoinedSpriteVisible = true;
                            this.PlayerNameAlpha = 1f;

                        }
				        break;
				}
			}
		}
        /// <summary>
        /// Passes straight through to the controller sprite; reading or writing it needs that
        /// sprite to exist, which is true only after InitializeEntity has run.
        /// </summary>
        public string ControllerSpriteCurrentChainName
		{
			get
			{
				return ControllerSprite.CurrentChainName;
			}
            set
            {
                ControllerSprite.CurrentChainName = value;
            }
		}
        /// <summary>
        /// Passes straight through to the character sprite's Visible flag.
        /// </summary>
        public bool PlayerJoinedSpriteVisible
		{
			get
			{
				return PlayerJoinedSprite.Visible;
			}
            set
            {
                PlayerJoinedSprite.Visible = value;
            }
		}
        /// <summary>
        /// Passes straight through to the name text's alpha; InterpolateBetween blends this value.
        /// </summary>
        public float PlayerNameAlpha
		{
			get
			{
				return PlayerName.TextInstanceAlpha;
			}
            set
            {
                PlayerName.TextInstanceAlpha = value;
            }
		}

        #endregion

        /// <summary>
        /// Set by ForceShowPlayer. While it is true, CustomActivity forces Joined every frame and
        /// ignores the gamepad.
        /// </summary>
        private bool mForceShowPlayer = false;
        /// <summary>
        /// Raw backing value, so it can hold ints outside the enum; the property getter maps those
        /// to Unknown.
        /// </summary>
        protected int mCurrentConnectedAndJoinedState = 0;
        /// <summary>
        /// Starts at 3, and AddToManagersBottomUp also sets 3, so a new slot shows the index-3 art
        /// until reassigned.
        /// </summary>
        private int mPlayerIndex = 3;

        #region Constructors

        /// <summary>
        /// Uses the current screen's content manager and adds the object to the managers straight
        /// away.
        /// </summary>
        public JoinGameUi()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public JoinGameUi(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        /// <summary>
        /// The static ContentManagerName is overwritten here, so the most recently constructed
        /// instance decides it for all instances.
        /// </summary>
        public JoinGameUi(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigned only in OnAfterPlayerIndexSet. CustomActivity reads it, so PlayerIndex must
        /// have been set, as AddToManagersBottomUp does, before Activity runs.
        /// </summary>
        private FlatRedBall.Input.Xbox360GamePad GamePad { get; set; }

        /// <summary>
        /// Order matters: static content must be loaded before PostInitialize assigns the animation
        /// lists. PostInitialize must also attach the PlayerIndex handler before AddToManagers sets
        /// PlayerIndex.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Throws when the content manager name is null or empty, or on a global/non-global
            // mix; no child objects have been created at that point.
            LoadStaticContent(ContentManagerName);
            ControllerSprite = new FlatRedBall.Sprite();
            PlayerJoinedSprite = new FlatRedBall.Sprite();
            PlayerName = new TextObject(ContentManagerName, false);
            PlayerName.Name = "PlayerName";

            // Children are only created and attached here; they are not yet drawn until
            // AddToManagers puts them on a layer.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Registers this object, then the children via AddToManagersBottomUp, then runs
        /// CustomInitialize last, so the ControllerDisconnected state it sets replaces whatever
        /// state the PlayerIndex handler chose during registration.
        /// </summary>
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Stored so that a later MoveToLayer knows which layer to remove the sprites from.
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        /// <summary>
        /// The name text is updated before the gamepad logic; the sprites are not updated here.
        /// </summary>
        public virtual void Activity()
        {
            PlayerName.Activity();
            CustomActivity();
        }

        /// <summary>
        /// Removes this object and its sprites from the SpriteManager, with a null check on each
        /// child in case initialization did not finish.
        /// </summary>
        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (ControllerSprite != null)
            {
                ControllerSprite.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(ControllerSprite);
            }
            if (PlayerJoinedSprite != null)
            {
                PlayerJoinedSprite.Detach();
                FlatRedBall.SpriteManager.RemoveSprite(PlayerJoinedSprite);
            }
            if (PlayerName != null)
            {
                // The text is destroyed before it is detached from this object.
                PlayerName.Destroy();
                PlayerName.Detach();
            }

            CustomDestroy();
        }

        /// <summary>
        /// Configures the freshly created children. The ShapeManager suppression flag is saved,
        /// turned on while the children are set up, and then restored to its previous value.
        /// </summary>
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Attaching the handler here, before AddToManagers, lets the PlayerIndex = 3
            // assignment in AddToManagersBottomUp pick the gamepad and art.
            this.AfterPlayerIndexSet += OnAfterPlayerIndexSet;
            // New children have no parent, so their current absolute position becomes their
            // relative offset before they are attached.
            if (ControllerSprite.Parent == null)
            {
                ControllerSprite.CopyAbsoluteToRelative();
                ControllerSprite.AttachTo(this, false);
            }
            ControllerSprite.AnimationChains = ControllerAnimations;
            ControllerSprite.TextureScale = 1f;
            ControllerSprite.CurrentChainName = "NotConnectedController";
            ControllerSprite.UseAnimationRelativePosition = false;
            if (PlayerJoinedSprite.Parent == null)
            {
                PlayerJoinedSprite.CopyAbsoluteToRelative();
                PlayerJoinedSprite.AttachTo(this, false);
            }
            PlayerJoinedSprite.AnimationChains = Char1Chains;
            PlayerJoinedSprite.TextureScale = 1f;
            // The sprite was just attached, so this branch sets RelativeY, placing it 20 units
            // below the slot's origin.
            if (PlayerJoinedSprite.Parent == null)
            {
                PlayerJoinedSprite.Y = -20f;
            }
            else
            {
                PlayerJoinedSprite.RelativeY = -20f;
            }
            PlayerJoinedSprite.CurrentChainName = "Rest";
            PlayerJoinedSprite.UseAnimationRelativePosition = false;
            if (PlayerName.Parent == null)
            {
                PlayerName.CopyAbsoluteToRelative();
                PlayerName.AttachTo(this, false);
            }
            // Likewise, after attaching, the name is placed 47 units below the origin through
            // RelativeY.
            if (PlayerName.Parent == null)
            {
                PlayerName.Y = -47f;
            }
            else
            {
                PlayerName.RelativeY = -47f;
            }
            PlayerName.Text = "NAME";
            PlayerName.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            // Restores the flag saved at the start, so global ShapeManager behaviour is unchanged
            // after this method.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Adds the children to the managers and to the given layer, which may be null. It repeats
        /// the visual defaults from PostInitialize and then applies the initial property values.
        /// </summary>
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // We move this back to the origin and unrotate it so that anything attached to it can just use its absolute position
            float oldRotationX = RotationX;
            float oldRotationY = RotationY;
            float oldRotationZ = RotationZ;

            float oldX = X;
            float oldY = Y;
            float oldZ = Z;

            // With the parent at the origin and unrotated, the children's absolute positions match
            // their relative offsets while they are added. The saved transform is restored below.
            X = 0;
            Y = 0;
            Z = 0;
            RotationX = 0;
            RotationY = 0;
            RotationZ = 0;

            // Adding the sprite to a layer is what makes it drawn; the layer can be null.
            FlatRedBall.SpriteManager.AddToLayer(ControllerSprite, layerToAddTo);
            ControllerSprite.AnimationChains = ControllerAnimations;
            ControllerSprite.TextureScale = 1f;
            ControllerSprite.CurrentChainName = "NotConnectedController";
            ControllerSprite.UseAnimationRelativePosition = false;
            FlatRedBall.SpriteManager.AddToLayer(PlayerJoinedSprite, layerToAddTo);
            PlayerJoinedSprite.AnimationChains = Char1Chains;
            PlayerJoinedSprite.TextureScale = 1f;
            // The sprite is attached by now, so RelativeY is used.
            if (PlayerJoinedSprite.Parent == null)
            {
                PlayerJoinedSprite.Y = -20f;
            }
            else
            {
                PlayerJoinedSprite.RelativeY = -20f;
            }
            PlayerJoinedSprite.CurrentChainName = "Rest";
            PlayerJoinedSprite.UseAnimationRelativePosition = false;
            // Text adds its own visuals to the managers and the layer.
            PlayerName.AddToManagers(layerToAddTo);
            if (PlayerName.Parent == null)
            {
                PlayerName.Y = -47f;
            }
            else
            {
                PlayerName.RelativeY = -47f;
            }
            PlayerName.Text = "NAME";
            PlayerName.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;

            // Puts back the position and rotation saved before the origin reset, so the caller's
            // placement is kept.
            X = oldX;
            Y = oldY;
            Z = oldZ;
            RotationX = oldRotationX;
            RotationY = oldRotationY;
            RotationZ = oldRotationZ;

            // The new slot's visible defaults: character shown and full name alpha.
            // CustomInitialize then changes these through the disconnected state.
            PlayerJoinedSpriteVisible = true;
            // Raises the PlayerIndex events even if the index is already 3, which runs
            // OnAfterPlayerIndexSet and assigns GamePad.
            PlayerIndex = 3;
            PlayerNameAlpha = 1f;
        }

        /// <summary>
        /// Updates attachment positions across the whole hierarchy first, so the object and
        /// children keep their current placement once the managers stop updating them each frame.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(ControllerSprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(PlayerJoinedSprite);
            PlayerName.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Loads the five animation lists once per content manager and arranges for them to be
        /// released when a non-global manager unloads.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // Content must be tied to a named manager, so null or empty names are rejected before
            // any state changes.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // A global load is recorded; any later call with a non-global name then throws.
            // Calling again with the global name passes.
            if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            bool registerUnload = false;
            // Loading is skipped for a manager already seen, but TextObject content and the custom
            // hook below still run on every call.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                // The unload callback is registered at most once per non-global manager and is
                // recorded in mRegisteredUnloads.
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("JoinGameUiStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // registerUnload becomes true if any of the five files was not yet cached in this
                // manager before loading. Load returns the cached object or loads it.
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/joingameui/controlleranimations.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                ControllerAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/joingameui/controlleranimations.achx", ContentManagerName);
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char1Chains = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char1chains.achx", ContentManagerName);
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char2Chains = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char2chains.achx", ContentManagerName);
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char3Chains = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char3chains.achx", ContentManagerName);
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                Char0Chains = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/player/char0chains.achx", ContentManagerName);
            }
            // Loads the static content of the name text's type with the same content manager.
            TextObject.LoadStaticContent(contentManagerName);
            // Second registration point for managers whose files were newly loaded. The same list
            // check prevents a duplicate callback.
            if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("JoinGameUiStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Run as the unload callback. Each call removes one entry from the front of both lists;
        /// the static animation lists are nulled only when no loaded manager remains. With two
        /// managers loaded, the first call keeps the lists and the second clears them.
        /// </summary>
        public static void UnloadStaticContent()
        {
            // An empty list is left alone, so extra calls only re-run the null-out check.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            // Nulling drops this type's references; the cached files stay with the content
            // manager.
            if (LoadedContentManagers.Count == 0)
            {
                if (ControllerAnimations != null)
                {
                    ControllerAnimations = null;
                }
                if (Char1Chains != null)
                {
                    Char1Chains = null;
                }
                if (Char2Chains != null)
                {
                    Char2Chains = null;
                }
                if (Char3Chains != null)
                {
                    Char3Chains = null;
                }
                if (Char0Chains != null)
                {
                    Char0Chains = null;
                }
            }
        }

        /// <summary>
        /// Schedules a one-shot switch to the target state after secondsToTake seconds, and returns
        /// the instruction so the caller can keep or cancel it.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState(ConnectedAndJoined stateToInterpolateTo, double secondsToTake)
        {
            // All cases are empty, so nothing changes gradually; the visuals change once, when the
            // instruction runs.
            switch (stateToInterpolateTo)
            {
                case ConnectedAndJoined.ControllerConnected:
                    break;
                case ConnectedAndJoined.ControllerDisconnected:
                    break;
                case ConnectedAndJoined.Joined:
                    break;
            }
            // When executed, the instruction calls StopStateInterpolation with the target state,
            // which sets CurrentConnectedAndJoinedState.
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<ConnectedAndJoined>(StopStateInterpolation, stateToInterpolateTo);
            // Example: at current time 10.0 with secondsToTake 0.5, the state is applied at time
            // 10.5 when this object's instructions are processed.
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Ends an interpolation by applying the full target state through the property setter.
        /// </summary>
        public void StopStateInterpolation(ConnectedAndJoined stateToStop)
        {
            switch (stateToStop)
            {
                case ConnectedAndJoined.ControllerConnected:
                    break;
                case ConnectedAndJoined.ControllerDisconnected:
                    break;
                case ConnectedAndJoined.Joined:
                    break;
            }
            // The setter applies the chain name, the visibility and the alpha for that state.
            CurrentConnectedAndJoinedState = stateToStop;
        }

        /// <summary>
        /// Blends two states. The name alpha is interpolated linearly, while the chain name and
        /// visibility snap: the first state's values apply below 1 and the second state's at 1 or
        /// above.
        /// </summary>
        public void InterpolateBetween(ConnectedAndJoined firstState, ConnectedAndJoined secondState, float interpolationValue)
        {
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            // Always true here, so the alpha is always written.
            bool setPlayerNameAlpha = true;
            float PlayerNameAlphaFirstValue = 0f;
            float PlayerNameAlphaSecondValue = 0f;
            // Each state contributes its alpha as an endpoint. Uninitialized and Unknown match no
            // case and keep an endpoint of 0.
            switch (firstState)
            {
                case ConnectedAndJoined.ControllerConnected:
                    if (interpolationValue < 1)
                    {
                        this.ControllerSpriteCurrentChainName = "ConnectedController";
                    }
                    if (interpolationValue < 1)
                    {
                        this.PlayerJoinedSpriteVisible = false;
                    }
                    PlayerNameAlphaFirstValue = 0.2f;
                    break;
                case ConnectedAndJoined.ControllerDisconnected:
                    if (interpolationValue < 1)
                    {
                        this.ControllerSpriteCurrentChainName = "NotConnectedController";
                    }
                    if (interpolationValue < 1)
                    {
                        this.PlayerJoinedSpriteVisible = false;
                    }
                    PlayerNameAlphaFirstValue = 0f;
                    break;
                case ConnectedAndJoined.Joined:
                    if (interpolationValue < 1)
                    {
                        this.ControllerSpriteCurrentChainName = "ConnectedController";
                    }
                    if (interpolationValue < 1)
                    {
                        this.PlayerJoinedSpriteVisible = true;
                    }
                    PlayerNameAlphaFirstValue = 1f;
                    break;
            }
            // Example: from ControllerConnected (0.2) to Joined (1) at 0.5 gives 0.2*0.5 + 1*0.5 =
            // 0.6. The connected chain shows, and the character stays hidden until the value
            // reaches 1.
            switch (secondState)
            {
                case ConnectedAndJoined.ControllerConnected:
                    if (interpolationValue >= 1)
                    {
                        this.ControllerSpriteCurrentChainName = "ConnectedController";
                    }
                    if (interpolationValue >= 1)
                    {
                        this.PlayerJoinedSpriteVisible = false;
                    }
                    PlayerNameAlphaSecondValue = 0.2f;
                    break;
                case ConnectedAndJoined.ControllerDisconnected:
                    if (interpolationValue >= 1)
                    {
                        this.ControllerSpriteCurrentChainName = "NotConnectedController";
                    }
                    if (interpolationValue >= 1)
                    {
                        this.PlayerJoinedSpriteVisible = false;
                    }
                    PlayerNameAlphaSecondValue = 0f;
                    break;
                case ConnectedAndJoined.Joined:
                    if (interpolationValue >= 1)
                    {
                        this.ControllerSpriteCurrentChainName = "ConnectedController";
                    }
                    if (interpolationValue >= 1)
                    {
                        this.PlayerJoinedSpriteVisible = true;
                    }
                    PlayerNameAlphaSecondValue = 1f;
                    break;
            }
            // The value is not clamped: at 2.0 the same pair gives 0.2*(-1) + 1*2 = 1.8.
            if (setPlayerNameAlpha)
            {
                PlayerNameAlpha = PlayerNameAlphaFirstValue * (1 - interpolationValue) + PlayerNameAlphaSecondValue * interpolationValue;
            }
            // The stored state is written directly, without the setter, so no visuals are
            // re-applied. It follows the same below-1 / at-least-1 split as the chain and
            // visibility.
            if (interpolationValue < 1)
            {
                mCurrentConnectedAndJoinedState = (int)firstState;
            }
            else
            {
                mCurrentConnectedAndJoinedState = (int)secondState;
            }
        }

        /// <summary>
        /// Sets the static ContentManagerName and selects a chain name per state; the chosen value
        /// is discarded and nothing is loaded.
        /// </summary>
        public static void PreloadStateContent(ConnectedAndJoined state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            object throwaway;
            switch (state)
            {
                case ConnectedAndJoined.ControllerConnected:
                    throwaway = "ConnectedController";
                    break;
                case ConnectedAndJoined.ControllerDisconnected:
                    throwaway = "NotConnectedController";
                    break;
                case ConnectedAndJoined.Joined:
                    throwaway = "ConnectedController";
                    break;
            }
        }

        /// <summary>
        /// Same lookup as GetFile: the five animation list names map to their static fields, and
        /// any other name returns null.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "ControllerAnimations":
                    return ControllerAnimations;
                case "Char1Chains":
                    return Char1Chains;
                case "Char2Chains":
                    return Char2Chains;
                case "Char3Chains":
                    return Char3Chains;
                case "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }

        /// <summary>
        /// Returns the static animation list with the given field name, which is null before
        /// loading or after unloading. Unknown names return null.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "ControllerAnimations":
                    return ControllerAnimations;
                case "Char1Chains":
                    return Char1Chains;
                case "Char2Chains":
                    return Char2Chains;
                case "Char3Chains":
                    return Char3Chains;
                case "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }

        /// <summary>
        /// Instance copy of the same name-to-field lookup.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "ControllerAnimations":
                    return ControllerAnimations;
                case "Char1Chains":
                    return Char1Chains;
                case "Char2Chains":
                    return Char2Chains;
                case "Char3Chains":
                    return Char3Chains;
                case "Char0Chains":
                    return Char0Chains;
            }
            return null;
        }

        /// <summary>
        /// The base pause runs first, then the local flag is set.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Excludes this object, both sprites and the text from instruction pausing.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(ControllerSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(PlayerJoinedSprite);
            PlayerName.SetToIgnorePausing();
        }

        /// <summary>
        /// Moves both sprites off the previous layer, if one was recorded, and onto the new one.
        /// The text moves itself, and the new layer becomes the one recorded.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            // With no recorded layer there is nothing to remove from; AddToLayer still runs.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(ControllerSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(ControllerSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(PlayerJoinedSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(PlayerJoinedSprite, layerToMoveTo);
            PlayerName.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// Runs last in AddToManagers, after the PlayerIndex handler, so every slot starts
        /// disconnected; the next Activity moves it on from the gamepad.
        /// </summary>
        private void CustomInitialize()
		{
            // Always initialize as ControllerDisconnected
            CurrentConnectedAndJoinedState = ConnectedAndJoined.ControllerDisconnected;
        }

		/// <summary>
		/// Per-frame state machine driven by this slot's gamepad and the force-show flag.
		/// </summary>
		private void CustomActivity()
		{
			// Forcing Joined re-applies the joined visuals every frame through the setter.
			if (mForceShowPlayer)
				CurrentConnectedAndJoinedState = ConnectedAndJoined.Joined;
			else
			{
                // Needs GamePad to be set, which happens when PlayerIndex is assigned.
                bool isConnected = GamePad.IsConnected;

                if (isConnected && CurrentConnectedAndJoinedState == ConnectedAndJoined.ControllerDisconnected)
                    CurrentConnectedAndJoinedState = ConnectedAndJoined.ControllerConnected;

                if (!isConnected && CurrentConnectedAndJoinedState != ConnectedAndJoined.ControllerDisconnected)
                    CurrentConnectedAndJoinedState = ConnectedAndJoined.ControllerDisconnected;

                // Connection changes are applied first, so a pad that reconnects this frame is
                // already ControllerConnected and can join with A in the same frame.
                if (isConnected)
                {
                    // A joins only from ControllerConnected and plays a sound, so holding A does
                    // not retrigger because ButtonPushed is used.
                    if (GamePad.ButtonPushed(FlatRedBall.Input.Xbox360GamePad.Button.A) 
                        && CurrentConnectedAndJoinedState == ConnectedAndJoined.ControllerConnected)
                    {
                        CurrentConnectedAndJoinedState = ConnectedAndJoined.Joined;
                        SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Throw);
                    }

                    // B leaves Joined back to ControllerConnected, and it can only run after the A
                    // check. A press of A that joins does not also leave in the same frame unless
                    // B is pushed too.
                    if (GamePad.ButtonPushed(FlatRedBall.Input.Xbox360GamePad.Button.B)
                        && CurrentConnectedAndJoinedState == ConnectedAndJoined.Joined)
                    {
                        CurrentConnectedAndJoinedState = ConnectedAndJoined.ControllerConnected;
                        SoundEffectsManager.Instance.RequestPlaySound(SoundEffectsManager.SoundType.Death);
                    }
                }
			}
		}
        
		private void CustomDestroy()
		{


		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Makes CustomActivity keep the slot joined regardless of the gamepad; nothing in this
        /// class clears it.
        /// </summary>
        internal void ForceShowPlayer()
        {
            mForceShowPlayer = true;
        }

        /// <summary>
        /// Runs after every PlayerIndex assignment, including the one during AddToManagersBottomUp.
        /// </summary>
        private void OnAfterPlayerIndexSet(object sender, System.EventArgs e)
        {
            // Only indices 0 through 3 have a case; each picks one of the four character animation
            // lists and a fixed display name.
            switch (this.PlayerIndex)
            {
                case 0: PlayerJoinedSprite.AnimationChains = Char0Chains; PlayerName.Text = "ROSS"; break;
                case 1: PlayerJoinedSprite.AnimationChains = Char1Chains; PlayerName.Text = "DANNY"; break;
                case 2: PlayerJoinedSprite.AnimationChains = Char2Chains; PlayerName.Text = "SUZY"; break;
                case 3: PlayerJoinedSprite.AnimationChains = Char3Chains; PlayerName.Text = "ARIN"; break;
            }

            // The index also selects which gamepad this slot reads from each frame.
            GamePad = FlatRedBall.Input.InputManager.Xbox360GamePads[PlayerIndex];

            // For a connected pad, the shared GameData.Joined entry for this index decides Joined
            // or ControllerConnected; a disconnected pad leaves the state as it was.
            if (GamePad.IsConnected)
            {
                if (GameData.Joined[PlayerIndex])
                {
                    CurrentConnectedAndJoinedState = ConnectedAndJoined.Joined;
                }
                else
                {
                    CurrentConnectedAndJoinedState = ConnectedAndJoined.ControllerConnected;
                }
            }
        }

        #endregion
    }
}
