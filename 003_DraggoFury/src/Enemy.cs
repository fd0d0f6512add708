/*
 * Enemy is a positioned game object with a sprite visual and a rectangular collision box. Its
 * constructor stores the name and runs InitializeEntity, which creates the visual, then the
 * collision box, attaches both in PostInitialize, and can register the entity with SpriteManager.
 * Draggo fire that overlaps the box removes health, and an IsAlive guard makes sure death handling
 * and Destroy run only once. Setting CurrentChainName switches the sprite animation, resolves a
 * content path and sets horizontal velocity from the chain name.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NLog;

public partial class Enemy
{
    /// <summary>
    /// Set to true by the Pause override after the base pause has run.
    /// </summary>
    protected bool IsPaused;
    public List<FlatRedBall.Math.Geometry.AxisAlignedRectangle> Hitboxes;
    static private bool isNotApartOfFRBDefaultComponents = false;
    static private bool isCreated;
    static private object syncRoot = new object();
    public static readonly bool EnableDebugDraw = false;
    private bool isRadiusInitialised = false;
    private int gridSpaceValidator;
    protected Layer DrawLayer;
    protected FlatRedBall.Math.Geometry.AxisAlignedRectangle Collision;
    protected SpriteList Sprites = new SpriteList();
    protected bool IsSpawned;
    private bool isRegistered;
    private AnimationController animationController;
    private bool isTiming;

    private double zeroTime;

    /// <summary>
    /// Filled by the CurrentChainName setter with the result of ContentResolver for the new chain.
    /// </summary>
    private string currentChainPath = string.Empty;

    protected List<string> ChainNames = new List<string>();

    /// <summary>
    /// Defaults addToManagers to true, so the entity is registered with the engine as soon as it is
    /// built.
    /// </summary>
    public Enemy(string name)
        : this(name, true)
    {
    }

    public Enemy(string name, bool addToManagers)
    {
        // EntityName must be set first because InitializeEntity passes it to CreateVisual.
        EntityName = name;
        InitializeEntity(addToManagers);
    }

    #region Methods

    /// <summary>
    /// Initialize Entity
    /// </summary>
    /// <param name="addToManagers">Whether to add the Entity to the engine managers.</param>
    protected virtual void InitializeEntity(bool addToManagers)
    {
        // Collision is created after CreateVisual but before PostInitialize, which attaches it to
        // this entity when it has no parent.
        CreateVisual(EntityName);
        Collision = new FlatRedBall.Math.Geometry.AxisAlignedRectangle();
        PostInitialize();

        // When this is false, the caller has to call AddToManagers itself before SpriteManager
        // updates the entity.
        if (addToManagers)
            AddToManagers(null);
    }

    /// <summary>
    /// Add Entity to managers.
    /// </summary>
    /// <param name="layerToAddTo">The layer to add the Entity to.</param>
    public virtual void AddToManagers(Layer layerToAddTo)
    {
        this.DrawLayer = layerToAddTo;

        // SpriteManager moves this object and its attached children each frame; Destroy removes it
        // again.
        SpriteManager.AddPositionedObject(this);

        AddToManagersBottomUp(layerToAddTo);

        doInstructionsAtEndOfAddToManagers();
    }

    public virtual void Activity()
    {
        customActivity();
    }

    /// <summary>
    /// Destroys the Entity, removing it from relevant managers.
    /// </summary>
    public virtual void Destroy()
    {
        SpriteManager.RemovePositionedObject(this);

        CustomDestroy();
    }

    public virtual void PostInitialize()
    {
        // CopyAbsoluteToRelative keeps the part's current world position as its offset from the
        // entity, so attaching it does not make it jump.
        if (Visual != null && Visual.Parent == null)
        {
            Visual.CopyAbsoluteToRelative();
            Visual.AttachTo(this, false);
        }

        if (Collision != null && Collision.Parent == null)
        {
            Collision.CopyAbsoluteToRelative();
            Collision.AttachTo(this, false);
        }

        Collision.Visible = true;
        // For AxisAlignedRectangle, ScaleX and ScaleY are half extents, so the box is 80 by 80
        // units, centred on the entity.
        Collision.ScaleX = 40f;
        Collision.ScaleY = 40f;
    }

    public virtual void AddToManagersBottomUp(Layer layerToAddTo)
    {
        // Position and rotation are saved and zeroed so the collision setup runs at the origin
        // with no rotation, then they are restored, so callers see the entity where it was.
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

        Collision.Visible = true;

        Collision.ScaleX = 40f;
        Collision.ScaleY = 40f;


        X = oldX;
        Y = oldY;
        Z = oldZ;

        RotationX = oldRotationX;
        RotationY = oldRotationY;
        RotationZ = oldRotationZ;
    }

    public virtual void ConvertToManuallyUpdated()
    {
        // Child absolute positions are brought up to date first, because once the entity is
        // manually updated SpriteManager no longer refreshes them.
        this.ForceUpdateDependenciesDeep();
        SpriteManager.ConvertToManuallyUpdated(this);
    }

    public override void Pause(InstructionList instructions)
    {
        base.Pause(instructions);
        this.IsPaused = true;
    }

    public virtual void SetToIgnorePausing()
    {
        // The entity, its sprite and its collision box are each exempted, so their instructions
        // keep running while the game is paused.
        InstructionManager.IgnorePausingFor(this);
        InstructionManager.IgnorePausingFor(this.Visual);
        InstructionManager.IgnorePausingFor(this.Collision);
    }

    protected virtual void CreateReward()
    {
    }

    public virtual void OnHitByDraggoFire()
    {
        // Hits on an entity that is already dead are ignored. From the starting Health of 100,
        // about 834 hits of 0.12 take it to zero or below.
        if (IsAlive)
        {
            Health -= 0.12f;

            if (Health <= 0)
                Die();
        }
    }

    public virtual void Die()
    {
        // Setting IsAlive to false first makes repeat calls do nothing. HandleDeath runs while the
        // entity is still registered, and Destroy runs after it.
        if (IsAlive)
        {
            IsAlive = false;

            HandleDeath();

            Destroy();
        }
    }

    public virtual bool CollideAgainstDraggoFire(FlatRedBall.Math.Geometry.Circle circle)
    {
        // A hit applies damage immediately, so a caller testing every frame deals 0.12 damage for
        // each frame of overlap.
        if (circle.CollideAgainst(Collision))
        {
            OnHitByDraggoFire();
            return true;
        }

        return false;
    }

    public virtual void PrintState()
    {

    }

    #endregion


    #region Properties

    /// <summary>
    /// The CurrentChainName of the current sprite.
    /// </summary>
    public virtual string CurrentChainName
    {
        get
        {
            // Reads straight from Visual, so the sprite has to exist before this is used.
            return Visual.CurrentChainName;
        }

        set
        {
            // The order is sprite chain first, then content path, then velocity. The velocity test
            // uses the same looked-up string that EntitySpawner.Spawn uses to pick the side for a
            // new spawn.
            this.Visual.CurrentChainName = value;
             currentChainPath = ContentResolver(value);
             setHorizontalVelocityFromFilePath(value.Contains(StringTable.Get(341905519)));
        }
    }

    #endregion
}
