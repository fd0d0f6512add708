using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FRBCytelor.Screens.Loading;

namespace FRBCytelor.Screens
{
    /// <summary>
    /// The game's screen base, kept in its own namespace as the old project template did: a thin
    /// layer over the engine's screen. The sprites and texts a screen puts in mSprites and mTexts
    /// are removed when it is destroyed; a popup runs inside its parent's Activity.
    /// </summary>
    public class Screen : FlatRedBall.Screens.Screen
    {
        protected SpriteList mSprites = new SpriteList();
        protected PositionedObjectList<Text> mTexts = new PositionedObjectList<Text>();
        protected bool mTurnOffFixedFrameRateDuringLoading;

        /// <summary>The dialog pages a dialog popup shows; the level fills them before loading it.</summary>
        public List<string> Dialogs { get; set; }

        public Screen(string contentManagerName) : base(contentManagerName) { }

        public override void Initialize(bool addToManagers)
        {
            Initialize();
        }

        public virtual void Initialize() { }

        public override void Destroy()
        {
            SpriteManager.RemoveSpriteList(mSprites);
            foreach (Text text in mTexts.ToArray()) TextManager.RemoveText(text);
            base.Destroy();
        }

        /// <summary>Moves to the named screen through the loading screen, as Game1 starts.</summary>
        public void MoveToScreenWithLoading(string screenName)
        {
            LoadingScreen.ScreenToLoad = screenName;
            MoveToScreen(typeof(LoadingScreen).FullName);
        }
    }

    /// <summary>
    /// Starts and runs the game's screens through the engine's screen manager.
    /// </summary>
    public static class ScreenManager
    {
        public static Screen CurrentScreen
        {
            get { return (Screen)FlatRedBall.Screens.ScreenManager.CurrentScreen; }
        }

        public static void Start(string screenTypeFullName)
        {
            FlatRedBall.Screens.ScreenManager.Start(screenTypeFullName);
        }

        public static void Activity()
        {
            FlatRedBall.Screens.ScreenManager.Activity();
        }
    }
}
