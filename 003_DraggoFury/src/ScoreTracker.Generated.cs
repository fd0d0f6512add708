/// <summary>
/// Plays a one-shot animated effect from a cloned scene file: the constructor loads the shared
/// static scene if no load is recorded, clones it, looks up six sprites by name, attaches them to
/// this object and, when asked, adds everything to the managers and runs CustomInitialize.
/// UpdateAndManage must then be called each frame; its first call detaches the animated and
/// trailing sprites and moves them above the current screen's exit, and later calls start animation
/// after 0.1 seconds and raise fade and glow alpha in 0.1 steps. AnimationFinished turns true when
/// the animated sprite reaches the last frame of its chain.
/// </summary>
public sealed class ScoreTracker : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
{
    /// <summary>
    /// Time of the last alpha step; starting at zero, the first step fires as soon as the start
    /// delay has passed, provided CurrentTime is already past 0.1.
    /// </summary>
    private double lastFadeTime;
    /// <summary>
    /// Set in CustomInitialize; animation and fading wait until 0.1 seconds after it.
    /// </summary>
    private double startTime;
    /// <summary>
    /// Makes positioning run only on the first CustomActivity call, even when PositionAtExit
    /// returns without moving anything.
    /// </summary>
    private bool hasBeenPositioned;
    /// <summary>
    /// Set once the animated sprite reaches its final frame; nothing in this class clears it.
    /// </summary>
    public bool AnimationFinished;
    // This is made global so that static lazy-loaded content can access it.
    private static FlatRedBall.Scene SceneFile;
    /// <summary>
    /// Per-instance clone of SceneFile, so each tracker has its own sprites.
    /// </summary>
    private FlatRedBall.Scene mScene;
    FlatRedBall.Sprite AnimatedSprite;
    FlatRedBall.Sprite TrailingSprite;
    FlatRedBall.Sprite FadeSprite1;
    FlatRedBall.Sprite FadeSprite2;
    FlatRedBall.Sprite GlowSprite1;
    FlatRedBall.Sprite GlowSprite2;
    protected FlatRedBall.Graphics.Layer drawLayer;
    protected bool isPaused;
    /// <summary>
    /// Static and shared by all instances; each constructor and LoadContent call overwrites it.
    /// </summary>
    static string mContentManagerName;
    int mLayerIndex;
    bool mIsFrozen;
    public ScoreTracker(string contentManagerName) :
            this(contentManagerName, true)
    {
    }
    public ScoreTracker(string contentManagerName, bool addToManagers)
    {
        SetContentManagerName(contentManagerName);
        Initialize(addToManagers);
    }
    private static object mLockObject = new object();
    private static bool mContentManagerDependenciesRegistered = false;
    /// <summary>
    /// Set before the scene is loaded, so later LoadContent calls skip loading until
    /// ReleaseLoadedContent clears it.
    /// </summary>
    private static bool mHasBeenLoaded = false;
    void CustomInitialize()
    {
        // Timing starts when the tracker is added to the managers, not when it is constructed with
        // addToManagers false.
        startTime = FlatRedBall.TimeManager.CurrentTime;
        // Both sprites animate at 0.9 speed but stay still until CustomActivity sets Animate after
        // the delay.
        AnimatedSprite.AnimationSpeed = 0.9f;
        TrailingSprite.AnimationSpeed = 0.9f;
        // Fade sprites and the second glow start invisible; GlowSprite1 starts at full alpha, so
        // its below-0.8 step never fires unless something lowers it.
        FadeSprite1.Alpha = 0;
        FadeSprite2.Alpha = 0;
        GlowSprite1.Alpha = 1;
        GlowSprite2.Alpha = 0;
    }
    void CustomActivity()
    {
        if (!hasBeenPositioned)
        {
            // Detaching first makes the X and Y set in PositionAtExit independent of this object's
            // position.
            AnimatedSprite.Detach();
            TrailingSprite.Detach();
            hasBeenPositioned = true;
            PositionAtExit();
        }
        // Example: startTime 10.0 and CurrentTime 10.15 pass the 0.1 delay, so both sprites
        // animate, and one alpha step happens if 0.1 seconds have also passed since lastFadeTime.
        if (FlatRedBall.TimeManager.CurrentTime - startTime > 0.1f)
        {
            AnimatedSprite.Animate = true;
            TrailingSprite.Animate = true;
            if (FlatRedBall.TimeManager.CurrentTime - lastFadeTime > 0.1f)
            {
                // Fade sprites gain 0.1 per step with no cap here; glow sprites step only while
                // below 0.8, so GlowSprite2 climbs 0, 0.1, 0.2 and so on and stops once it reaches
                // 0.8.
                float fadeStep = 0.1f;
                FadeSprite1.Alpha += fadeStep;
                FadeSprite2.Alpha += fadeStep;
                if (GlowSprite1.Alpha < 0.8)
                {
                    GlowSprite1.Alpha += fadeStep;
                }
                if (GlowSprite2.Alpha < 0.8)
                {
                    GlowSprite2.Alpha += fadeStep;
                }
                // The interval is measured from when the last step ran, not from a fixed schedule.
                lastFadeTime = FlatRedBall.TimeManager.CurrentTime;
            }
        }
        // Checked every frame regardless of the delay; with an 8-frame chain this triggers on
        // index 7, freezing both sprites on that frame.
        if (AnimatedSprite.CurrentFrameIndex == AnimatedSprite.CurrentChain.Count - 1)
        {
            AnimatedSprite.Animate = false;
            TrailingSprite.Animate = false;
            AnimationFinished = true;
        }
    }
    private void PositionAtExit()
    {
        // Without a current screen or an exit mode the sprites keep the positions they had when
        // detached.
        if (GameSession.GetCurrentScreen() != null)
        {
            if (GameSession.GetCurrentScreen().GetExitMode() == null)
            {
                return;
            }
            // The vertical gap between the two sprites is kept: animated at Y 40 and trailing at Y
            // 10 give spacing 30, and an exit at (100, 50) puts the animated sprite at (100, 280)
            // and the trailing one at (100, 250).
            float spacing = AnimatedSprite.Y - TrailingSprite.Y;
            ExitMode exit = GameSession.GetCurrentScreen().GetExitMode();
            AnimatedSprite.X = exit.X;
            AnimatedSprite.Y = exit.Y + 230;
            TrailingSprite.X = AnimatedSprite.X;
            TrailingSprite.Y = AnimatedSprite.Y - spacing;
        }
    }
    void CustomDestroy()
    {
    }
    static void CustomLoadStaticContent(string contentManager)
    {
    }
    public void AdjustDepth(int depth)
    {
        // This object's Z moves by one less than the two moved sprites: depth 3 raises it by 2 and
        // each sprite by 3.
        Z += depth - 1;
        TrailingSprite.Z += depth;
        AnimatedSprite.Z += depth;
    }
    public static string GetContentManagerName()
    {
        return mContentManagerName;
    }
    public static void SetContentManagerName(string value)
    {
        mContentManagerName = value;
    }
    public int GetLayerIndex()
    {
        return mLayerIndex;
    }
    public void SetLayerIndex(int value)
    {
        mLayerIndex = value;
    }
    public bool IsFrozen()
    {
        return mIsFrozen;
    }
    public void SetFrozen(bool value)
    {
        mIsFrozen = value;
    }
    protected void Initialize(bool addToManagers)
    {
        // LoadContent assigns SceneFile, so it must run before the clone.
        LoadContent(GetContentManagerName());
        mScene = SceneFile.Clone();
        for (int i = 0; i < mScene.Texts.Count; i++)
        {
            mScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
        }
        // Names not found give null; Destroy and AttachSpritesToParent check for that, but
        // CustomInitialize and CustomActivity use these sprites directly, so the scene file must
        // contain all six.
        AnimatedSprite = mScene.Sprites.FindByName("AnimatedSprite");
        TrailingSprite = mScene.Sprites.FindByName("TrailingSprite");
        FadeSprite1 = mScene.Sprites.FindByName("FadeSprite1");
        FadeSprite2 = mScene.Sprites.FindByName("FadeSprite2");
        GlowSprite1 = mScene.Sprites.FindByName("GlowSprite1");
        GlowSprite2 = mScene.Sprites.FindByName("GlowSprite2");
        // The sprites are parented to this object before AddToLayer adds the scene to the
        // managers.
        AttachSpritesToParent();
        if (addToManagers)
        {
            AddToLayer(null);
        }
    }
    public void AddToLayer(FlatRedBall.Graphics.Layer layerToAddTo)
    {
        drawLayer = layerToAddTo;
        // CustomInitialize runs last because it reads the sprites the scene has just added.
        FlatRedBall.SpriteManager.AddPositionedObject(this);
        AddSceneToManagers(layerToAddTo);
        CustomInitialize();
    }
    public void UpdateAndManage()
    {
        // CustomActivity runs before the scene's own management each frame.
        CustomActivity();
        mScene.ManageAll();
    }
    public void Destroy()
    {
        FlatRedBall.SpriteManager.RemovePositionedObject(this);
        // Passes true unless the content manager is named "Global", then detaches and removes each
        // found sprite on its own.
        if (mScene != null) mScene.RemoveFromManagers(GetContentManagerName() != "Global");
        if (AnimatedSprite != null)
        {
            AnimatedSprite.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(AnimatedSprite);
        }
        if (TrailingSprite != null)
        {
            TrailingSprite.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(TrailingSprite);
        }
        if (FadeSprite1 != null)
        {
            FadeSprite1.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(FadeSprite1);
        }
        if (FadeSprite2 != null)
        {
            FadeSprite2.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(FadeSprite2);
        }
        if (GlowSprite1 != null)
        {
            GlowSprite1.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(GlowSprite1);
        }
        if (GlowSprite2 != null)
        {
            GlowSprite2.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(GlowSprite2);
        }
        CustomDestroy();
    }
    public void AttachSpritesToParent()
    {
        // Converts absolute positions to relative first, so attaching with false leaves the
        // sprites at the same offsets from this object.
        mScene.CopyAbsoluteToRelative();
        mScene.AttachAllDetachedTo(this, false);
        if (AnimatedSprite != null && AnimatedSprite.Parent == null)
        {
            AnimatedSprite.AttachTo(this, false);
        }
        if (TrailingSprite != null && TrailingSprite.Parent == null)
        {
            TrailingSprite.AttachTo(this, false);
        }
        if (FadeSprite1 != null && FadeSprite1.Parent == null)
        {
            FadeSprite1.AttachTo(this, false);
        }
        if (FadeSprite2 != null && FadeSprite2.Parent == null)
        {
            FadeSprite2.AttachTo(this, false);
        }
        if (GlowSprite1 != null && GlowSprite1.Parent == null)
        {
            GlowSprite1.AttachTo(this, false);
        }
        if (GlowSprite2 != null && GlowSprite2.Parent == null)
        {
            GlowSprite2.AttachTo(this, false);
        }
    }
    public void AddSceneToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
    {
        // Position and rotation are zeroed while the scene is added, then restored, so the scene
        // goes in as if this object were at the origin and unrotated.
        float oldRotationX = RotationX;
        float oldRotationY = RotationY;
        float oldRotationZ = RotationZ;
        float oldX = X;
        float oldY = Y;
        float oldZ = Z;
        X = 0;
        Y = 0;
        Z = 0;
        RotationX = 0;
        RotationY = 0;
        RotationZ = 0;
        mScene.AddToManagers(layerToAddTo);
        X = oldX;
        Y = oldY;
        Z = oldZ;
        RotationX = oldRotationX;
        RotationY = oldRotationY;
        RotationZ = oldRotationZ;
    }
    public void MakeManuallyUpdated()
    {
        // Dependencies are updated first so positions are current before automatic updating stops.
        ForceUpdateDependenciesDeep();
        FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        mScene.ConvertToManuallyUpdated();
    }
    public static void LoadContent(string contentManagerName)
    {
        SetContentManagerName(contentManagerName);
        if (!mHasBeenLoaded)
        {
            mHasBeenLoaded = true;
            lock (mLockObject)
            {
                // The global content manager gets no unload callback; any other calls
                // ReleaseLoadedContent when it unloads, registered at most once per load under the
                // lock.
                if (!mContentManagerDependenciesRegistered && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                {
                    FlatRedBall.FlatRedBallServices.GetContentManagerByName(GetContentManagerName()).AddUnloadMethod("ScoreTrackerStaticUnload", ReleaseLoadedContent);
                    mContentManagerDependenciesRegistered = true;
                }
            }
            bool registerUnload = false;
            // registerUnload marks a scene file that this call loaded itself rather than found
            // already loaded.
            if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>("ScoreTrackerSceneFile", GetContentManagerName()))
            {
                registerUnload = true;
            }
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>("ScoreTrackerSceneFile", GetContentManagerName());
            if (registerUnload && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mContentManagerDependenciesRegistered && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(GetContentManagerName()).AddUnloadMethod("ScoreTrackerStaticUnload", ReleaseLoadedContent);
                        mContentManagerDependenciesRegistered = true;
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }
    }
    public static void ReleaseLoadedContent()
    {
        // Resetting both flags lets the next LoadContent load the scene and register the callback
        // again.
        mHasBeenLoaded = false;
        mContentManagerDependenciesRegistered = false;
        if (SceneFile != null)
        {
            SceneFile.RemoveFromManagers(GetContentManagerName() != "Global");
            SceneFile = null;
        }
    }
    public static object GetSceneForName(string memberName)
    {
        // Returns the static scene only for "SceneFile"; null or any other name yields null.
        if (memberName != null && memberName == "SceneFile")
        {
            return SceneFile;
        }
        return null;
    }
    public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
    {
        base.Pause(instructions);
        // isPaused is set after the base class has handled the instruction list.
        isPaused = true;
    }
    public void IgnorePausing()
    {
        // Exempts this object, its scene and all six sprites from instruction pausing.
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(mScene);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(AnimatedSprite);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(TrailingSprite);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(FadeSprite1);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(FadeSprite2);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(GlowSprite1);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(GlowSprite2);
    }
}
