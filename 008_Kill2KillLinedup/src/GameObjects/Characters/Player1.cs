/*
 * Sets up player one's view for split screen: the constructor limits the shared camera to the top
 * half of the client area and fits its field of view before passing it to the base player setup.
 * Destroy gives the camera back the full graphics resolution.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

using StateInterpolationPlugin;

using Kill2Kill_Linedup.NonGameObjects;
using Kill2Kill_Linedup.Screens;
using Kill2Kill_Linedup.NonGameObjects.Menu;

namespace Kill2Kill_Linedup.GameObjects.Characters
{
    /// <summary>
    /// Player 1 (top of split screen) - everything is setup
    /// </summary>
    class Player1 : Player
    {
        public Player1(scrGame AObjScrGame)
            : base(AObjScrGame)
        {

            // Restores the original camera state before it is changed here.
            Info.objGame1.OriginalCamSave.SetCamera(SpriteManager.Camera);

            // Setup camera for player 1
            SpriteManager.Camera.DestinationRectangle = new Rectangle(0, 0, FlatRedBallServices.ClientWidth, FlatRedBallServices.ClientHeight / 2);
            // The field of view comes from the new, halved height, so this line must follow the
            // rectangle change.
            SpriteManager.Camera.FieldOfView = Info.CalculateFieldOfView(SpriteManager.Camera.DestinationRectangle.Height);

            InitializePlayer(1, SpriteManager.Camera, 0.0f, 0.0f, 1.0f);
        }

        public override void Destroy()
        {
            // Reset the camera
            SpriteManager.Camera.DestinationRectangle = new Rectangle(0, 0, FlatRedBallServices.GraphicsOptions.ResolutionWidth, FlatRedBallServices.GraphicsOptions.ResolutionHeight);

            // The rectangle is reset before base.Destroy runs. It uses the graphics options
            // resolution, not the client size used in the constructor.
            base.Destroy();
        }

    }
}
