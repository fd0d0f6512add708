using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Utilities;

/// <summary>
/// An entry of StateLog's back stack: a screen (State -1) or a state of the current screen.
/// </summary>
public struct StackItem
{
    public string Screen;
    public int State;
}

/// <summary>
/// Base of every screen. StateLog creates, runs and switches screens through it: a screen finishes
/// with IsActivityFinished(true) and the name of the next screen.
/// </summary>
public class ScreenBase
{
    readonly string mContentManagerName;
    protected Layer mLayer;
    bool mIsActivityFinished;
    bool mPreserveBackStack;
    bool mUnloadsContentManagerWhenDestroyed = true;
    string mNextScreenName;
    int mScreenRefreshCount;
    readonly double mTimeScreenWasCreated;
    readonly Stack<string> mCallStack = new Stack<string>();

    /// <summary>A ready-made next screen; StateLog uses it instead of building one by name.</summary>
    public ScreenBase _nextScreen;

    public BackStackBehavior BackStackBehavior = BackStackBehavior.Move;

    public bool IsPaused { get; protected set; }

    public ScreenBase() : this(null)
    {
    }

    public ScreenBase(string contentManagerName)
    {
        mContentManagerName = contentManagerName ?? GetType().FullName;
        mTimeScreenWasCreated = TimeManager.CurrentTime;
        mLayer = StateLog.GetScreenLayer();
    }

    public string GetContentManagerName()
    {
        return mContentManagerName;
    }

    public virtual void Initialize(bool addToManagers)
    {
    }

    public virtual void AddToManagers()
    {
    }

    public virtual void Activity(bool firstTimeCalled)
    {
    }

    /// <summary>
    /// Unloads the screen's own content (never the global content) and removes its layer.
    /// </summary>
    public virtual void Destroy()
    {
        if (mUnloadsContentManagerWhenDestroyed && mContentManagerName != FlatRedBallServices.GlobalContentManager)
        {
            FlatRedBallServices.Unload(mContentManagerName);
        }
        if (mLayer != null)
        {
            SpriteManager.RemoveLayer(mLayer);
        }
    }

    public virtual void MoveToState(int state)
    {
    }

    public bool IsActivityFinished()
    {
        return mIsActivityFinished;
    }

    public void IsActivityFinished(bool value)
    {
        mIsActivityFinished = value;
    }

    public bool UnloadsContentManagerWhenDestroyed()
    {
        return mUnloadsContentManagerWhenDestroyed;
    }

    public void UnloadsContentManagerWhenDestroyed(bool value)
    {
        mUnloadsContentManagerWhenDestroyed = value;
    }

    /// <summary>
    /// With no next screen set, the screen goes to the last entry added to its call stack.
    /// </summary>
    public string GetNextScreenName()
    {
        if (mNextScreenName == null && mCallStack.Count > 0)
        {
            mNextScreenName = mCallStack.Pop();
        }
        return mNextScreenName;
    }

    public void SetNextScreenName(string value)
    {
        mNextScreenName = value;
    }

    public void AddEntryToCallStack(string screen)
    {
        mCallStack.Push(screen);
    }

    public void MoveToScreen(string screen)
    {
        SetNextScreenName(screen);
        IsActivityFinished(true);
    }

    public void MoveToScreen(Type screenType)
    {
        MoveToScreen(screenType.FullName);
    }

    public bool GetPreserveBackStack()
    {
        return mPreserveBackStack;
    }

    public void SetPreserveBackStack(bool value)
    {
        mPreserveBackStack = value;
    }

    public double GetSecondsSinceEntering()
    {
        return TimeManager.SecondsSince(mTimeScreenWasCreated);
    }

    public int GetScreenRefreshCount()
    {
        return mScreenRefreshCount;
    }

    public void SetScreenRefreshCount(int value)
    {
        mScreenRefreshCount = value;
    }
}
