using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;

/// <summary>Sets up the game's camera.</summary>
public static class CameraController
{
    static Camera mCamera;

    /// <summary>Takes the camera and places it at the origin.</summary>
    public static void Initialize(Camera camera)
    {
        mCamera = camera;
        mCamera.X = 0;
        mCamera.Y = 0;
    }
}

/// <summary>Builds the start-up entities once, so their textures are loaded before the first level.</summary>
public static class StartupLoader
{
    static readonly List<IDestroyable> mCache = new List<IDestroyable>();

    public static void Load()
    {
        if (mCache.Count == 0)
        {
            GameSession.AddStartupDestroyables(mCache);
        }
    }
}

/// <summary>The animation chain the current level session is recorded under.</summary>
public sealed class ChainRegistry
{
    static readonly ChainRegistry mInstance = new ChainRegistry();
    public string CurrentChainName;

    public static ChainRegistry GetInstance()
    {
        return mInstance;
    }
}

public static class GlobalContent
{
    public const string ContentManagerName = "Global";
}

/// <summary>A pool of entities kept for reuse.</summary>
public sealed class EntityPool<T>
{
    readonly List<T> mItems = new List<T>();

    public void Clear()
    {
        mItems.Clear();
    }

    public void Add(T item)
    {
        mItems.Add(item);
    }
}
