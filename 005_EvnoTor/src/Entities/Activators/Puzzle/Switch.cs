/*
 * A puzzle switch entity that, once activated, toggles the Activated flag of each entity named in
 * its semicolon-separated ConnectedEntities list on the current level, plays a positioned sound
 * unless it is invisible, and then hides itself. When the level's world time changes it shows the
 * past texture for WorldTime.Past and the present texture otherwise, and stays hidden once its
 * destroyed time applies or it has delivered. Its textures and sound are static:
 * LoadStaticContent, called from InitializeEntity, loads them once per content manager, and
 * UnloadStaticContent, registered with that manager, releases them. CustomInitialize runs at the
 * end of AddToManagers to subscribe to time and activation events, and CustomDestroy removes the
 * time handler after base.Destroy.
 */
namespace EvnoTor.Entities.Activators.Puzzle
{
	public class Switch : Activator, FlatRedBall.Graphics.IDestroyable
	{
	    #region Fields
	
        /// <summary>
        /// Per-instance playback handle created from the shared switcherSound in CustomInitialize;
        /// it is passed by ref to the positioned playback helper.
        /// </summary>
        private Microsoft.Xna.Framework.Audio.SoundEffectInstance sound;
	
		// This is made static so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			// Reads and writes the static GameEntity property, so setting it here changes the name
			// seen by every type that shares it.
			get { return GameEntity.ContentManagerName; }
			set { GameEntity.ContentManagerName = value; }
		}

