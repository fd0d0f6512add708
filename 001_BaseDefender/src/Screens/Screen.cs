using FlatRedBall;
using FlatRedBall.Math;

namespace Base_Defender.Screens
{
    /// <summary>
    /// The screen base of the game's project template, kept thin over the engine's screen: the
    /// screens override Initialize() with no argument, and the sprites added to mSprites are
    /// removed when the screen is destroyed.
    /// </summary>
    public class Screen : FlatRedBall.Screens.Screen
    {
        protected PositionedObjectList<Sprite> mSprites = new PositionedObjectList<Sprite>();

        public Screen(string contentManagerName)
            : base(contentManagerName)
        {
        }

        public override void Initialize(bool addToManagers)
        {
            Initialize();
        }

        public virtual void Initialize()
        {
        }

        public override void Destroy()
        {
            SpriteManager.RemoveSpriteList(mSprites);
            base.Destroy();
        }
    }

    /// <summary>
    /// The template's screen manager: starts a screen by its full type name and runs the current
    /// screen each frame through the engine's screen manager.
    /// </summary>
    public static class ScreenManager
    {
        public static void Start(string screenType)
        {
            FlatRedBall.Screens.ScreenManager.Start(screenType);
        }

        /// <summary>
        /// A screen that finished while it was initialized moves on before its first activity.
        /// </summary>
        public static void Activity()
        {
            FlatRedBall.Screens.Screen screen = FlatRedBall.Screens.ScreenManager.CurrentScreen;

            if (screen != null && screen.IsActivityFinished && screen.ActivityCallCount == 0)
            {
                screen.Destroy();
                Start(screen.NextScreen);
                return;
            }

            FlatRedBall.Screens.ScreenManager.Activity();
        }
    }
}
