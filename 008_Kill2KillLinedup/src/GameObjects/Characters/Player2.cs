/*
 * Second player: builds its own camera for the lower half of the window, registers it with
 * SpriteManager, and sets itself up as player 2 with a green tint. Destroy removes that camera
 * before the base cleanup.
 */
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.GameObjects.Characters.Weaponry;
using Kill2Kill_Linedup.GameObjects.Projectiles;
using Kill2Kill_Linedup.GameObjects.World;
using Kill2Kill_Linedup.NonGameObjects;

namespace Kill2Kill_Linedup.GameObjects.Characters
{
	class Player2 : Player
	{
		private Camera objSelfMadeCam;

		public Player2(scrGame AObjScrGame)
			: base(AObjScrGame)
		{
			// InitializePlayer later sets Z again, to 0.0007.
			this.Z = 0.002f;
			objSelfMadeCam = new Camera("GameContentManager");
			Info.objGame1.OriginalCamSave.SetCamera(this.objSelfMadeCam);
			SpriteManager.Cameras.Add(objSelfMadeCam);
			objSelfMadeCam.DestinationRectangle = new Rectangle(0, FlatRedBallServices.ClientHeight / 2, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight / 2);
			// Field of view is worked out for the half-height viewport.
			objSelfMadeCam.FieldOfView = Info.CalculateFieldOfView(objSelfMadeCam.DestinationRectangle.Height);	//in radian
			objSelfMadeCam.BackgroundColor = FlatRedBallServices.GraphicsOptions.BackgroundColor;
			this.InitializePlayer(2, objSelfMadeCam, 0.0f, 1.0f, 0.0f);
		}

		public override void Destroy()
		{
			SpriteManager.Cameras.Remove(this.objSelfMadeCam);
			base.Destroy();
		}

	}
}
