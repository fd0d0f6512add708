/*
 * A static factory for Witch entities. CreateWitchOnLayer builds a witch from the type name
 * registered through RegisterActorList and adds it to the engine's managers on the given layer. It
 * then appends the witch to whichever lists were registered and raises WitchCreated. All state
 * sits in static fields shared process-wide, so registration must come before creation. Reset
 * clears the name, the witch list, the pool and the callback.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;
using FlatRedBall.Debugging;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using System.Xml.Serialization;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Collision;
using System.Runtime.CompilerServices;
using FlatRedBall.AI.Pathfinding;
using DraggoFury.Entities;
using DraggoFury.AI;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Content.AI.SteeringBehaviors;
using FlatRedBall.Audio;
using FlatRedBall.TileCollisions;

public static class EngineHooks
{
    public static string WitchName;
    private static EntityPool<Witch> pool = new EntityPool<Witch>();
    private static PositionedObjectList<Witch> witchList;
    private static PositionedObjectList<Enemy> enemyList;
    public static Action<Witch> WitchCreated;
    public static Witch CreateWitch()
    {
        return CreateWitchOnLayer(null);
    }
    public static Witch CreateWitchOnLayer(FlatRedBall.Graphics.Layer layerToAddTo)
    {
        // This throws when neither RegisterActorList overload has supplied a name, or after Reset.
        if (string.IsNullOrEmpty(WitchName))
        {
            throw new Exception("This factory requires that you set the Type before calling AddToManagers");
        }
        Witch witch1 = null;
        witch1 = new Witch(WitchName, false);
        witch1.AddToManagers(layerToAddTo);
        if (witchList != null)
        {
            witchList.Add(witch1);
        }
        if (enemyList != null)
        {
            enemyList.Add(witch1);
        }
        if (WitchCreated != null)
        {
            WitchCreated(witch1);
        }
        return witch1;
    }
    /// <summary>
    /// Both overloads overwrite WitchName, so the name from the most recent registration is used
    /// for every later witch.
    /// </summary>
    public static void RegisterActorList(PositionedObjectList<Witch> container, string type)
    {
        WitchName = type;
        witchList = container;
    }
    public static void RegisterActorList(PositionedObjectList<Enemy> container, string type)
    {
        WitchName = type;
        enemyList = container;
    }
    public static void Reset()
    {
        WitchName = null;
        witchList = null;
        pool.Clear();
        WitchCreated = null;
    }
    private static void FillPool()
    {
        for (int i = 0; i < 20; i++)
        {
            Witch podObject = new Witch(WitchName, false);
            pool.Add(podObject);
        }
    }
    public static void DestroyWitch(Witch podObject)
    {
        EngineHooks.DestroyWitchInstance(podObject, true);
    }
    public static void DestroyWitchInstance(Witch podObject, bool registerUnload)
    {
        podObject.Destroy();
    }
}
