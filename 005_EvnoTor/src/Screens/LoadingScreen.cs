using EvnoTor.Mechanics;
using FlatRedBall;

namespace EvnoTor.Screens
{
    /// <summary>Goes on to the screen named by NextScreenToLoad (a full type name); with
    /// resetPhysics it first makes the physics world anew.</summary>
    public class LoadingScreen : FlatRedBall.Screens.Screen
    {
        public static string NextScreenToLoad;
        public static bool resetPhysics;

        public LoadingScreen() : base(FlatRedBallServices.GlobalContentManager)
        {
        }

        public override void Initialize(bool addToManagers)
        {
            if (resetPhysics)
                Physics.Reset();
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
                MoveToScreen(NextScreenToLoad);
        }
    }
}
