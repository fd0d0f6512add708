using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

/// <summary>
/// Base of the level screens. It holds the level's collision, the backdrop, the HUD, the player's
/// ship driven through an AnimationController, the level's entities and its exit. Reaching the exit
/// shows the LevelEnd tally over the level; once it can finish, Enter moves on to the next level
/// through LoadLevelScreen. Falling out of the level puts the ship back at its start. The pad's Back
/// pauses the level under PauseScreen, whose menu (Enter) resumes or leaves to the main menu.
/// </summary>
public class GameplayScreen : ScreenBase
{
    /// <summary>
    /// The level's rectangles. One looked up by name marks a place; all others are solid ground.
    /// </summary>
    public sealed class LevelShapes
    {
        readonly GameplayScreen mScreen;

        public LevelShapes(GameplayScreen screen)
        {
            mScreen = screen;
        }

        public AxisAlignedRectangle FindRectangle(string name)
        {
            AxisAlignedRectangle rectangle = mScreen.levelCollision.AxisAlignedRectangles.FindByName(name);
            mScreen.mBoundaries.Remove(rectangle);
            return rectangle;
        }

        public void Hide()
        {
            foreach (AxisAlignedRectangle rectangle in mScreen.levelCollision.AxisAlignedRectangles)
            {
                rectangle.Visible = false;
            }
            foreach (Polygon polygon in mScreen.levelCollision.Polygons)
            {
                polygon.Visible = false;
            }
        }
    }

    const float Gravity = -900f;
    const float FallDepth = 1000f;

    public static bool isBonusLevel;
    protected ShapeCollection levelCollision;
    protected PositionedObject backdrop;
    Hud mHud;
    readonly AnimationController mController = new AnimationController();
    ExitMode mShip;
    ExitMode mExit;
    readonly PositionedObjectList<Enemy> mEnemies = new PositionedObjectList<Enemy>();
    List<AxisAlignedRectangle> mBoundaries = new List<AxisAlignedRectangle>();
    readonly PositionedObjectList<MovingBlock> mFans = new PositionedObjectList<MovingBlock>();
    readonly PositionedObjectList<Rope> mRopes = new PositionedObjectList<Rope>();
    DraggoFury.Screens.LevelEnd mLevelEnd;
    DraggoFury.Screens.PauseScreen mPauseScreen;
    float mStartX;
    float mStartY;
    float mLowestY;
    bool mIsFinishing;
    double mTimePaused;
    double mSecondsPaused;
    int mHourglassCount;

    protected LevelShapes Level
    {
        get { return new LevelShapes(this); }
    }

    public override void Initialize(bool addToManagers)
    {
        backdrop = new Backdrop(GetContentManagerName());
        PostInitialize();
        base.Initialize(addToManagers);
        if (addToManagers)
        {
            AddToManagers();
        }
    }

    public virtual void PostInitialize()
    {
    }

    public override void AddToManagers()
    {
        base.AddToManagers();
        AddToManagersBottomUp();
        PlayerInput.ActionCount = 0;
        mBoundaries = levelCollision.AxisAlignedRectangles.ToList();
        mLowestY = mBoundaries.Count == 0 ? 0 : mBoundaries.Min(r => r.Y - r.ScaleY);
        float exitX = mBoundaries.Count == 0 ? 1000 : mBoundaries.Max(r => r.X + r.ScaleX) - 50;
        float exitY = mBoundaries.Count == 0 ? 0 : mBoundaries.OrderBy(r => r.X + r.ScaleX).Last().Y + 100;

        mShip = new ExitMode("Global");
        mShip.YAcceleration = Gravity;
        mStartX = mShip.X;
        mStartY = mShip.Y;
        mExit = new ExitMode("Global");
        mExit.X = exitX;
        mExit.Y = exitY;
        mController.currentScreen = this;
        mController.BlockingRectangles = new List<AxisAlignedRectangle>();
        AnimationController.SetPlayerShip(mShip);
    }

    public virtual void AddToManagersBottomUp()
    {
        mHud = new Hud(mLayer);
    }

    public virtual void ConvertToManuallyUpdated()
    {
    }

