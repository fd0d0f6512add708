/*
 * Builds the level-select screen's objects, lays them out, updates them each frame and tears them
 * down. Initialize loads the shared static content first, constructs every sprite and entity
 * without registering it, and lets PostInitialize set their layout before the base screen
 * initializes. AddToManagers then registers each object with the sprite manager or the screen
 * layer, reapplies the same layout and finally runs CustomInitialize. Activity updates the
 * entities only while unpaused, then hands control to CustomActivity. Destroy drops the static
 * song and animation references, so LoadStaticContent has to run again, and Initialize calls it
 * every time.
 */
using SuperGrumpOff.Entities;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SuperGrumpOff.Screens
{
	public partial class LevelSelectScreen : FlatRedBall.Screens.Screen
	{
		public event System.EventHandler InitializeEvent;
		/// <summary>
		/// Passes "Global" to the base Screen as its content manager name, so that is the
		/// ContentManagerName used for every load and construction below.
		/// </summary>
		public LevelSelectScreen () 
			: base ("Global")
		{
		}
		public override void Initialize (bool addToManagers)
		{
			// Must come first, because PostInitialize assigns MainScreen to the sprites'
			// AnimationChains. That static stays null until this call and is cleared again by
			// Destroy.
			LoadStaticContent (ContentManagerName);
			GameLogo = new FlatRedBall.Sprite();
			// Entities are constructed with false so they are not added to managers yet;
			// AddToManagersBottomUp adds them to mLayer later.
			LevelSelectionEntityInstance = new SuperGrumpOff.Entities.LevelSelectionEntity(ContentManagerName, false);
			LevelSelectionEntityInstance.Name = "LevelSelectionEntityInstance";
			// Uses the shared SpriteManager camera rather than a new one, which is why Destroy
			// only detaches it.
			CameraInstance = FlatRedBall.SpriteManager.Camera;
			this.JoinGameUiList = new FlatRedBall.Math.PositionedObjectList<SuperGrumpOff.Entities.JoinGameUi>();
			Player1 = new SuperGrumpOff.Entities.JoinGameUi(ContentManagerName, false);
			Player1.Name = "Player1";
			Player2 = new SuperGrumpOff.Entities.JoinGameUi(ContentManagerName, false);
			Player2.Name = "Player2";
			Player3 = new SuperGrumpOff.Entities.JoinGameUi(ContentManagerName, false);
			Player3.Name = "Player3";
			Player4 = new SuperGrumpOff.Entities.JoinGameUi(ContentManagerName, false);
			Player4.Name = "Player4";
			Sky = new FlatRedBall.Sprite();
			Sun = new FlatRedBall.Sprite();
			Cloud = new FlatRedBall.Sprite();
			Cloud2 = new FlatRedBall.Sprite();
			GameVersionText = new SuperGrumpOff.Entities.TextObject(ContentManagerName, false);
			GameVersionText.Name = "GameVersionText";
			AButtonDescrip = new SuperGrumpOff.Entities.ButtonLegend(ContentManagerName, false);
			AButtonDescrip.Name = "AButtonDescrip";
			BButtonDescrip = new SuperGrumpOff.Entities.ButtonLegend(ContentManagerName, false);
			BButtonDescrip.Name = "BButtonDescrip";
			StartButtonDescrip = new SuperGrumpOff.Entities.ButtonLegend(ContentManagerName, false);
			StartButtonDescrip.Name = "StartButtonDescrip";
			ExitButtonDescrip = new SuperGrumpOff.Entities.ButtonLegend(ContentManagerName, false);
			ExitButtonDescrip.Name = "ExitButtonDescrip";
			ToastMessageInstance = new SuperGrumpOff.Entities.ToastMessage(ContentManagerName, false);
			ToastMessageInstance.Name = "ToastMessageInstance";
			
			// Layout is applied before base.Initialize and before anything is registered, so each
			// object already has its position and animation chain when it first enters the
			// managers.
			PostInitialize ();
			base.Initialize (addToManagers);
			// When false, the caller must call AddToManagers later, and CustomInitialize does not
			// run until then.
			if (addToManagers)
			{
				AddToManagers ();
			}
		}
		/// <summary>
		/// The order matters: base registration comes first, then every object is added and laid
		/// out, and only then does CustomInitialize run, so the custom code sees every object
		/// registered and positioned.
		/// </summary>
		public override void AddToManagers ()
		{
			base.AddToManagers();
			AddToManagersBottomUp ();
			CustomInitialize();
		}
		public override void Activity (bool firstTimeCalled)
		{
			// While paused, no entity Activity runs, but base.Activity and CustomActivity below
			// still run, so gamepad Start and Back keep working.
			if (!IsPaused)
			{
				LevelSelectionEntityInstance.Activity();
				// With 4 members, if member 3 removes itself and member 2 during its Activity, the
				// count drops to 2 and the bound check skips i = 2 instead of indexing past the
				// end.
				for (int i = this.JoinGameUiList.Count - 1; i > -1; i--)
				{
					if (i < JoinGameUiList.Count)
					{
						// This is necessary because the Activity may remove this item
						// from the list.
						this.JoinGameUiList[i].Activity();
					}
				}
				
				GameVersionText.Activity();
				AButtonDescrip.Activity();
				BButtonDescrip.Activity();
				StartButtonDescrip.Activity();
				ExitButtonDescrip.Activity();
				ToastMessageInstance.Activity();
			}
			else
			{
			}
			
			base.Activity(firstTimeCalled);
			// CustomActivity runs only while the screen has not finished its activity, so its
			// input checks stop once that flag is set.
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
			
			
		}
		public override void Destroy ()
		{
			// Stops the music started by InitializeAudio before the song reference is dropped.
			FlatRedBall.Audio.AudioManager.StopSong();
			steamrolled = null;
			MainScreen = null;
			// One-way membership means the members hold no back-reference to this list, so their
			// Destroy calls leave it intact while the backward loop below runs. Two-way is
			// restored before base.Destroy.
			this.JoinGameUiList.MakeOneWay();
			if (GameLogo != null)
			{
				// Each sprite is detached from any parent and then removed from the SpriteManager
				// it joined in AddToManagersBottomUp.
				GameLogo.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(GameLogo);
			}
			if (LevelSelectionEntityInstance != null)
			{
				// Each entity cleans up its own contents through Destroy and is then detached from
				// any parent.
				LevelSelectionEntityInstance.Destroy();
				LevelSelectionEntityInstance.Detach();
			}
			if (CameraInstance != null)
			{
				// The camera is shared, so it is only detached and never removed.
				CameraInstance.Detach();
			}
			// The player slots are destroyed through the list, not through the Player1 to Player4
			// fields.
			for (int i = this.JoinGameUiList.Count - 1; i > -1; i--)
			{
				this.JoinGameUiList[i].Destroy();
			}
			if (Sky != null)
			{
				Sky.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(Sky);
			}
			if (Sun != null)
			{
				Sun.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(Sun);
			}
			if (Cloud != null)
			{
				Cloud.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(Cloud);
			}
			if (Cloud2 != null)
			{
				Cloud2.Detach();
				FlatRedBall.SpriteManager.RemoveSprite(Cloud2);
			}
			if (GameVersionText != null)
			{
				GameVersionText.Destroy();
				GameVersionText.Detach();
			}
			if (AButtonDescrip != null)
			{
				AButtonDescrip.Destroy();
				AButtonDescrip.Detach();
			}
			if (BButtonDescrip != null)
			{
				BButtonDescrip.Destroy();
				BButtonDescrip.Detach();
			}
			if (StartButtonDescrip != null)
			{
				StartButtonDescrip.Destroy();
				StartButtonDescrip.Detach();
			}
			if (ExitButtonDescrip != null)
			{
				ExitButtonDescrip.Destroy();
				ExitButtonDescrip.Detach();
			}
			if (ToastMessageInstance != null)
			{
				ToastMessageInstance.Destroy();
				ToastMessageInstance.Detach();
			}
			this.JoinGameUiList.MakeTwoWay();
			base.Destroy();
			
			// Custom teardown runs only after the base screen has finished its own destruction.
			CustomDestroy();
		}
		/// <summary>
		/// Sets the starting properties of every object. AddToManagersBottomUp repeats the same
		/// values, so a change here must be mirrored there or it will be overwritten.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			// Set while properties are assigned so that making a shape visible does not add it to
			// the ShapeManager early; the saved value is restored at the end of this method.
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			this.InitializeEvent += OnInitializeEvent;
			// Raised synchronously with null arguments, so every handler, including
			// OnInitializeEvent subscribed just above, runs before any layout is set.
			InitializeEvent(this, null);
			GameLogo.AnimationChains = MainScreen;
			GameLogo.TextureScale = 1f;
			// Every position here uses the absolute X, Y or Z when the object has no parent and
			// the Relative value otherwise, so the same number becomes an offset from the parent
			// once attached.
			if (GameLogo.Parent == null)
			{
				GameLogo.Y = 80f;
			}
			else
			{
				GameLogo.RelativeY = 80f;
			}
			GameLogo.CurrentChainName = "Logo";
			if (LevelSelectionEntityInstance.Parent == null)
			{
				LevelSelectionEntityInstance.Y = 13f;
			}
			else
			{
				LevelSelectionEntityInstance.RelativeY = 13f;
			}
			// The handlers for the selector's up and down events are subscribed only here, not in
			// AddToManagersBottomUp.
			LevelSelectionEntityInstance.UpPushed += OnLevelSelectionEntityInstanceUpPushed;
			LevelSelectionEntityInstance.DownPushed += OnLevelSelectionEntityInstanceDownPushed;
			// List order fixes each slot's index. OnStartPushed pairs JoinGameUiList[i] with
			// gamepad i, so Player1 through Player4 must be added in this order, with PlayerIndex
			// 0 to 3.
			JoinGameUiList.Add(Player1);
			if (Player1.Parent == null)
			{
				// The four slots sit at X -184, -60, 60 and 184 on Y -40, symmetric about X 0.
				Player1.X = -184f;
			}
			else
			{
				Player1.RelativeX = -184f;
			}
			if (Player1.Parent == null)
			{
				Player1.Y = -40f;
			}
			else
			{
				Player1.RelativeY = -40f;
			}
			// The starting states differ per slot: Player1 and Player2 are Joined, Player3 is
			// ControllerConnected and Player4 is ControllerDisconnected.
			Player1.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Joined;
			Player1.PlayerIndex = 0;
			JoinGameUiList.Add(Player2);
			if (Player2.Parent == null)
			{
				Player2.X = -60f;
			}
			else
			{
				Player2.RelativeX = -60f;
			}
			if (Player2.Parent == null)
			{
				Player2.Y = -40f;
			}
			else
			{
				Player2.RelativeY = -40f;
			}
			Player2.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Joined;
			Player2.PlayerIndex = 1;
			JoinGameUiList.Add(Player3);
			if (Player3.Parent == null)
			{
				Player3.X = 60f;
			}
			else
			{
				Player3.RelativeX = 60f;
			}
			if (Player3.Parent == null)
			{
				Player3.Y = -40f;
			}
			else
			{
				Player3.RelativeY = -40f;
			}
			Player3.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerConnected;
			Player3.PlayerIndex = 2;
			JoinGameUiList.Add(Player4);
			if (Player4.Parent == null)
			{
				Player4.X = 184f;
			}
			else
			{
				Player4.RelativeX = 184f;
			}
			if (Player4.Parent == null)
			{
				Player4.Y = -40f;
			}
			else
			{
				Player4.RelativeY = -40f;
			}
			Player4.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerDisconnected;
			Player4.PlayerIndex = 3;
			Sky.AnimationChains = MainScreen;
			Sky.Height = 1000f;
			// TextureScale 0 keeps the explicit 1000 by 1000 size instead of sizing the sprite
			// from its texture. The nonzero scales on the other sprites size them from their
			// textures.
			Sky.TextureScale = 0f;
			Sky.Width = 1000f;
			if (Sky.Parent == null)
			{
				// Sky at Z -1 and the clouds at -0.5 sit at separate depths from the other
				// objects, which keep their default Z.
				Sky.Z = -1f;
			}
			else
			{
				Sky.RelativeZ = -1f;
			}
			Sky.CurrentChainName = "Sky";
			Sun.AnimationChains = MainScreen;
			Sun.TextureScale = 2f;
			if (Sun.Parent == null)
			{
				Sun.X = -200f;
			}
			else
			{
				Sun.RelativeX = -200f;
			}
			if (Sun.Parent == null)
			{
				Sun.Y = 150f;
			}
			else
			{
				Sun.RelativeY = 150f;
			}
			Sun.CurrentChainName = "Sun";
			Cloud.AnimationChains = MainScreen;
			Cloud.TextureScale = 2f;
			if (Cloud.Parent == null)
			{
				Cloud.X = 150f;
			}
			else
			{
				Cloud.RelativeX = 150f;
			}
			if (Cloud.Parent == null)
			{
				Cloud.Y = 25f;
			}
			else
			{
				Cloud.RelativeY = 25f;
			}
			if (Cloud.Parent == null)
			{
				Cloud.Z = -0.5f;
			}
			else
			{
				Cloud.RelativeZ = -0.5f;
			}
			Cloud.CurrentChainName = "Cloud2";
			Cloud2.AnimationChains = MainScreen;
			Cloud2.TextureScale = 2f;
			if (Cloud2.Parent == null)
			{
				Cloud2.X = 200f;
			}
			else
			{
				Cloud2.RelativeX = 200f;
			}
			if (Cloud2.Parent == null)
			{
				Cloud2.Y = 75f;
			}
			else
			{
				Cloud2.RelativeY = 75f;
			}
			if (Cloud2.Parent == null)
			{
				Cloud2.Z = -0.5f;
			}
			else
			{
				Cloud2.RelativeZ = -0.5f;
			}
			Cloud2.CurrentChainName = "Cloud1";
			if (GameVersionText.Parent == null)
			{
				GameVersionText.X = 235f;
			}
			else
			{
				GameVersionText.RelativeX = 235f;
			}
			if (GameVersionText.Parent == null)
			{
				GameVersionText.Y = -150f;
			}
			else
			{
				GameVersionText.RelativeY = -150f;
			}
			GameVersionText.Text = "vX.X.X.X";
			// Right alignment makes X 235 the right edge of the text, so a longer version string
			// extends leftward.
			GameVersionText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Right;
			// The four legends share Y -150 and sit at X -228, -150, -52 and 32, in the order
			// JOIN, LEAVE, PLAY, EXIT.
			if (AButtonDescrip.Parent == null)
			{
				AButtonDescrip.X = -228f;
			}
			else
			{
				AButtonDescrip.RelativeX = -228f;
			}
			if (AButtonDescrip.Parent == null)
			{
				AButtonDescrip.Y = -150f;
			}
			else
			{
				AButtonDescrip.RelativeY = -150f;
			}
			AButtonDescrip.ButtonSpriteCurrentChainName = "ButtonA";
			AButtonDescrip.Text = "JOIN";
			if (BButtonDescrip.Parent == null)
			{
				BButtonDescrip.X = -150f;
			}
			else
			{
				BButtonDescrip.RelativeX = -150f;
			}
			if (BButtonDescrip.Parent == null)
			{
				BButtonDescrip.Y = -150f;
			}
			else
			{
				BButtonDescrip.RelativeY = -150f;
			}
			BButtonDescrip.ButtonSpriteCurrentChainName = "ButtonB";
			BButtonDescrip.Text = "LEAVE";
			if (StartButtonDescrip.Parent == null)
			{
				StartButtonDescrip.X = -52f;
			}
			else
			{
				StartButtonDescrip.RelativeX = -52f;
			}
			if (StartButtonDescrip.Parent == null)
			{
				StartButtonDescrip.Y = -150f;
			}
			else
			{
				StartButtonDescrip.RelativeY = -150f;
			}
			StartButtonDescrip.ButtonSpriteCurrentChainName = "ButtonStart";
			StartButtonDescrip.Text = "PLAY";
			if (ExitButtonDescrip.Parent == null)
			{
				ExitButtonDescrip.X = 32f;
			}
			else
			{
				ExitButtonDescrip.RelativeX = 32f;
			}
			if (ExitButtonDescrip.Parent == null)
			{
				ExitButtonDescrip.Y = -150f;
			}
			else
			{
				ExitButtonDescrip.RelativeY = -150f;
			}
			ExitButtonDescrip.ButtonSpriteCurrentChainName = "ButtonBack";
			ExitButtonDescrip.Text = "EXIT";
			// The toast starts hidden; InitializeAudio shows it only if playing the song throws.
			ToastMessageInstance.CurrentState = SuperGrumpOff.Entities.ToastMessage.VariableState.Hidden;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		/// <summary>
		/// Registers each object and then reapplies its PostInitialize values, so any change made
		/// between Initialize and AddToManagers is overwritten. Sprites go to the SpriteManager
		/// directly, while entities go onto mLayer.
		/// </summary>
		public virtual void AddToManagersBottomUp ()
		{
			// Resets the shared camera before anything is placed.
			CameraSetup.ResetCamera(SpriteManager.Camera);
			FlatRedBall.SpriteManager.AddSprite(GameLogo);
			GameLogo.AnimationChains = MainScreen;
			GameLogo.TextureScale = 1f;
			if (GameLogo.Parent == null)
			{
				GameLogo.Y = 80f;
			}
			else
			{
				GameLogo.RelativeY = 80f;
			}
			GameLogo.CurrentChainName = "Logo";
			LevelSelectionEntityInstance.AddToManagers(mLayer);
			if (LevelSelectionEntityInstance.Parent == null)
			{
				LevelSelectionEntityInstance.Y = 13f;
			}
			else
			{
				LevelSelectionEntityInstance.RelativeY = 13f;
			}
			Player1.AddToManagers(mLayer);
			if (Player1.Parent == null)
			{
				Player1.X = -184f;
			}
			else
			{
				Player1.RelativeX = -184f;
			}
			if (Player1.Parent == null)
			{
				Player1.Y = -40f;
			}
			else
			{
				Player1.RelativeY = -40f;
			}
			Player1.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Joined;
			Player1.PlayerIndex = 0;
			Player2.AddToManagers(mLayer);
			if (Player2.Parent == null)
			{
				Player2.X = -60f;
			}
			else
			{
				Player2.RelativeX = -60f;
			}
			if (Player2.Parent == null)
			{
				Player2.Y = -40f;
			}
			else
			{
				Player2.RelativeY = -40f;
			}
			Player2.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.Joined;
			Player2.PlayerIndex = 1;
			Player3.AddToManagers(mLayer);
			if (Player3.Parent == null)
			{
				Player3.X = 60f;
			}
			else
			{
				Player3.RelativeX = 60f;
			}
			if (Player3.Parent == null)
			{
				Player3.Y = -40f;
			}
			else
			{
				Player3.RelativeY = -40f;
			}
			Player3.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerConnected;
			Player3.PlayerIndex = 2;
			Player4.AddToManagers(mLayer);
			if (Player4.Parent == null)
			{
				Player4.X = 184f;
			}
			else
			{
				Player4.RelativeX = 184f;
			}
			if (Player4.Parent == null)
			{
				Player4.Y = -40f;
			}
			else
			{
				Player4.RelativeY = -40f;
			}
			Player4.CurrentConnectedAndJoinedState = SuperGrumpOff.Entities.JoinGameUi.ConnectedAndJoined.ControllerDisconnected;
			Player4.PlayerIndex = 3;
			FlatRedBall.SpriteManager.AddSprite(Sky);
			Sky.AnimationChains = MainScreen;
			Sky.Height = 1000f;
			Sky.TextureScale = 0f;
			Sky.Width = 1000f;
			if (Sky.Parent == null)
			{
				Sky.Z = -1f;
			}
			else
			{
				Sky.RelativeZ = -1f;
			}
			Sky.CurrentChainName = "Sky";
			FlatRedBall.SpriteManager.AddSprite(Sun);
			Sun.AnimationChains = MainScreen;
			Sun.TextureScale = 2f;
			if (Sun.Parent == null)
			{
				Sun.X = -200f;
			}
			else
			{
				Sun.RelativeX = -200f;
			}
			if (Sun.Parent == null)
			{
				Sun.Y = 150f;
			}
			else
			{
				Sun.RelativeY = 150f;
			}
			Sun.CurrentChainName = "Sun";
			FlatRedBall.SpriteManager.AddSprite(Cloud);
			Cloud.AnimationChains = MainScreen;
			Cloud.TextureScale = 2f;
			if (Cloud.Parent == null)
			{
				Cloud.X = 150f;
			}
			else
			{
				Cloud.RelativeX = 150f;
			}
			if (Cloud.Parent == null)
			{
				Cloud.Y = 25f;
			}
			else
			{
				Cloud.RelativeY = 25f;
			}
			if (Cloud.Parent == null)
			{
				Cloud.Z = -0.5f;
			}
			else
			{
				Cloud.RelativeZ = -0.5f;
			}
			Cloud.CurrentChainName = "Cloud2";
			FlatRedBall.SpriteManager.AddSprite(Cloud2);
			Cloud2.AnimationChains = MainScreen;
			Cloud2.TextureScale = 2f;
			if (Cloud2.Parent == null)
			{
				Cloud2.X = 200f;
			}
			else
			{
				Cloud2.RelativeX = 200f;
			}
			if (Cloud2.Parent == null)
			{
				Cloud2.Y = 75f;
			}
			else
			{
				Cloud2.RelativeY = 75f;
			}
			if (Cloud2.Parent == null)
			{
				Cloud2.Z = -0.5f;
			}
			else
			{
				Cloud2.RelativeZ = -0.5f;
			}
			Cloud2.CurrentChainName = "Cloud1";
			GameVersionText.AddToManagers(mLayer);
			if (GameVersionText.Parent == null)
			{
				GameVersionText.X = 235f;
			}
			else
			{
				GameVersionText.RelativeX = 235f;
			}
			if (GameVersionText.Parent == null)
			{
				GameVersionText.Y = -150f;
			}
			else
			{
				GameVersionText.RelativeY = -150f;
			}
			// This text is replaced by SetVersionInfo when CustomInitialize runs right after this
			// method.
			GameVersionText.Text = "vX.X.X.X";
			GameVersionText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Right;
			AButtonDescrip.AddToManagers(mLayer);
			if (AButtonDescrip.Parent == null)
			{
				AButtonDescrip.X = -228f;
			}
			else
			{
				AButtonDescrip.RelativeX = -228f;
			}
			if (AButtonDescrip.Parent == null)
			{
				AButtonDescrip.Y = -150f;
			}
			else
			{
				AButtonDescrip.RelativeY = -150f;
			}
			AButtonDescrip.ButtonSpriteCurrentChainName = "ButtonA";
			AButtonDescrip.Text = "JOIN";
			BButtonDescrip.AddToManagers(mLayer);
			if (BButtonDescrip.Parent == null)
			{
				BButtonDescrip.X = -150f;
			}
			else
			{
				BButtonDescrip.RelativeX = -150f;
			}
			if (BButtonDescrip.Parent == null)
			{
				BButtonDescrip.Y = -150f;
			}
			else
			{
				BButtonDescrip.RelativeY = -150f;
			}
			BButtonDescrip.ButtonSpriteCurrentChainName = "ButtonB";
			BButtonDescrip.Text = "LEAVE";
			StartButtonDescrip.AddToManagers(mLayer);
			if (StartButtonDescrip.Parent == null)
			{
				StartButtonDescrip.X = -52f;
			}
			else
			{
				StartButtonDescrip.RelativeX = -52f;
			}
			if (StartButtonDescrip.Parent == null)
			{
				StartButtonDescrip.Y = -150f;
			}
			else
			{
				StartButtonDescrip.RelativeY = -150f;
			}
			StartButtonDescrip.ButtonSpriteCurrentChainName = "ButtonStart";
			StartButtonDescrip.Text = "PLAY";
			ExitButtonDescrip.AddToManagers(mLayer);
			if (ExitButtonDescrip.Parent == null)
			{
				ExitButtonDescrip.X = 32f;
			}
			else
			{
				ExitButtonDescrip.RelativeX = 32f;
			}
			if (ExitButtonDescrip.Parent == null)
			{
				ExitButtonDescrip.Y = -150f;
			}
			else
			{
				ExitButtonDescrip.RelativeY = -150f;
			}
			ExitButtonDescrip.ButtonSpriteCurrentChainName = "ButtonBack";
			ExitButtonDescrip.Text = "EXIT";
			ToastMessageInstance.AddToManagers(mLayer);
			ToastMessageInstance.CurrentState = SuperGrumpOff.Entities.ToastMessage.VariableState.Hidden;
			// Resets the flag each time the screen is registered, before CustomInitialize reads
			// it.
			ForceShowPlayersAsJoined = false;
		}
		/// <summary>
		/// Takes every object off automatic per-frame updating. Sprites go through the
		/// SpriteManager and entities through their own methods, and the player slots are reached
		/// through the list.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(GameLogo);
			LevelSelectionEntityInstance.ConvertToManuallyUpdated();
			for (int i = 0; i < JoinGameUiList.Count; i++)
			{
				JoinGameUiList[i].ConvertToManuallyUpdated();
			}
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Sky);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Sun);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Cloud);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Cloud2);
			GameVersionText.ConvertToManuallyUpdated();
			AButtonDescrip.ConvertToManuallyUpdated();
			BButtonDescrip.ConvertToManuallyUpdated();
			StartButtonDescrip.ConvertToManuallyUpdated();
			ExitButtonDescrip.ConvertToManuallyUpdated();
			ToastMessageInstance.ConvertToManuallyUpdated();
		}
		/// <summary>
		/// Loads the song and animation chains into static fields shared by every instance, then
		/// the static content of the entity types, then the custom hook, all with the same content
		/// manager.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			// A null or empty name is rejected before anything is loaded.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			// Once the type is loaded with the global content manager, any later call with another
			// name throws. For example, loading with the global name and then with "Level1" fails
			// at the second call, while repeated global loads are allowed, and non-global loads
			// made before any global load are also allowed.
			if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else  if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			// Each call replaces the static references with whatever the named content manager
			// returns for these paths.
			steamrolled = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Media.Song>(@"content/screens/levelselectscreen/steamrolled", contentManagerName);
			MainScreen = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/levelselectscreen/mainscreen.achx", contentManagerName);
			SuperGrumpOff.Entities.LevelSelectionEntity.LoadStaticContent(contentManagerName);
			SuperGrumpOff.Entities.TextObject.LoadStaticContent(contentManagerName);
			SuperGrumpOff.Entities.ButtonLegend.LoadStaticContent(contentManagerName);
			SuperGrumpOff.Entities.ToastMessage.LoadStaticContent(contentManagerName);
				
			CustomLoadStaticContent(contentManagerName);
		}
		/// <summary>
		/// Looks up static content by name. The match is exact and case-sensitive, and any other
		/// name returns null.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "steamrolled":
					return steamrolled;
				case  "MainScreen":
					return MainScreen;
			}
			return null;
		}
		/// <summary>
		/// Same lookup as GetStaticMember, returning the current static values.
		/// </summary>
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "steamrolled":
					return steamrolled;
				case  "MainScreen":
					return MainScreen;
			}
			return null;
		}
		/// <summary>
		/// Instance form of the same name lookup over the static fields.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "steamrolled":
					return steamrolled;
				case  "MainScreen":
					return MainScreen;
			}
			return null;
		}
	}
}
