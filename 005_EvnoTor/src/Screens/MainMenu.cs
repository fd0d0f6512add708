/*
 * Runs the title screen with two GUIs on the screen's layer, one active at a time: the main menu
 * starts active, its Options button hands over to the options GUI, and that GUI's Back hands back.
 * The screen's handlers act on those two buttons only. Both GUIs get Activity each frame and are
 * destroyed with the screen.
 */
using System;
using EvnoTor.Entities.GUI;
using FlatRedBall;

namespace EvnoTor.Screens
{
    /// <summary>The first screen: hosts the main menu (start, options, quit). Options opens the
    /// options menu, whose Back returns here.</summary>
    public class MainMenu : FlatRedBall.Screens.Screen
    {
        MainMenuGUI mMainMenuGUI;
        OptionGUI mOptionGUI;

        public MainMenu() : base(FlatRedBallServices.GlobalContentManager)
        {
        }

        public MainMenuGUI MainMenuGUI { get { return mMainMenuGUI; } }

        public OptionGUI OptionGUI { get { return mOptionGUI; } }

        public override void Initialize(bool addToManagers)
        {
            mMainMenuGUI = new MainMenuGUI(ContentManagerName, false);
            mMainMenuGUI.Name = "MainMenuGUI";
            mOptionGUI = new OptionGUI(ContentManagerName, false);
            mOptionGUI.Name = "mOptionGUI";
            mMainMenuGUI.OnButtonPressed += MainMenuGUI_OnButtonPressed;
            mOptionGUI.OnButtonPressed += OptionGUI_OnButtonPressed;
            // When addToManagers is false, AddToManagers must be called later, since that is where
            // the GUIs join the layer and get their Active flags.
            if (addToManagers)
                AddToManagers();
        }

        public override void AddToManagers()
        {
            mLayer.UsePixelCoordinates();
            mMainMenuGUI.AddToManagers(mLayer);
            mMainMenuGUI.Active = true;
            mOptionGUI.AddToManagers(mLayer);
            mOptionGUI.Active = false;
        }

        void MainMenuGUI_OnButtonPressed(object sender, EventArgs e)
        {
            if (sender != mMainMenuGUI.Options) return;
            // Each swap turns one GUI off and the other on, so exactly one stays active.
            mMainMenuGUI.Active = false;
            mOptionGUI.Active = true;
        }

        void OptionGUI_OnButtonPressed(object sender, EventArgs e)
        {
            if (sender != mOptionGUI.Back) return;
            mOptionGUI.Active = false;
            mMainMenuGUI.Active = true;
        }

        public override void Activity(bool firstTimeCalled)
        {
            mMainMenuGUI.Activity();
            mOptionGUI.Activity();
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            mMainMenuGUI.Destroy();
            mOptionGUI.Destroy();
            base.Destroy();
        }
    }
}
