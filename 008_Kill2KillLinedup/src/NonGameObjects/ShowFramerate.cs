/*
 * Shows the update and draw framerates as two small texts pinned to the camera. The constructor
 * places them, Update rewrites both strings from the shared framerate object, and Destroy removes
 * them from the text manager.
 */
namespace Kill2Kill_Linedup.NonGameObjects
{
	using System.Linq;

	using FlatRedBall;
	using FlatRedBall.Graphics;

	/// <summary>
	/// Class handling the Framcounter image and values
	/// </summary>
	public class ShowFramerate
	{
		/// <summary>
		/// Initializes a new framecounter
		/// </summary>
		public ShowFramerate()
		{
			objTextUpdate = new Text();
			objTextUpdate.Scale = 0.414f;
			objTextUpdate.Spacing = 0.6f;
			TextManager.AddText(objTextUpdate, SpriteManager.Camera);
			objTextDraw = new Text();
			objTextDraw.Scale = 0.414f;
			objTextDraw.Spacing = 0.6f;
			TextManager.AddText(objTextDraw, SpriteManager.Camera);

			objTextUpdate.X = SpriteManager.Camera.X;
			objTextUpdate.Y = SpriteManager.Camera.Y;
			objTextUpdate.AttachTo(SpriteManager.Camera, true);
			// Once attached, the relative offsets keep the text at a fixed spot in the camera view
			// as the camera moves.
			objTextUpdate.RelativeX = SpriteManager.Camera.DestinationRectangle.Width * Info.fGENERALSCALING - 5;
			objTextUpdate.RelativeY = SpriteManager.Camera.DestinationRectangle.Height * 0.5f * Info.fGENERALSCALING - 1;

			objTextDraw.X = SpriteManager.Camera.X;
			objTextDraw.Y = SpriteManager.Camera.Y;
			objTextDraw.AttachTo(SpriteManager.Camera, true);
			objTextDraw.RelativeX = SpriteManager.Camera.DestinationRectangle.Width * Info.fGENERALSCALING - 5;
			// Only the Y offset differs from the update text, so the draw figure sits one unit
			// below it.
			objTextDraw.RelativeY = SpriteManager.Camera.DestinationRectangle.Height * 0.5f * Info.fGENERALSCALING - 2;
		}

		/// <summary>
		/// Removes the framecounter from the screen
		/// </summary>
		public void Destroy()
		{
			TextManager.RemoveText(objTextDraw);
			TextManager.RemoveText(objTextUpdate);
		}

		/// <summary>
		/// Updates every framerate value
		/// </summary>
		public void Update()
		{
			// The "U" and "D" suffixes tell the two lines apart.
			objTextUpdate.DisplayText = Info.objFramerate.FramerateUpdate + " FPS / U";
			objTextDraw.DisplayText = Info.objFramerate.FramerateDraw + " FPS / D";
		}

		private Text objTextUpdate;
		private Text objTextDraw;
	}
}