    public override void Activity(bool firstTimeCalled)
    {
        base.Activity(firstTimeCalled);
        if (IsActivityFinished())
        {
            return;
        }
        if (mPauseScreen != null)
        {
            PausedActivity();
            return;
        }
        if (InputManager.Xbox360GamePads[0].ButtonPushed(Xbox360GamePad.Button.Back))
        {
            IsPaused = true;
            mTimePaused = TimeManager.CurrentTime;
            InstructionManager.PauseEngine();
            mPauseScreen = (DraggoFury.Screens.PauseScreen)StateLog.CreateScreen(typeof(DraggoFury.Screens.PauseScreen).FullName, true);
            mPauseScreen.Init(MenuTypes.MenuState.Paused);
            return;
        }
        mController.UpdateAll(mBoundaries, mFans, mRopes, levelCollision.Polygons.ToList());
        if (mShip.Y < mLowestY - FallDepth)
        {
            mShip.Respawn(mStartX, mStartY);
        }
        SpriteManager.Camera.X = mShip.X;
        SpriteManager.Camera.Y = mShip.Y;
        if (mLevelEnd != null)
        {
            mLevelEnd.Activity(false);
            if (mLevelEnd.CanFinish && InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter))
            {
                MoveToNextLevel();
            }
        }
        else if (mShip.CollidesWith(mExit.GetCollision()))
        {
            mHourglassCount = GetHourglassCount();
            mLevelEnd = (DraggoFury.Screens.LevelEnd)StateLog.CreateScreen(typeof(DraggoFury.Screens.LevelEnd).FullName, true);
        }
    }

    void MoveToNextLevel()
    {
        GameSession.CurrentLevelIndex++;
        if (GameSession.CurrentLevelIndex > DraggoFury.GameSettings.Current.GetLevelReached())
        {
            DraggoFury.GameSettings.Current.SetLevelReached(GameSession.CurrentLevelIndex);
            DraggoFury.GameSettings.Save();
        }
        MoveToScreen(typeof(DraggoFury.Screens.LoadLevelScreen));
    }

    /// <summary>The pause menu's items: 0 resumes the level, 1 leaves it for the main menu.</summary>
    void PausedActivity()
    {
        mPauseScreen.Activity(false);
        if (!InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Enter))
        {
            return;
        }
        int choice = mPauseScreen.CurrentIndex;
        mPauseScreen.Destroy();
        mPauseScreen = null;
        IsPaused = false;
        mSecondsPaused += TimeManager.SecondsSince(mTimePaused);
        InstructionManager.UnpauseEngine();
        if (choice == 1)
        {
            MoveToScreen(typeof(DraggoFury.Screens.MenuScreen));
        }
    }

    public override void Destroy()
    {
        if (mLevelEnd != null)
        {
            mLevelEnd.Destroy();
        }
        AnimationController.SetPlayerShip(null);
        mController.ClearAll();
        mShip.Destroy();
        mExit.Destroy();
        for (int i = mEnemies.Count - 1; i > -1; i--)
        {
            mEnemies[i].Destroy();
        }
        backdrop.Detach();
        ((Enemy)backdrop).Destroy();
        mHud.Destroy();
        base.Destroy();
    }

    public ShapeCollection GetLevelCollision()
    {
        return levelCollision;
    }

    public Hud GetHud()
    {
        return mHud;
    }

    /// <summary>Shows a message on the HUD, after the one showing when append is set.</summary>
    public void SetHudMessage(string message, bool append)
    {
        mHud.SetMessage(append ? mHud.GetMessageText().DisplayText + message : message);
    }

    /// <summary>Clears the HUD's message.</summary>
    public void UpdateHud()
    {
        mHud.SetMessage(string.Empty);
    }

    /// <summary>Records the start of a play session under the current chain and plays its song.</summary>
    public void HandleSessionStarted(string song)
    {
        ErrorReporter.LogInfo("Session started: " + ChainRegistry.GetInstance().CurrentChainName + " " + song);
        MusicPlaylist.PlaySong(song);
    }

    public void IsFinishing(bool value)
    {
        mIsFinishing = value;
    }

    public LevelShapes GetCollisionBoundary()
    {
        return Level;
    }

    public ExitMode GetPlayerProgress()
    {
        return mShip;
    }

    public ExitMode GetPlayer()
    {
        return mShip;
    }

    /// <summary>
    /// The whole seconds spent in the level up to its exit, leaving out the time it was paused (also
    /// while it is).
    /// </summary>
    public int GetHourglassCount()
    {
        if (mLevelEnd != null)
        {
            return mHourglassCount;
        }
        return (int)(GetSecondsSinceEntering() - mSecondsPaused - (IsPaused ? TimeManager.SecondsSince(mTimePaused) : 0));
    }

    public void ShowPauseHint()
    {
        mHud.ShowHints();
    }

    public PositionedObjectList<Enemy> GetEnemies()
    {
        return mEnemies;
    }

    public ExitMode GetExitMode()
    {
        return mExit;
    }

    public T CreateEntity<T>(float x, float y, string name) where T : Enemy, new()
    {
        T entity = mController.SpawnEntity<T>(x, y, name);
        mEnemies.Add(entity);
        return entity;
    }
}
