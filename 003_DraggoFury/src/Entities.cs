using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using Keys = Microsoft.Xna.Framework.Input.Keys;

/// <summary>A menu anchor and, in a level, a hazard the ship can touch.</summary>
public interface IOptionTarget
{
    float X { get; set; }
    float Y { get; set; }
    float GetWidth();
    float GetHeight();
    void Detach();
    void AttachTo(PositionedObject newParent, bool changeRelative);
    AxisAlignedRectangle GetCollision();
    void HitShip(ExitMode ship);
}

/// <summary>A turret and fire target; a cannon ball that hits it ends it.</summary>
public class Actor : Enemy
{
    public static bool IsLocked;
    public static int SpawnedCount;
    public Sprite HitByCannonBall;
    protected ExitMode Target;

    public Actor() : this("Global") { }
    public Actor(string name) : base(name) { }
    public Actor(string name, bool addToManagers) : base(name, addToManagers) { }

    public void SetTarget(ExitMode ship)
    {
        Target = ship;
    }

    protected override void customActivity()
    {
        if (HitByCannonBall != null)
        {
            Die();
        }
    }
}

public class Gargoyle : Actor
{
    public Gargoyle() { }
    public Gargoyle(string name) : base(name) { }
}

/// <summary>Throws balls the ship can catch for ammunition.</summary>
public class Pirate : Enemy
{
    public List<Sprite> AllEmittedBalls = new List<Sprite>();
    public bool ShouldDropTrousers;
    public Pirate(string name) : base(name) { }
}

/// <summary>A cannon whose balls hit turrets.</summary>
public class Launcher : Enemy
{
    readonly List<Sprite> mBalls = new List<Sprite>();
    public Launcher(string name) : base(name) { }

    public IEnumerable<Sprite> GetBalls()
    {
        return mBalls;
    }
}

public class Platform : Enemy
{
    /// <summary>The ship stands on this platform.</summary>
    public bool CarriesShip;
    public Platform(string name) : base(name) { }
}

public class Projectile : Enemy
{
    public Projectile(string name) : base(name) { }
}

/// <summary>A particle effect; in a level the ship sets it off by touching it.</summary>
public class CursorEmitter : Enemy
{
    public Emitter Emitter = new Emitter();

    public CursorEmitter(string name) : base(name)
    {
        Emitter.AttachTo(this, false);
    }

    public void Emit()
    {
        Emitter.TimedEmit();
    }

    public override void Destroy()
    {
        Emitter.Detach();
        base.Destroy();
    }
}

/// <summary>The arrows shown beside a selected menu row.</summary>
public class SelectorIndicator : Enemy, IOptionTarget
{
    public SelectorIndicator() : this("Global") { }
    public SelectorIndicator(string name) : base(name) { }
}

public class GridAnchor : Enemy, IOptionTarget
{
    public GridAnchor(string name) : base(name) { }
}

/// <summary>One cell of the level choice grid; its sprite shows the level's icon.</summary>
public class GridCell : Enemy
{
    public GridCell(string name) : base(name) { }
}

/// <summary>A star of the level end effect that lives until its Life runs out.</summary>
public class Star : Enemy
{
    public float Life;
    public Star() : base("Global") { }

    public float GetTimeToLive()
    {
        return 0f;
    }

    public void Flow()
    {
        Life -= TimeManager.SecondDifference;
    }
}

public class ActorEntity : Enemy
{
    public ActorEntity(string name) : base(name) { }
}

/// <summary>Solid from above for a falling ship.</summary>
public class Rope : Enemy
{
    public Rope(string name) : base(name) { }

    public void CollideWithShip(ExitMode ship)
    {
        Collision.CollideAgainstBounce(ship.GetCollision(), 1, 0, 0);
    }
}

/// <summary>A moving fan that carries a ship landing on it.</summary>
public class MovingBlock : Enemy
{
    public MovingBlock(string name) : base(name) { }

    public AxisAlignedRectangle GetFanCollision()
    {
        return Collision;
    }
}

public class Barrel : Enemy
{
    public Barrel(string name) : base(name) { }
}

/// <summary>The level's background; it has no files of its own.</summary>
public class Backdrop : Enemy
{
    public Backdrop(string name) : base(name) { }

    public static void LoadStaticContent(string contentManagerName)
    {
    }
}

// The entities built once at start-up from the same animation file, so its textures are loaded.
public class BackdropLayer : Enemy { public BackdropLayer(string file) : base(file) { } }
public class OverlayLayer : Enemy { public OverlayLayer(string file) : base(file) { } }
public class CloudLayer : Enemy { public CloudLayer(string file) : base(file) { } }
public class BannerLayer : Enemy { public BannerLayer(string file) : base(file) { } }
public class WaterLayer : Enemy { public WaterLayer(string file) : base(file) { } }
public class ButtonRow : Enemy { public ButtonRow(string file) : base(file) { } }
public class FrameLayer : Enemy { public FrameLayer(string file) : base(file) { } }

public class PlayerInput : Enemy
{
    /// <summary>The actions (fire breaths) the player has taken in the current level.</summary>
    public static int ActionCount;
    public PlayerInput(string file) : base(file) { }
}

/// <summary>The pause menu: Up and Down move the selection over its items.</summary>
public class MenuTypes : Enemy
{
    public enum MenuState { Paused }

    const float ItemSpacing = 40f;
    int mSelectedIndex;
    int mMaxItems;

    public MenuTypes(string name, bool addToManagers) : base(name, addToManagers) { }

    public static void LoadStaticContent(string contentManagerName)
    {
    }

    /// <summary>The paused menu offers resume and quit.</summary>
    public void Init(MenuState state)
    {
        mMaxItems = 2;
        mSelectedIndex = 0;
    }

    public float GetAdjustY() { return ItemSpacing; }
    public int GetMaxItems() { return mMaxItems; }
    public int GetSelectedIndex() { return mSelectedIndex; }

    protected override void customActivity()
    {
        if (mMaxItems == 0) return;
        if (InputManager.Keyboard.KeyPushed(Keys.Down)) mSelectedIndex = (mSelectedIndex + 1) % mMaxItems;
        if (InputManager.Keyboard.KeyPushed(Keys.Up)) mSelectedIndex = (mSelectedIndex + mMaxItems - 1) % mMaxItems;
    }
}

/// <summary>The button bar of the level choice screen.</summary>
public class ButtonPanel : Enemy
{
    public ButtonPanel(string name, bool addToManagers) : base(name, addToManagers) { }

    public static void LoadStaticContent(string contentManagerName)
    {
    }

    public void Hide()
    {
        Visual.Visible = false;
    }
}

namespace DraggoFury.Entities
{
    public class Witch : Actor
    {
        public Witch(string name, bool addToManagers) : base(name, addToManagers) { }
    }

    /// <summary>The knight walking across the main menu.</summary>
    public class KnightThin : Enemy
    {
        public KnightThin(string name) : base(name)
        {
            XVelocity = -WalkSpeed;
        }

        public FlatRedBall.Sprite GetCurrentMovement()
        {
            return Visual;
        }

        public AxisAlignedRectangle EntireShapeCollection
        {
            get { return Collision; }
        }
    }
}
