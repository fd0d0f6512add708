#region using

using System.Linq;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;
using Base_Defender.Data;

#endregion

namespace Base_Defender.Screens
{
	/// <summary>
	/// Screen which contains commands for saving and loading GameData.
	/// </summary>
	public class SaveLoadScreen : Screen
	{
		private GameData mSaveData = new GameData( );

		#region General Methods

		/// <summary>
		/// Constructor. Initializes the base Screen.
		/// </summary>
		public SaveLoadScreen() : base("SaveLoadScreen") { }

		/// <summary>
		/// Initializes the Screen.
		/// </summary>
		public override void Initialize()
		{
			FlatRedBallServices.Game.IsMouseVisible = true;

			GuiManager.IsUIEnabled = true;

			GuiManager.ObjectDisplayManager.GetObjectDisplayerForObject( mSaveData );

			base.Initialize();
		}

        public override void Activity(bool firstTimeCalled)
        {
			base.Activity( firstTimeCalled );

			//Grabs key input.
			this.GetInput( );
        }

		/// <summary>
		/// Polls for input from Keys 'S' for Save and 'L' for Load. Also handles the checks 
		/// for a save file. IF found, GameData is replaced. ELSE a message pops up saying 
		/// that theres no file to read from.
		/// </summary>
		private void GetInput()
		{
			// Save and load share this name, so L reads what S wrote.
			string name = "save.xml";

			// Keys are only handled when no UI element is receiving input, so typing S or L into a
			// field never saves or loads.
			if( InputManager.ReceivingInput == null )
			{
				if( InputManager.Keyboard.KeyPushed( Keys.S ) ) //Save Command.
				{
					FileManager.XmlSerialize<GameData>( mSaveData, name );

					GuiManager.ShowMessageBox( "Data Saved", "" );
				}

				// Save runs first, so pushing S and L in one frame saves, then reloads what was
				// just written.
				if( InputManager.Keyboard.KeyPushed( Keys.L ) ) //Load Command.
				{
					if( FileManager.FileExists( name ) )
					{
						// Deserializing yields a new instance, so a displayer is requested for it
						// next.
						mSaveData = FileManager.XmlDeserialize<GameData>( name );

						GuiManager.ObjectDisplayManager.GetObjectDisplayerForObject( mSaveData );

						GuiManager.ShowMessageBox( "Data Loaded", "" );
					}
					else
					{
						GuiManager.ShowMessageBox( "There is no file to load.", "Load Failed" );
					}
				}
			}
		}

		/// <summary>
		/// Destroys the Screen.
		/// </summary>
		public override void Destroy()
		{
			base.Destroy();
		}

		#endregion
	}
}
