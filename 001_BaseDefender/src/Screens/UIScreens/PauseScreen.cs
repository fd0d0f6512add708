/*
 * A screen with no behaviour of its own. Its constructor passes "PauseScreen" to the Screen base
 * class, and Initialize, Activity and Destroy only forward to the base implementations.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.AI.Pathfinding;

namespace Base_Defender.Screens.UIScreens
{
    public class PauseScreen : Screen
    {
        public PauseScreen() : base ("PauseScreen")
        {

        }

        public override void Initialize()
        {

            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
