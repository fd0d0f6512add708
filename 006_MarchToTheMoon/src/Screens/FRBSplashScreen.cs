/*
 * Shows a logo sprite on the screen's layer, then leaves for the loading screen after two seconds
 * or an accept press. Initialize adds the sprite through AddToManagers, Activity checks the exit
 * each frame, and Destroy removes the sprite.
 */
using FlatRedBall;

namespace MarchToTheMoon.Screens
{
    /// <summary>The engine's logo after the publisher's: it shows for two seconds (accept skips it), then the loading screen follows.</summary>
    public class FRBSplashScreen : Screen
    {
        const double ShowSeconds = 2;
        Sprite Logo;

        public FRBSplashScreen()
            : base("FRBSplashScreen")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        public override void AddToManagers()
        {
            base.AddToManagers();
            Logo = SpriteManager.AddSprite(new Sprite());
            SpriteManager.AddToLayer(Logo, mLayer);
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            // The IsActivityFinished check keeps MoveToScreen from being asked for a second time
            // in the frames after the switch was requested.
            if (!IsActivityFinished && (PauseAdjustedCurrentTime >= ShowSeconds || Controls.Input_Accept(Controls.ButtonMethod.Pushed)))
            {
                MoveToScreen(typeof(LoadingScreen).FullName);
            }
        }

        public override void Destroy()
        {
            // Removing the sprite here undoes the AddSprite done in AddToManagers.
            SpriteManager.RemoveSprite(Logo);
            base.Destroy();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }
    }
}