		/// <summary>
		/// Raw backing value for CurrentState; it can hold integers outside the enum, which the
		/// getter reports as Unknown.
		/// </summary>
		protected int mCurrentState;
		/// <summary>
		/// Shared by all switches; set in LoadStaticContent and cleared in UnloadStaticContent once
		/// no loaded content manager remains.
		/// </summary>
		protected static Microsoft.Xna.Framework.Graphics.Texture2D schalter_past;
		protected static Microsoft.Xna.Framework.Graphics.Texture2D schalter_present;
		protected static Microsoft.Xna.Framework.Audio.SoundEffect switcherSound;

// Generated Fields
		#region Designer Generated Fields

		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Past = 2,
			Present = 3
		}

		private static object mLockObject = new object();  // hold collections so they can be safe if loaded from a different thread
		/// <summary>
		/// Names of content managers that already have SwitchStaticUnload registered, so the unload
		/// method is added at most once per manager.
		/// </summary>
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		
		
		/// <summary>
		/// Semicolon-separated names resolved through the level's getObjectByName when the switch
		/// fires; when null, activation toggles nothing and does not mark delivered.
		/// </summary>
		public string ConnectedEntities;
		/// <summary>
		/// When true, CustomActivity keeps the sprite invisible while it is not hidden, and
		/// activation plays no sound.
		/// </summary>
		public bool Invisible;
		public VariableState CurrentState
		{
			get
			{
				// Example: an mCurrentState of 7 is not defined, so Unknown is returned;
				// Uninitialized (0) is defined and is returned as is.
				if (System.Enum.IsDefined(typeof(VariableState), this.mCurrentState) == false)
				{
					return VariableState.Unknown;
				}
				else
				{
					return (VariableState)this.mCurrentState;
				}
			}
			set
			{
				this.mCurrentState = (int)value;
				// Only Past and Present change the texture; Uninitialized or Unknown leave the
				// current sprite texture in place.
				switch(CurrentState)
				{
					case  VariableState.Past:
						this.SpriteTexture = Switch.schalter_past;
						break;
					case  VariableState.Present:
						this.SpriteTexture = Switch.schalter_present;
						break;
				}
			}
		}
		private static VariableState mLoadingState = VariableState.Uninitialized;
		#endregion

		#region Properties
		/// <summary>
		/// Uses the sprite's world Y when it has no parent and its Y relative to the parent
		/// otherwise, so the same value works before and after PostInitialize attaches it.
		/// </summary>
		public float SpriteY
		{
			get
			{
				if (this.Sprite.Parent == null)
				{
				    return Sprite.Y;
				}
				else
				{
				    return Sprite.RelativeY;
				}
			}
			set
			{
				if (this.Sprite.Parent == null)
				{
				    Sprite.Y = value;
				}
				else
				{
				    Sprite.RelativeY = value;
				}
			}
		}
		public Microsoft.Xna.Framework.Graphics.Texture2D SpriteTexture
		{
			get{ return Sprite.Texture; }
			set
			{
				 Sprite.Texture = value; 
			}
		}
		#endregion
		public int Index { get; set; }
		public bool Used { get; set; }

        /// <summary>
        /// Content managers whose static content this type has loaded; UnloadStaticContent clears
        /// the statics only when this list is empty.
        /// </summary>
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

		#endregion

		#region Methods
	    /// <summary>
	    /// Needs switcherSound to be loaded and CurrentLevel to be set, since both are dereferenced
	    /// here; each call adds the event handlers again.
	    /// </summary>
	    private void CustomInitialize()
	    {
	        ActivateByHero = true;
	        Activated = false;
	        CurrentLevel.OnTimeChanged += Switch_TimeChanged;
	        this.AfterActivatedSet += Switch_AfterActivatedSet;
            sound = switcherSound.CreateInstance();
	    }
	
	    private void Switch_AfterActivatedSet(object sender, System.EventArgs e)
	    {
	        // Acts only when Activated is true and delivered is still false, so Activated sets
	        // after delivery do nothing here.
	        if (this.Activated && !delivered && ConnectedEntities != null)
	        {
	            if (!Invisible)
	            {
	                // Hero and switch positions are passed so the helper can place the sound
	                // relative to the hero.
	                Mechanics.AudioOptions.PlayPositionedSfx(ref sound, ref CurrentLevel.HeroInstance.Position, ref this.Position);
	            }
	            
	            // Marked before the targets are toggled; from then on Switch_TimeChanged keeps the
	            // switch hidden.
	            delivered = true;
	            // Example: "DoorA;Bridge1" toggles DoorA and Bridge1; a name that does not resolve
	            // to an Activator is skipped by the null check below.
	            string[] entityList = ConnectedEntities.Split(';');
	            var level = FlatRedBall.Screens.ScreenManager.CurrentScreen as Screens.LevelBase;
	            if (level != null)
	            {
	                foreach (string entityName in entityList)
	                {
	                    var entity = level.getObjectByName(entityName) as Activator;

	                    if (entity != null)
	                    {
	                        // Toggles rather than sets, so a target wired to two switches is back
	                        // in its original state once both have fired.
	                        entity.Activated = !entity.Activated;
	                    }
	                }   
	            }
	            // Runs even when the current screen is not a LevelBase and nothing was toggled.
	            Hide();
	        }
	    }
	
	    private void Switch_TimeChanged(Mechanics.WorldTime time)
	    {
	        // Any time other than Past selects the present texture.
	        this.CurrentState = (time == Mechanics.WorldTime.Past) ? VariableState.Past : VariableState.Present;
	
	        // Once delivered, a time change keeps the switch hidden instead of showing it again.
	        if (this.IsDestroyedTime() || this.delivered)
	        {
	            Hide();
	        }
	        else
	        {
	            Show();
	        }
	    }

        /// <summary>
        /// Unlike the time handler, this chooses between Show and Hide from IsDestroyedTime alone
        /// and does not check delivered.
        /// </summary>
        public override void ResetEntity()
        {
            base.ResetEntity();
            if (!this.IsDestroyedTime())
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

	    private void CustomActivity()
	    {
	        // Only while shown; when Hidden, the sprite's visibility is left as Hide set it.
	        if (!Hidden)
	        {
	            this.Sprite.Visible = !Invisible;
	        }
	    }
	
	    private void CustomDestroy()
	    {
	        // Stops the level from calling into a destroyed switch; the AfterActivatedSet handler
	        // on this instance stays attached.
	        CurrentLevel.OnTimeChanged -= Switch_TimeChanged;
	    }
	    
	    
		private static void CustomLoadStaticContent(string contentManagerName)
		{

		}

        public Switch(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		
		public Switch(string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
		    // Assigned after the base constructor has run, as C# runs the base constructor first.
		    ContentManagerName = contentManagerName;
		}
		protected override void InitializeEntity(bool addToManagers)
		{
			// Loads textures and sound before base initialization, so the statics are set by the
			// time PostInitialize and CustomInitialize use them.
			Switch.LoadStaticContent(ContentManagerName);
			
            base.InitializeEntity(addToManagers);
            
		}

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // Base registration happens first; CustomInitialize then subscribes the events and
            // creates the sound instance.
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
			
		    CustomDestroy();
		}

        public override void PostInitialize()
        {
            // Saved and suppressed so that making the sprite visible below does not add shapes to
            // the ShapeManager; the saved value is restored at the end.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            base.PostInitialize();
            // Converts the sprite's absolute position to a relative one before attaching, so its
            // world placement is kept when it is parented to the entity.
            if (this.Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            Sprite.Texture = schalter_present;
            Sprite.PixelSize = 0.0033F;
            Sprite.Visible = true;
            if (this.Sprite.Parent == null)
            {
                Sprite.X = 0F;
            }
            else
            {
                Sprite.RelativeX = 0F;
            }
            if (this.Sprite.Parent == null)
            {
                Sprite.Y = 0F;
            }
            else
            {
                Sprite.RelativeY = 0F;
            }
            this.X = 0F;
            this.Y = 0F;
            DestroyedTime = -1;
            // Default size: 0.6 by 0.1 units.
            this.Width = 0.6F;
            this.Height = 0.1F;
            Activated = false;
            ActivateByHero = true;
            SpriteY = 0F;
            SpriteTexture = schalter_present;
            FlipHorizontal = false;
            Invisible = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {

            base.AddToManagersBottomUp(layerToAddTo);
            // Position and rotation are saved so the defaults below are applied at the origin, and
            // the placement is put back at the end.
            float oldRotationX = RotationX;
            float oldRotationY = RotationY;
            float oldRotationZ = RotationZ;
            float oldX = this.X;
            float oldY = this.Y;
            float oldZ = this.Z;
            // We do this so that we can create the entity at the origin facing the default direction, then we rotate the 
            // absolute values to match the wanted position and rotation.  This allows us to work in 2D in the Entity then 
            // transform to 3D space.
            this.X = 0f;
            this.Y = 0f;
            this.Z = 0f;
            RotationX = 0f;
            RotationY = 0f;
            RotationZ = 0f;
            Sprite.Texture = schalter_present;
            Sprite.PixelSize = 0.0033F;
            Sprite.Visible = true;
            if (this.Sprite.Parent == null)
            {
                Sprite.X = 0F;
            }
            else
            {
                Sprite.RelativeX = 0F;
            }
            if (this.Sprite.Parent == null)
            {
                Sprite.Y = 0F;
            }
            else
            {
                Sprite.RelativeY = 0F;
            }
            this.X = 0F;
            this.Y = 0F;
            DestroyedTime = -1;
            this.Width = 0.6F;
            this.Height = 0.1F;
            Activated = false;
            ActivateByHero = true;
            SpriteY = 0F;
            SpriteTexture = schalter_present;
            FlipHorizontal = false;
            Invisible = false;
            this.X = oldX;
            this.Y = oldY;
            this.Z = oldZ;
            RotationX = oldRotationX;
            RotationY = oldRotationY;
            RotationZ = oldRotationZ;

        }
        

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            // Dependencies are brought up to date first, so the manual-update conversion works
            // from current positions.
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        }
		public static new void LoadStaticContent (string contentManagerName)
		{
			// Throws before touching the shared name, so a null or empty name never reaches the
			// content manager lookups.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			
			bool registerUnload = false;
			Activator.LoadStaticContent(contentManagerName);
            // Loading runs only the first time a manager name is seen; later calls go straight to
            // the unload check with registerUnload still false.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
            
			
				lock (mLockObject)
				{
					// The global content manager never gets an unload method, so content loaded
					// there stays.
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SwitchStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			// IsLoaded is checked before Load, so registerUnload records whether this call puts
			// new content into the manager.
			if (!FlatRedBall.FlatRedBallServices.IsLoaded<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/activators/switch/schalter_past.png", ContentManagerName))
			{
				registerUnload = true;
			}
			Switch.schalter_past = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/activators/switch/schalter_past.png", ContentManagerName);
			if (!FlatRedBall.FlatRedBallServices.IsLoaded<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/activators/switch/schalter_present.png", ContentManagerName))
			{
				registerUnload = true;
			}
			Switch.schalter_present = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/entities/activators/switch/schalter_present.png", ContentManagerName);
			Switch.switcherSound = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/activators/puzzle/switch/switchersound", ContentManagerName);
            }
			// Second registration path with the same guard, so the unload method still appears at
			// most once per manager.
			if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SwitchStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			

			CustomLoadStaticContent(contentManagerName);
		}

        public static new void UnloadStaticContent()
        {
            // Each unload callback removes one entry from both lists, and the statics are nulled
            // only when the last entry is gone. Example: loaded into two managers, the first
            // unload keeps the textures and the second clears them.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
			if (Switch.schalter_past != null)
			{
				Switch.schalter_past = null;
			}
			if (Switch.schalter_present != null)
			{
				Switch.schalter_present = null;
			}
			if (Switch.switcherSound != null)
			{
				Switch.switcherSound = null;
			}
            }
		}
		public static VariableState LoadingState
		{
			get
			{
				return mLoadingState;
			}
			set
			{
				mLoadingState = value;
			}
		}
		


		/// <summary>
		/// Queues an instruction that calls StopStateInterpolation with the target state after
		/// secondsToTake, so the state and texture switch at that moment rather than blending.
		/// Example: at time 10.0 with 2 seconds it runs at 12.0.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			FlatRedBall.Instructions.DelegateInstruction<VariableState> instruction;
			switch(stateToInterpolateTo)
			{
				case  VariableState.Past:
					break;
				case  VariableState.Present:
					break;
			}
			

			if (true)
			{
				instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(            StopStateInterpolation, stateToInterpolateTo);
				instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
				this.Instructions.Add(instruction);
				return instruction;

			}
		}
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState.Past:
					break;
				case  VariableState.Present:
					break;
			}
			

			// Goes through the CurrentState setter, so the texture for the new state is applied.
			this.CurrentState = stateToStop;

		}
		/// <summary>
		/// Textures cannot blend, so one state is chosen: below 1 the first applies, at 1 or above
		/// the second. Example: 0.99 picks firstState and 1.0 picks secondState. mCurrentState is
		/// written directly, bypassing the CurrentState setter.
		/// </summary>
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			switch(firstState)
			{
				case  VariableState.Past:
					if (interpolationValue < 1)
					{
						this.SpriteTexture = schalter_past;
					}
					break;
				case  VariableState.Present:
					if (interpolationValue < 1)
					{
						this.SpriteTexture = schalter_present;
					}
					break;
			}
			

			switch(secondState)
			{
				case  VariableState.Past:
					if (interpolationValue >= 1)
					{
						this.SpriteTexture = schalter_past;
					}
					break;
				case  VariableState.Present:
					if (interpolationValue >= 1)
					{
						this.SpriteTexture = schalter_present;
					}
					break;
			}
			
			if (interpolationValue < 1)
			{
				this.mCurrentState = (int)firstState;
			}
			else
			{
				this.mCurrentState = (int)secondState;
			}
		}
		
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			// Sets the shared content manager name, then reads the static texture field for the
			// given state.
			ContentManagerName = contentManagerName;
			switch (state)
			{
				case  VariableState.Past:
					{
					object throwaway = schalter_past;
					}
					break;
				case  VariableState.Present:
					{
					object throwaway = schalter_present;
					}
					break;
			}
			
		}

        [System.Obsolete("Use GetFile instead")]
		public static new object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "schalter_past":
					return schalter_past;
				case  "schalter_present":
					return schalter_present;
				case  "switcherSound":
					return switcherSound;
			}
			return null;
		}
		/// <summary>
		/// Maps a member name to its static texture or sound; any other name returns null.
		/// </summary>
		public static new object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "schalter_past":
					return schalter_past;
				case  "schalter_present":
					return schalter_present;
				case  "switcherSound":
					return switcherSound;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "schalter_past":
					return schalter_past;
				case  "schalter_present":
					return schalter_present;
				case  "switcherSound":
					return switcherSound;
			}
			return null;
		}
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing();
			// The sprite is also exempted from pausing, not only the entity itself.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
		}
		public void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			// Removes the sprite only from a layer that was recorded; the new layer is then
			// recorded so a later move removes it from there.
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(Sprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		#endregion
	}
}
