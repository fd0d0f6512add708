/*
 * Wraps the player and cameras around a world that spans -rectangle.ScaleX to +rectangle.ScaleX.
 * When the main camera nears either end, the second camera is placed one full world width (2 *
 * ScaleX) away so it shows the far side. When the ship then overlaps the boundary, the player's
 * edge copy is placed at the same offset and switched on.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

namespace Base_Defender.Screens
{
    public partial class GameScreen : Screen
    {
        private void KeepCameraOnView()
        {
            // The edge copy is switched off on every call, so it stays visible only on frames
            // where an overlap below switches it back on.
            Player.TurnOffEdge();

            if (Data.GlobalData.PlayerX > rectangle.ScaleX)
            {
                Player.X = -rectangle.ScaleX;
            }
            else if (Data.GlobalData.PlayerX < -rectangle.ScaleX)
            {
                Player.X = rectangle.ScaleX;
            }

            // With ScaleX = 400 the threshold is about 300.75, so once CameraX passes that the
            // second camera moves to CameraX - 800, the matching spot on the far side.
            if (Data.GlobalData.CameraX > rectangle.ScaleX / 1.33f)
            {
                SpriteManager.Cameras[1].X = Data.GlobalData.CameraX - rectangle.ScaleX * 2;

                if (Player.X + Player.Collision.ScaleX > rectangle.ScaleX)
                {
                    Player.EdgeX = Player.X - rectangle.ScaleX * 2;
                    Player.TurnOnEdge();
                }
            }
            else if (Data.GlobalData.CameraX < -rectangle.ScaleX / 1.33f)
            {
                SpriteManager.Cameras[1].X = SpriteManager.Camera.X + rectangle.ScaleX * 2;

                if (Player.X - Player.Collision.ScaleX < -rectangle.ScaleX)
                {
                    Player.EdgeX = Player.X + rectangle.ScaleX * 2;
                    Player.TurnOnEdge();
                }
            }
        }
    }
}
