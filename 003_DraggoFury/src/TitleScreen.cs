using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;

/// <summary>
/// The screens' heads-up display: message, lives, level, score and timer texts and a fade sprite.
/// </summary>
public class Hud
{
    readonly Text mMessageText = new Text();
    readonly Text mLivesText = new Text();
    readonly Text mLevelText = new Text();
    readonly Text mScoreText = new Text();
    readonly Text mTimerText = new Text();
    readonly Sprite mFadeSprite = new Sprite();
    double mMessageTime;

    public Hud(Layer layer)
    {
        foreach (Text text in new[] { mMessageText, mLivesText, mLevelText, mScoreText, mTimerText })
        {
            TextManager.AddToLayer(text, layer);
        }
        mLivesText.Visible = false;
        mLevelText.Visible = false;
        mMessageText.Y = 200;
        mLivesText.Y = -200;
        mLevelText.Y = -230;
        mScoreText.X = 300;
        mScoreText.Y = 250;
        mTimerText.X = -300;
        mTimerText.Y = 250;
        mFadeSprite.Texture = FlatRedBall.Content.ContentLoader.BlankTexture;
        mFadeSprite.Alpha = 0;
        SpriteManager.AddToLayer(mFadeSprite, layer);
    }

    public Text GetMessageText() { return mMessageText; }
    public Text GetLivesText() { return mLivesText; }
    public Text GetLevelText() { return mLevelText; }
    public Text GetScoreText() { return mScoreText; }
    public Text GetTimerText() { return mTimerText; }
    public Sprite GetFadeSprite() { return mFadeSprite; }

    public void SetMessage(string message)
    {
        mMessageText.DisplayText = message;
        mMessageTime = TimeManager.CurrentTime;
    }

    /// <summary>Seconds since the message was last set.</summary>
    public double GetMessageAge()
    {
        return TimeManager.SecondsSince(mMessageTime);
    }

    public void ShowHints()
    {
        mLivesText.Visible = true;
        mLevelText.Visible = true;
    }

    /// <summary>
    /// Per-frame update in a level: the timer shows the level's seconds as its tally counts them
    /// (GameplayScreen.GetHourglassCount) and the score the player's ammunition.
    /// </summary>
    public void Update()
    {
        mTimerText.DisplayText = GameSession.GetCurrentScreen().GetHourglassCount().ToString();
        if (AnimationController.GetPlayerShip() != null)
        {
            mScoreText.DisplayText = AnimationController.GetPlayerShip().GetAmmo().ToString();
        }
    }

    public void Destroy()
    {
        foreach (Text text in new[] { mMessageText, mLivesText, mLevelText, mScoreText, mTimerText })
        {
            TextManager.RemoveText(text);
        }
        SpriteManager.RemoveSprite(mFadeSprite);
    }
}

/// <summary>
/// Base of the menu-style screens (options, credits, level choice, demo end): a HUD, Escape leaves
/// through OnEscape and Enter through OnEnter.
/// </summary>
public class TitleScreen : ScreenBase
{
    Hud mHud;

    public override void Initialize(bool addToManagers)
    {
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
        if (InputManager.Keyboard.KeyPushed(Keys.Escape))
        {
            OnEscape();
        }
        else if (InputManager.Keyboard.KeyPushed(Keys.Enter))
        {
            OnEnter();
        }
    }

    public override void Destroy()
    {
        mHud.Destroy();
        base.Destroy();
    }

    protected virtual void OnEscape()
    {
        MoveToScreen(typeof(DraggoFury.Screens.MenuScreen));
    }

    protected virtual void OnEnter()
    {
        MoveToScreen(typeof(DraggoFury.Screens.MenuScreen));
    }

    /// <summary>Places the camera at the origin, the given distance from the screen.</summary>
    public static void ResetCameraDepth(int depth)
    {
        SpriteManager.Camera.X = 0;
        SpriteManager.Camera.Y = 0;
        SpriteManager.Camera.Z = depth;
    }

    public Text GetMessageText() { return mHud.GetMessageText(); }
    public Text GetLivesText() { return mHud.GetLivesText(); }
    public Text GetLevelText() { return mHud.GetLevelText(); }
    public Text GetScoreText() { return mHud.GetScoreText(); }
    public Text GetTimerText() { return mHud.GetTimerText(); }
    public Sprite GetFadeSprite() { return mHud.GetFadeSprite(); }

    public void ShowHints()
    {
        mHud.ShowHints();
    }

    /// <summary>
    /// The bonus level has no screen in this part (GameSettings lists none), so no key forces it.
    /// </summary>
    public void CheckBonusLevelKey()
    {
    }
}
