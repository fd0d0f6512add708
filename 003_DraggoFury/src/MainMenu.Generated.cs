public sealed partial class MainMenu : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
{
    // This is made global so that static lazy-loaded content can access it.
    private static FlatRedBall.Scene Scene;
    /// <summary>
    /// Per-instance copy made by cloning the shared static Scene in Initialize; every element found
    /// by name below comes from this copy, so instances do not share sprites or texts.
    /// </summary>
    private FlatRedBall.Scene mScene;
    FlatRedBall.Sprite Sprite;
    FlatRedBall.Sprite LockSprite;
    FlatRedBall.Sprite SoulImage;
    FlatRedBall.Sprite Soul;
    FlatRedBall.Graphics.Text AllSoulsText;
    FlatRedBall.Graphics.Text Subtext;
    FlatRedBall.Sprite SoulGlow4;
    FlatRedBall.Sprite SoulGlow5;
    /// <summary>
    /// Set by AddToLayer; Initialize passes null when addToManagers is true.
    /// </summary>
    protected FlatRedBall.Graphics.Layer drawLayer = null;
    protected bool isPaused;
    /// <summary>
    /// Built in CustomInitialize, so it stays null until AddToLayer has run; CustomActivity and
    /// OffsetElementsZ use it directly.
    /// </summary>
    SimpleCarouselSelector Characters;
    SelectorIndicator RightIndicator;
    SelectorIndicator LeftIndicator;
    /// <summary>
    /// Static and shared by all instances: each constructor and each LoadContent call overwrites
    /// it, and Destroy and ReleaseLoadedContent read whatever value was set last.
    /// </summary>
    static string mContentManagerName;
    int mLayerIndex;
    bool mIsFrozen;
    public MainMenu(string contentManagerName) : 
            this(contentManagerName, true)
    {
    }
    /// <summary>
    /// Created with the "Global" content manager by the field initializer, so it exists before the
    /// constructor body runs; CustomInitialize configures it and CustomDestroy destroys it.
    /// </summary>
    DraggoFury.Entities.KnightThin MainPlayer = new DraggoFury.Entities.KnightThin("Global");
    /// <summary>
    /// Stores the content manager name before Initialize, because Initialize loads content through
    /// GetContentManagerName.
    /// </summary>
    public MainMenu(string contentManagerName, bool addToManagers)
    {
        SetContentManagerName(contentManagerName);
        Initialize(addToManagers);
    }
    private static object mLockObject = new object();
    /// <summary>
    /// Both flags guard LoadContent: one keeps the unload callback to a single registration per
    /// load, the other skips loading while content is already loaded; ReleaseLoadedContent clears
    /// both.
    /// </summary>
    private static bool mContentManagerDependenciesRegistered = false;
    private static bool mHasBeenLoadedWithGlobalContentManager = false;
    public static string GetContentManagerName()
    {
        return mContentManagerName;
    }
    public static void SetContentManagerName(string value)
    {
        mContentManagerName = value;
    }
    public FlatRedBall.Graphics.Text GetTitleText()
    {
        return AllSoulsText;
    }
    public FlatRedBall.Graphics.Text GetVersionText()
    {
        return Subtext;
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
        LoadContent(GetContentManagerName());
        // LoadContent must run first, since it assigns the static Scene that is cloned here.
        mScene = Scene.Clone();
        for (int i = 0; i < mScene.Texts.Count; i++)
        {
            mScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
        }
        // FindByName results may be null when a name is absent, which is why Destroy and
        // AttachHudToParent check each field; AllSoulsText and Subtext are used directly and must
        // exist in the scene.
        Sprite = mScene.Sprites.FindByName("Sprite");
        LockSprite = mScene.Sprites.FindByName("LockSprite");
        SoulImage = mScene.Sprites.FindByName("SoulImage");
        Soul = mScene.Sprites.FindByName("Soul");
        AllSoulsText = mScene.Texts.FindByName("AllSoulsText");
        AllSoulsText.AdjustPositionForPixelPerfectDrawing = true;
        // Subtext is looked up under the name "Version", and GetVersionText returns it.
        Subtext = mScene.Texts.FindByName("Version");
        Subtext.AdjustPositionForPixelPerfectDrawing = true;
        SoulGlow4 = mScene.Sprites.FindByName("SoulGlow4");
        SoulGlow5 = mScene.Sprites.FindByName("SoulGlow5");
        // The scene is parented to this object before AddToLayer adds it to the managers.
        AttachHudToParent ();
        if (addToManagers)
        {
            AddToLayer (null);
        }
    }
    public void AddToLayer (FlatRedBall.Graphics.Layer layerToAddTo)
    {
        drawLayer = layerToAddTo;
        // Registers this object, adds the scene, then runs CustomInitialize, which needs the named
        // sprites already in place.
        FlatRedBall.SpriteManager.AddPositionedObject(this);
        AddHudToManagers(layerToAddTo);
        CustomInitialize();
    }
    public void UpdateAndManage ()
    {
        CustomActivity ();
        // CustomActivity runs before the scene's own per-frame management.
        mScene.ManageAll();
    }
    public void Destroy()
    {
        FlatRedBall.SpriteManager.RemovePositionedObject(this);
        // The flag passed is true unless the content manager name is "Global"; each named element
        // is then also detached and removed on its own, skipping any that were not found.
        if (mScene != null) mScene.RemoveFromManagers(GetContentManagerName() != "Global");
        if (Sprite != null)
        {
            Sprite.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(Sprite);
        }
        if (LockSprite != null)
        {
            LockSprite.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(LockSprite);
        }
        if (SoulImage != null)
        {
            SoulImage.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(SoulImage);
        }
        if (Soul != null)
        {
            Soul.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(Soul);
        }
        if (GetTitleText() != null)
        {
            GetTitleText().Detach();
            FlatRedBall.Graphics.TextManager.RemoveText(GetTitleText());
        }
        if (GetVersionText() != null)
        {
            GetVersionText().Detach();
            FlatRedBall.Graphics.TextManager.RemoveText(GetVersionText());
        }
        if (SoulGlow4 != null)
        {
            SoulGlow4.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(SoulGlow4);
        }
        if (SoulGlow5 != null)
        {
            SoulGlow5.Detach();
            FlatRedBall.SpriteManager.RemoveSprite(SoulGlow5);
        }
        // Runs last and destroys MainPlayer and the two indicators created during
        // CustomInitialize.
        CustomDestroy();
    }
    public void AttachHudToParent()
    {
        // Converts the scene's positions to relative values first, so attaching with false keeps
        // elements at their current offsets from this object.
        mScene.CopyAbsoluteToRelative();
        mScene.AttachAllDetachedTo(this, false);
        // Any named element still without a parent after the bulk attach is attached here
        // individually.
        if (Sprite != null && Sprite.Parent == null)
        {
            Sprite.AttachTo(this, false);
        }
        if (LockSprite != null && LockSprite.Parent == null)
        {
            LockSprite.AttachTo(this, false);
        }
        if (SoulImage != null && SoulImage.Parent == null)
        {
            SoulImage.AttachTo(this, false);
        }
        if (Soul != null && Soul.Parent == null)
        {
            Soul.AttachTo(this, false);
        }
        if (AllSoulsText != null && AllSoulsText.Parent == null)
        {
            AllSoulsText.AttachTo(this, false);
        }
        if (Subtext != null && Subtext.Parent == null)
        {
            Subtext.AttachTo(this, false);
        }
        if (SoulGlow4 != null && SoulGlow4.Parent == null)
        {
            SoulGlow4.AttachTo(this, false);
        }
        if (SoulGlow5 != null && SoulGlow5.Parent == null)
        {
            SoulGlow5.AttachTo(this, false);
        }
    }
    public void AddHudToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
    {
        // Position and rotation are saved, zeroed while the scene is added, then restored, so the
        // scene is added as if this object sat at the origin with no rotation.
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
        // Dependencies are updated first so positions are current before this object and the scene
        // stop being updated automatically.
        ForceUpdateDependenciesDeep();
        FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        mScene.ConvertToManuallyUpdated();
    }
    public static void LoadContent(string contentManagerName)
    {
        SetContentManagerName(contentManagerName);
        // The flag is set before loading, so later calls with any content manager name skip
        // loading until ReleaseLoadedContent clears it; only the stored name changes.
        if (!mHasBeenLoadedWithGlobalContentManager)
        {
            mHasBeenLoadedWithGlobalContentManager = true;
            lock (mLockObject)
            {
                // No unload callback is registered for the global content manager; for any other,
                // ReleaseLoadedContent runs when that manager unloads.
                if (!mContentManagerDependenciesRegistered && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                {
                    FlatRedBall.FlatRedBallServices.GetContentManagerByName(GetContentManagerName()).AddUnloadMethod("MainMenuStaticUnload", ReleaseLoadedContent);
                    mContentManagerDependenciesRegistered = true;
                }
            }
            bool registerUnload = false;
            // registerUnload is true only when the scene file was not already loaded in this
            // content manager before this call.
            if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>("MainMenuSceneFile", GetContentManagerName()))
            {
                registerUnload = true;
            }
            Scene = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>("MainMenuSceneFile", GetContentManagerName());
            // The second registration repeats the first check under the lock, so the callback is
            // still added only once.
            if (registerUnload && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mContentManagerDependenciesRegistered && GetContentManagerName() != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(GetContentManagerName()).AddUnloadMethod("MainMenuStaticUnload", ReleaseLoadedContent);
                        mContentManagerDependenciesRegistered = true;
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }
    }
    public static void ReleaseLoadedContent()
    {
        // Clearing both flags lets the next LoadContent reload the scene and register the unload
        // callback again.
        mHasBeenLoadedWithGlobalContentManager = false;
        mContentManagerDependenciesRegistered = false;
        if (Scene != null)
        {
            Scene.RemoveFromManagers(GetContentManagerName() != "Global");
            Scene = null;
        }
    }
    public static object FindHudScene(string memberName)
    {
        // Only the exact name "SceneFile" returns the static scene; null or any other name returns
        // null.
        if (memberName != null && memberName == "SceneFile")
        {
            return Scene;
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
        // Exempts this object, its scene and every named element from instruction pausing.
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(mScene);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Sprite);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(LockSprite);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SoulImage);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Soul);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(GetTitleText());
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(GetVersionText());
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SoulGlow4);
        FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SoulGlow5);
    }
    public SimpleCarouselSelector GetOptionsMenu()
    {
        return Characters;
    }
    void CustomInitialize()
    {
        // LoadLevelScreen is reset whenever the menu is added to a layer.
        DraggoFury.Screens.LoadLevelScreen.Reset();
        // The carousel receives these five sprites in this order, Sprite as a separate argument,
        // and this menu as owner.
        Characters = new SimpleCarouselSelector(new FlatRedBall.Sprite[] {LockSprite, SoulGlow5, SoulGlow4, SoulImage, Soul}, Sprite, this);
        // MainPlayer gets no vertical acceleration, is detached and placed at Y -282, and its
        // collision shapes are hidden.
        MainPlayer.YAcceleration = 0;
        MainPlayer.GetCurrentMovement().PixelSize = 0.5f;
        MainPlayer.Detach();
        MainPlayer.Y = -282;
        MainPlayer.EntireShapeCollection.Visible=false;
        SetUpSelectorIndicators();
        var version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
        this.GetVersionText().DisplayText = string.Concat("Version ", version.Major, ".", version.Minor);
        // When GameSettings is active a fixed suffix is appended to the version text.
        if (DraggoFury.GameSettings.IsActive())
        {
            this.GetVersionText().DisplayText += " <suffix>";
        }
    }
    private void SetUpSelectorIndicators()
    {
        // Both indicators use the "Global" content manager and are destroyed in CustomDestroy.
        RightIndicator = new SelectorIndicator("Global");
        LeftIndicator = new SelectorIndicator("Global");
        // Both indicators must exist before they are anchored, and ChangeBehaviorSetSelected
        // runs only after both anchors are set.
        Characters.SetRightAnchor(RightIndicator);
        Characters.SetLeftAnchor(LeftIndicator);
        Characters.ChangeBehaviorSetSelected();
    }
    void CustomActivity()
    {
        // Keyboard navigation for the carousel runs every frame before the player wrap check.
        Characters.HandleKeyboardNavigation();
        const int moveScreenBy = 950;
        // Wraps MainPlayer horizontally: once X drops below -950, for example to -951, it jumps to
        // 950 on the right side.
        if (MainPlayer.X < -moveScreenBy)
            MainPlayer.X = moveScreenBy;
    }
    void CustomDestroy()
    {
        MainPlayer.Destroy();
        RightIndicator.Destroy();
        LeftIndicator.Destroy();
    }
    static void CustomLoadStaticContent(string contentManager)
    {
    }
    public void OffsetElementsZ (int offset)
    {
        // Every item in Characters.Items receives the offset through ApplyOffset on this one
        // shared context object.
        ZOffsetContext context = new ZOffsetContext();
        context.offset = offset;
        Characters.Items.ForEach(context.ApplyOffset);
    }
    private sealed partial class ZOffsetContext
    {
        /// <summary>
        /// Value read by ApplyOffset for every item during one OffsetElementsZ call.
        /// </summary>
        public int offset;
    }
}
