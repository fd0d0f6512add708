/*
 * Holds process-wide flags in static fields: whether input is ignored and whether the debug
 * overlay is shown.
 */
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

public static class GameFlags
{
    private static bool ignoreInput;
    private static bool showDebugOverlay;
    private static string usingPoolingName = "UsingPooling";
    public static bool GetIgnoreInput()
    {
        return ignoreInput;
    }
    /// <summary>
    /// Private, so LockInput is the only outside way to change the flag, and it can only set it to
    /// true. Nothing in this class turns it back off.
    /// </summary>
    private static void SetIgnoreInput(bool value)
    {
        ignoreInput = value;
    }
    public static bool GetShowDebugOverlay()
    {
        return showDebugOverlay;
    }
    public static void SetShowDebugOverlay(bool value)
    {
        showDebugOverlay = value;
    }
    public static void LockInput()
    {
        GameFlags.SetIgnoreInput(true);
    }
}
