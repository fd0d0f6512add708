namespace Kill2Kill_Linedup.Screens
{
    /// <summary>
    /// The game's screen base, as the old engine template kept it in the game's own Screens
    /// namespace: a thin layer over the engine's screen, whose Initialize takes no argument.
    /// </summary>
    public class Screen : FlatRedBall.Screens.Screen
    {
        public Screen(string contentManagerName) : base(contentManagerName) { }

        public override void Initialize(bool addToManagers)
        {
            Initialize();
        }

        public virtual void Initialize() { }
    }

    /// <summary>
    /// Starts and runs the game's screens through the engine's screen manager.
    /// </summary>
    public static class ScreenManager
    {
        public static FlatRedBall.Screens.Screen CurrentScreen
        {
            get { return FlatRedBall.Screens.ScreenManager.CurrentScreen; }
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
