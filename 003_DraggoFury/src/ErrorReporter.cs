/*
 * A static wrapper around one NLog logger for this class. Trace, info and error messages go to
 * NLog, and info messages are also handed to PostDebugMessage. LogInfo and LogError catch their
 * own failures, so a logging fault in either does not throw into game code.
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
using NLog;

internal sealed class ErrorReporter
{
    static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    public static void LogTrace(string value)
    {
        logger.Log(LogLevel.Trace, value);
    }

    public static void LogInfo(string value)
    {
        try
        {
            logger.Log(LogLevel.Info, value);
            PostDebugMessage(value);
        }
        catch(Exception err)
        {
            PostDebugMessage(BuildMessage(err));
        }
    }
    public static void LogError(Exception err)
    {
        try
        {
            string value = BuildMessage(err);
            logger.Log(LogLevel.Error, value);
        }
        catch(Exception err2)
        {
            PostDebugMessage(BuildMessage(err2));
        }

    }

    /// <summary>
    /// Joins the message, one level of inner-exception message and the stack trace with no
    /// separators. Deeper inner exceptions are not included.
    /// </summary>
    private static string BuildMessage(Exception err)
    {
        string message = err.Message;
        if (err.InnerException != null)
        {
            message += err.InnerException.Message;
        }
        message += err.StackTrace;
        return message;
    }

    private static void PostDebugMessage(string value)
    {
    }
}
