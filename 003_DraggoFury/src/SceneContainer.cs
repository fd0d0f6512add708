/*
 * Wraps one shared, statically loaded scene file in a positioned object that the sprite manager
 * tracks. Constructing an instance loads the static content once per load cycle, then optionally
 * registers the object with the managers. Activity and Destroy hand off to empty custom hooks. The
 * scene, the load flags and the content manager name are static and shared by every instance.
 * UnloadContent is registered with any non-global content manager and clears that shared state, so
 * a later construction loads the scene again.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics.Particle;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using FlatRedBall;
using FlatRedBall.Content;
using FlatRedBall.Screens;
#endregion

public sealed class SceneContainer : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
{
    /// <summary>
    /// Static, so all instances share the one scene; set by LoadStaticContent and cleared by
    /// UnloadContent.
    /// </summary>
    private static FlatRedBall.Scene SceneFile;
    /// <summary>
    /// Holds the layer passed to AddToManagers, which is null when the constructor adds the object.
    /// </summary>
    protected FlatRedBall.Graphics.Layer DrawLayer = null;
    #region State Tracking Variables
    
    protected bool wasPaused = false;

    #endregion

    #region File Members

    
    private static string mContentManagerName;

    #endregion

    #region Controlling Screen and Container
    
    private int mZOrder = 0;
    private bool mPopupScene = false;

    #endregion

    public SceneContainer(string contentManagerName) : 
            this(contentManagerName, true)
    {
    }
    
    /// <summary>
    /// With addToManagers false, the caller must call AddToManagers for the sprite manager to track
    /// this object.
    /// </summary>
    public SceneContainer(string contentManagerName, bool addToManagers) 
    {
        ContentManagerName = contentManagerName;
        InitializeEntity(addToManagers);
    }


    /// <summary>
    /// Serializes the check-and-set of mPreloaded together with registering the unload callback, so
    /// the callback is added once per load cycle.
    /// </summary>
    private static object mFileAccessingLockObject = new object();
    /// <summary>
    /// Set once UnloadContent is registered with a non-global content manager, and reset by
    /// UnloadContent.
    /// </summary>
    private static bool mPreloaded = false;
    // This is made static so that static lazy-loaded content can access it.
    private static bool mContentLoaded = false;

    /// <summary>
    /// Static, so setting it through any load call changes the name every instance uses.
    /// </summary>
    public static string ContentManagerName
    {
        get { return mContentManagerName; }
        set { mContentManagerName = value; }
    }

    public int ZOrder
    {
        get { return mZOrder; }
        set { mZOrder = value; }
    }

    public bool PopupScene
    {
        get { return mPopupScene; }
        set { mPopupScene = value; }
    }

    /// <summary>
    /// Static content loads first, so the scene exists before PostInitialize and manager
    /// registration run.
    /// </summary>
    protected void InitializeEntity(bool addToManagers)
    {
        LoadStaticContent(ContentManagerName);
        PostInitialize();
        if (addToManagers)
        {
            AddToManagers(null);
        }
    }

    /// <summary>
    /// Adds this object to the sprite manager before the custom initialize hook runs.
    /// </summary>
    public void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
    {
        DrawLayer = layerToAddTo;
        SpriteManager.AddPositionedObject(this);
        AddToManagersBottomUp(layerToAddTo);
        CustomInitialize();
    }

    public void Activity()
    {
        CustomActivity();
    }

    public void Destroy()
    {
        SpriteManager.RemovePositionedObject(this);
        CustomDestroy();
    }

    public void PostInitialize()
    {
    }

    public void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
    {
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
        X = oldX;
        Y = oldY;
        Z = oldZ;
        RotationX = oldRotationX;
        RotationY = oldRotationY;
        RotationZ = oldRotationZ;
    }

    public void ConvertToManuallyUpdated()
    {
        // Dependencies are brought up to date before the sprite manager stops updating the object,
        // so its position reflects its parent at that moment.
        ForceUpdateDependenciesDeep();
        SpriteManager.ConvertToManuallyUpdated(this);
    }

    public static void LoadStaticContent (string contentManagerName)
    {
        // The shared name is overwritten on every call, even when the content is already loaded.
        ContentManagerName = contentManagerName;

        if (!mContentLoaded)
        {
            // Set before loading, so later calls skip this block until UnloadContent clears it.
            mContentLoaded = true;
            lock (mFileAccessingLockObject)
            {
                if (!mPreloaded && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                {
                    ContentManager contentManager = FlatRedBallServices.GetContentManagerByName(ContentManagerName);
                    contentManager.AddUnloadMethod("Scene1StaticUnload", UnloadContent);
                    mPreloaded = true;
                }
            }
            // Tracks whether this call is the one that first loads the file under this manager.
            bool registerUnload = false;
            if (FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"Content/Scenes/Scene1.scnx", ContentManagerName) == false)
            {
                registerUnload = true;
            }
            // Load returns the cached scene when that manager already holds it.
            SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"Content/Scenes/Scene1.scnx", ContentManagerName);
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mFileAccessingLockObject)
                {
                    if (!mPreloaded && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        ContentManager contentManager = FlatRedBallServices.GetContentManagerByName(ContentManagerName);
                        contentManager.AddUnloadMethod("Scene1StaticUnload", UnloadContent);
                        mPreloaded = true;
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }
    }

    /// <summary>
    /// Called by the content manager when it unloads, and clears the shared state so the next
    /// LoadStaticContent reloads it.
    /// </summary>
    public static void UnloadContent () 
    {
        // This allows the variable to be re-retrieved later on
        // if the object gets added back in.
        mContentLoaded = false;
        mPreloaded = false;
        if (SceneFile != null)
        {
            // The argument is true only when the scene's manager name differs from
            // GlobalContent's.
            SceneFile.RemoveFromManagers(ContentManagerName != GlobalContent.ContentManagerName);
            SceneFile = null;
        }

    }

    /// <summary>
    /// The string switch is case-sensitive, so "scenefile" or any other name returns null.
    /// </summary>
    public static object GetStaticMember (string memberName)
    {
    	string whatToReturn = memberName;
        switch (whatToReturn)
        {
            case "SceneFile":
                return SceneFile;
        }
        return null;
    }

    private object GetMemberOnThis (string memberName)
    {
    	string whatToReturn = memberName;
        switch (whatToReturn)
        {
            case "SceneFile":
                return SceneFile;
        }
        return null;
    }
    
    public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
    {
        base.Pause(instructions);
        // Set after the base pause has handled the instructions, and never reset here.
        wasPaused = true;
    }

    public void IgnorePausing()
    {
		// Makes the instruction manager leave this object running while the rest pauses.
		FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
    }

    private void CustomInitialize()
    {
    }

    private void CustomActivity()
    {
    }

    private void CustomDestroy()
    {
    }

    private static void CustomLoadStaticContent(string contentManagerName)
    {
    }
}
