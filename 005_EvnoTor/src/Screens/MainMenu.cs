using EvnoTor.Entities.GUI;
using FlatRedBall;

namespace EvnoTor.Screens
{
    /// <summary>The first screen: hosts the main menu (start, options, quit).</summary>
    public class MainMenu : FlatRedBall.Screens.Screen
    {
        MainMenuGUI mMainMenuGUI;

        public MainMenu() : base(FlatRedBallServices.GlobalContentManager)
        {
        }

        public MainMenuGUI MainMenuGUI { get { return mMainMenuGUI; } }

        public override void Initialize(bool addToManagers)
        {
            mMainMenuGUI = new MainMenuGUI(ContentManagerName, false);
            mMainMenuGUI.Name = "MainMenuGUI";
            if (addToManagers)
                AddToManagers();
        }

        public override void AddToManagers()
        {
            mLayer.UsePixelCoordinates();
            mMainMenuGUI.AddToManagers(mLayer);
            mMainMenuGUI.Active = true;
        }

        public override void Activity(bool firstTimeCalled)
        {
            mMainMenuGUI.Activity();
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            mMainMenuGUI.Destroy();
            base.Destroy();
        }
    }
}
