/*
 * Adds the shared fields to the partial Enemy class and makes it a PositionedObject, which gives
 * it position, rotation and attachment, and an IDestroyable. The fields cover the sprite, health,
 * flags for targeting and life state, a stored position, a destroyed handler and a bounds
 * rectangle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Splines;
using FlatRedBall.Math.Geometry;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;

/// <summary>
/// Base class for entities in the game
/// </summary>
public partial class Enemy : PositionedObject, IDestroyable
{        
    #region Fields

    /// <summary>
    /// PostInitialize attaches this sprite to the entity, and the CurrentChainName property reads
    /// and sets its animation chain.
    /// </summary>
    protected Sprite Visual;

    #endregion

    #region Properties

    /// <summary>
    /// Each draggo fire hit in OnHitByDraggoFire removes 0.12 from this value.
    /// </summary>
    public float Health = 100;
    public bool IsTargetable = true;
    protected string ChainName;
    protected bool IsActive = true;
    protected bool IsDying;
    private Microsoft.Xna.Framework.Vector3 oldPosition;
    protected bool IsDead;
    private System.EventHandler destroyed;
    /// <summary>
    /// This is kept apart from the Collision rectangle that draggo fire is tested against.
    /// </summary>
    public FlatRedBall.Math.Geometry.AxisAlignedRectangle Bounds;
    #endregion
    private static string exceptionMessage;
}
