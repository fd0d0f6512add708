using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using Keys = Microsoft.Xna.Framework.Input.Keys;

/// <summary>
/// The player's ship and the level's exit, and the start screens saved in the settings.
/// The ship runs with Left and Right, jumps with Up from the ground and breathes fire with Down,
/// which costs ammunition.
/// </summary>
public class ExitMode : Enemy
{
    /// <summary>The start screen: the menu.</summary>
    public const int Menu = 0;
    /// <summary>The start screen: a new game.</summary>
    public const int StartGame = 1;

    const float RunSpeed = 250f;
    const float JumpSpeed = 450f;
    const float FireSpeed = 500f;
    const double FireLife = 0.6;
    const int MaxAmmo = 100;

    bool onBoundary;
    bool onPolygon;
    bool onFan;
    bool onPlatform;
    int ammo = MaxAmmo;
    int deaths;
    int treasure;
    float facing = 1;
    readonly List<FlatRedBall.Sprite> fire = new List<FlatRedBall.Sprite>();
    readonly List<double> fireTimes = new List<double>();

    public ExitMode(string name) : base(name)
    {
    }

    public void SetOnBoundary(bool value) { onBoundary = value; }
    public void SetOnPolygon(bool value) { onPolygon = value; }
    public void SetOnFan(bool value) { onFan = value; }
    public void SetOnPlatform(bool value) { onPlatform = value; }

    /// <summary>Adds ammunition, up to the maximum; each pick-up counts as treasure.</summary>
    public void AddAmmo(int amount)
    {
        ammo = Math.Min(MaxAmmo, ammo + amount);
        treasure++;
    }

    public int GetAmmo() { return ammo; }
    public int GetDeathCount() { return deaths; }
    public int GetTreasureCount() { return treasure; }

    public bool CollidesWith(AxisAlignedRectangle rectangle)
    {
        return Collision.CollideAgainst(rectangle);
    }

    public bool CollidesWith(Circle circle)
    {
        return circle.CollideAgainst(Collision);
    }

    /// <summary>The fire the ship is breathing.</summary>
    public IEnumerable<FlatRedBall.Sprite> GetFire()
    {
        return fire;
    }

    /// <summary>Puts the ship back at a place after it fell out of the level.</summary>
    public void Respawn(float x, float y)
    {
        X = x;
        Y = y;
        XVelocity = 0;
        YVelocity = 0;
        deaths++;
    }

    /// <summary>The ship's step of a frame, after the collisions have set its ground flags.</summary>
    public void ShipActivity()
    {
        bool grounded = onBoundary || onPolygon || onFan || onPlatform;
        if (InputManager.Keyboard.KeyDown(Keys.Left))
        {
            XVelocity = -RunSpeed;
            facing = -1;
        }
        else if (InputManager.Keyboard.KeyDown(Keys.Right))
        {
            XVelocity = RunSpeed;
            facing = 1;
        }
        else if (!onFan)
        {
            XVelocity = 0;
        }
        if (grounded && InputManager.Keyboard.KeyPushed(Keys.Up))
        {
            YVelocity = JumpSpeed;
        }
        if (InputManager.Keyboard.KeyPushed(Keys.Down) && ammo > 0)
        {
            BreatheFire();
        }
        for (int i = fire.Count - 1; i >= 0; i--)
        {
            fire[i].CollisionCircle.Position = fire[i].Position;
            if (TimeManager.SecondsSince(fireTimes[i]) > FireLife)
            {
                SpriteManager.RemoveSprite(fire[i]);
                fire.RemoveAt(i);
                fireTimes.RemoveAt(i);
            }
        }
    }

    void BreatheFire()
    {
        ammo--;
        PlayerInput.ActionCount++;
        var flame = new FlatRedBall.Sprite();
        flame.Texture = FlatRedBall.Content.ContentLoader.BlankTexture;
        flame.X = X + facing * Collision.ScaleX;
        flame.Y = Y;
        flame.XVelocity = facing * FireSpeed;
        flame.SetCollision(new Circle { Radius = 16 });
        SpriteManager.AddSprite(flame);
        fire.Add(flame);
        fireTimes.Add(TimeManager.CurrentTime);
    }

    public override void Destroy()
    {
        foreach (var flame in fire)
        {
            SpriteManager.RemoveSprite(flame);
        }
        fire.Clear();
        fireTimes.Clear();
        base.Destroy();
    }
}
