using FlatRedBall;
using FRBCytelor.DataTypes;
using FRBCytelor.Screens.Menu;
using FRBCytelor.Sprites;

namespace FRBCytelor.Screens.Splash
{
    /// <summary>
    /// The developer's splash, the first screen after loading. It stays GameConstant.SplashTime
    /// frames, then moves to the main menu through the loading screen.
    /// </summary>
    public class DeveloperScreen : Screen
    {
        private int frames;

        public DeveloperScreen() : base("DeveloperScreen") { }

        public override void Initialize()
        {
            mSprites.Add(SpriteHelper.SpriteFactory(@"Content/Image/Splash/developer", false));
            base.Initialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
            frames++;
            if (frames >= GameConstant.SplashTime)
            {
                MoveToScreenWithLoading(typeof(MainMenuScreen).FullName);
            }
            base.Activity(firstTimeCalled);
        }
    }
}
