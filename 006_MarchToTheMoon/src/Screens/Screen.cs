using System.Collections.Generic;

namespace MarchToTheMoon.Screens
{
    /// <summary>
    /// The project template's screen base, thin over the engine's: it adds the back-stack
    /// behaviour and the screen manager the generated screens reach through "this.ScreenManager".
    /// </summary>
    public class Screen : FlatRedBall.Screens.Screen
    {
        public Screen(string contentManagerName)
            : base(contentManagerName)
        {
            ScreenManager = new ScreenManager();
        }

        public FlatRedBall.Utilities.BackStackBehavior BackStackBehavior { get; set; }

        public ScreenManager ScreenManager { get; private set; }
    }

    /// <summary>The project template's screen manager, handing on to the engine's.</summary>
    public class ScreenManager
    {
        readonly Stack<int> mStateStack = new Stack<int>();

        public static FlatRedBall.Screens.Screen CurrentScreen
        {
            get { return FlatRedBall.Screens.ScreenManager.CurrentScreen; }
        }

        public static void Start(string screenTypeName)
        {
            FlatRedBall.Screens.ScreenManager.Start(screenTypeName);
        }

        public static void Activity()
        {
            FlatRedBall.Screens.ScreenManager.Activity();
        }

        /// <summary>Records a state of the current screen on its back stack.</summary>
        public void PushStateToStack(int state)
        {
            mStateStack.Push(state);
        }
    }
}
