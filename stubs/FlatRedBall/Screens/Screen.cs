// Stand-in for the FlatRedBall engine (see README): screens and the screen manager. The manager sets
// CurrentScreen before the new screen's Initialize(true) runs, calls Activity once a frame and, when a
// screen finishes, destroys it and starts the one it names in NextScreen. Popups run inside their
// parent's Activity and are destroyed when they finish.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace FlatRedBall.Screens
{
    public enum AsyncLoadingState { NotStarted, LoadingScreens, Done }

    public partial class Screen
    {
        protected Layer mLayer;
        readonly double mStartTime;
        readonly double mPausedAtStart;
        readonly List<Screen> mPopups = new List<Screen>();

        public string ContentManagerName { get; set; }
        public bool IsActivityFinished { get; set; }
        public string NextScreen { get; set; }
        public int ActivityCallCount { get; set; }
        public bool UnloadsContentManagerWhenDestroyed { get; set; } = true;
        public bool IsPaused { get; set; }
        public AsyncLoadingState AsyncLoadingState { get; private set; }
        public Screen Parent { get; private set; }

        public Screen(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            mStartTime = TimeManager.CurrentTime;
            mPausedAtStart = TimeManager.PausedTimeNow;
            mLayer = SpriteManager.AddLayer();
        }

        /// <summary>Seconds since the screen started, leaving out the time the engine was paused.</summary>
        public double PauseAdjustedCurrentTime => TimeManager.CurrentTime - mStartTime - (TimeManager.PausedTimeNow - mPausedAtStart);
        public double PauseAdjustedSecondsSince(double time) => PauseAdjustedCurrentTime - time;

        public virtual void Initialize(bool addToManagers) { }
        public virtual void AddToManagers() { }
        public virtual void MoveToState(int state) { }

        public virtual void Activity(bool firstTimeCalled)
        {
            foreach (var popup in mPopups.ToArray())
            {
                popup.Activity(popup.ActivityCallCount == 0);
                popup.ActivityCallCount++;
                if (popup.IsActivityFinished)
                {
                    mPopups.Remove(popup);
                    popup.Destroy();
                }
            }
        }

        public virtual void Destroy()
        {
            foreach (var popup in mPopups.ToArray()) popup.Destroy();
            mPopups.Clear();
            if (mLayer != null) SpriteManager.RemoveLayer(mLayer);
        }

        public void MoveToScreen(string screenName)
        {
            NextScreen = screenName;
            IsActivityFinished = true;
        }

        public void MoveToScreen(Type screenType) => MoveToScreen(screenType.FullName);

        /// <summary>Content is loaded at once here; the state is Done when this returns.</summary>
        public void StartAsyncLoad(string screenType)
        {
            AsyncLoadingState = AsyncLoadingState.LoadingScreens;
            NextScreen = screenType;
            AsyncLoadingState = AsyncLoadingState.Done;
        }

        /// <summary>
        /// The useNewLayer argument is ignored in this stub. In FlatRedBall, passing true puts the
        /// popup on a new layer made for it.
        /// </summary>
        public Screen LoadPopup(string popupToLoad, bool useNewLayer)
        {
            var popup = ScreenManager.CreateScreen(popupToLoad);
            popup.Parent = this;
            mPopups.Add(popup);
            popup.Initialize(true);
            return popup;
        }

        public IReadOnlyList<Screen> Popups => mPopups;
    }

    public static partial class ScreenManager
    {
        public static Screen CurrentScreen { get; private set; }
        public static event Action<Screen> ScreenLoaded;

        internal static void Reset() => CurrentScreen = null;

        public static void Start(Type screenType) => Start(screenType.FullName);

        public static void Start(string screenType)
        {
            var screen = CreateScreen(screenType);
            CurrentScreen = screen;
            screen.Initialize(true);
            ScreenLoaded?.Invoke(screen);
        }

        internal static Screen CreateScreen(string screenType)
        {
            var type = FindType(screenType) ?? throw new ArgumentException("No screen type " + screenType);
            return (Screen)Activator.CreateInstance(type);
        }

        public static Type FindType(string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null) return type;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null) return type;
            }
            return null;
        }

        public static void Activity()
        {
            var screen = CurrentScreen;
            if (screen == null) return;
            screen.Activity(screen.ActivityCallCount == 0);
            screen.ActivityCallCount++;
            if (screen.IsActivityFinished)
            {
                string next = screen.NextScreen;
                screen.Destroy();
                if (screen.UnloadsContentManagerWhenDestroyed && screen.ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    FlatRedBallServices.Unload(screen.ContentManagerName);
                if (InstructionManager.IsEnginePaused) InstructionManager.UnpauseEngine();
                CurrentScreen = null;
                if (!string.IsNullOrEmpty(next)) Start(next);
            }
        }
    }
}
