using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;

/// <summary>
/// The members of Enemy that its two halves call but neither holds: the visual built from the entity
/// name, the life flag, the hooks of the entity's life cycle and the accessors the game uses.
/// </summary>
public partial class Enemy
{
    protected const float WalkSpeed = 60f;

    public event EventHandler Destroyed
    {
        add { destroyed += value; }
        remove { destroyed -= value; }
    }

    public string EntityName { get; set; }

    public bool IsAlive
    {
        get { return !IsDead; }
        set { IsDead = !value; }
    }

    /// <summary>Set by the level when this entity is to spawn another one.</summary>
    public bool ShouldSpawn;

    /// <summary>The level screen the entity lives in, which creates the entities it spawns.</summary>
    public GameplayScreen ParentScreen
    {
        get { return GameSession.GetCurrentScreen(); }
    }

    /// <summary>
    /// Builds the entity's sprite. A name ending in .achx is an animation file whose first chain
    /// the sprite plays; any other name gives a blank sprite.
    /// </summary>
    private void CreateVisual(string name)
    {
        Visual = new Sprite();
        Visual.Texture = FlatRedBall.Content.ContentLoader.BlankTexture;
        if (name != null && name.EndsWith(".achx", StringComparison.OrdinalIgnoreCase))
        {
            Visual.AnimationChains = FlatRedBallServices.Load<AnimationChainList>(name, FlatRedBallServices.GlobalContentManager);
            if (Visual.AnimationChains.Count > 0)
            {
                Visual.SetAnimationChain(Visual.AnimationChains[0]);
                Visual.Animate = true;
            }
        }
    }

    protected virtual void doInstructionsAtEndOfAddToManagers()
    {
        SpriteManager.AddToLayer(Visual, DrawLayer);
    }

    protected virtual void customActivity()
    {
    }

    protected virtual void HandleDeath()
    {
    }

    /// <summary>Removes the sprite and tells the listeners of Destroyed.</summary>
    protected virtual void CustomDestroy()
    {
        SpriteManager.RemoveSprite(Visual);
        if (destroyed != null)
        {
            destroyed(this, EventArgs.Empty);
        }
    }

    private string ContentResolver(string chainName)
    {
        return EntityName + "#" + chainName;
    }

    /// <summary>The entity walks to the right when the chain names that side, else to the left.</summary>
    private void setHorizontalVelocityFromFilePath(bool toTheRight)
    {
        XVelocity = toTheRight ? WalkSpeed : -WalkSpeed;
    }

    /// <summary>Moves the sprite on by the given number of frames, wrapping at the end of its chain.</summary>
    public void AdvanceAnimation(float frames)
    {
        if (Visual.CurrentChain != null && Visual.CurrentChain.Count > 0)
        {
            Visual.CurrentFrameIndex = (Visual.CurrentFrameIndex + (int)frames) % Visual.CurrentChain.Count;
        }
    }

    public void SetAnimationController(AnimationController controller)
    {
        animationController = controller;
    }

    /// <summary>True once the entity has died.</summary>
    public bool HasDied()
    {
        return !IsAlive;
    }

    public Sprite GetVisual()
    {
        return Visual;
    }

    public AxisAlignedRectangle GetCollision()
    {
        return Collision;
    }

    public float GetWidth()
    {
        return Collision.ScaleX * 2;
    }

    public float GetHeight()
    {
        return Collision.ScaleY * 2;
    }

    /// <summary>A hazard the ship touches throws it back up and away.</summary>
    public void HitShip(ExitMode ship)
    {
        ship.YVelocity = 300f;
        ship.XVelocity = ship.X < X ? -200f : 200f;
    }
}
