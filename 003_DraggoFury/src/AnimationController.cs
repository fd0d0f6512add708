/*
 * Keeps the per-level registry of spawned enemies and runs the player ship's collision pass.
 * SpawnEntity creates an entity and sorts it by runtime type into the shared actors list and into
 * the narrower lists (platforms, hazards, fire targets, turrets, emitters, launchers, pirates)
 * that UpdateCollisions walks. UpdateAll drives one frame: first every actor's Activity, then the
 * collision pass, then the ship's ShipActivity. The ship lives in a static field shared by all
 * instances, which lets the static callbacks handed to List.ForEach reach it. ClearAll empties the
 * registries between levels.
 */
using System;
using System.Collections.Generic;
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
using DraggoFury;
using DraggoFury.Entities;
using DraggoFury.AI;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Content.Polygon;
using FlatRedBall.Content.AI.SteeringBehaviors;
using FlatRedBall.Audio;
using FlatRedBall.TileCollisions;

public sealed class AnimationController
{
    ScreenBase screen;
    public EventHandler EntitySpawned;
    public string spawnName;
    public GameplayScreen currentScreen;
    /// <summary>
    /// Solid rectangles the ship bounces off whichever way it moves. They are used without a null
    /// check, so this must be assigned before UpdateCollisions runs.
    /// </summary>
    public List<AxisAlignedRectangle> BlockingRectangles;
    public PositionedObjectList<Barrel> Barrels;
    private IProcessor levelContext;
    private PositionedObjectList<Enemy> actors = new PositionedObjectList<Enemy>();
    private PositionedObjectList<IOptionTarget> hazards = new PositionedObjectList<IOptionTarget>();
    private PositionedObjectList<Enemy> fireTargets = new PositionedObjectList<Enemy>();
    private PositionedObjectList<CursorEmitter> emitters = new PositionedObjectList<CursorEmitter>();
    public PositionedObjectList<Actor> turrets = new PositionedObjectList<Actor>();
    private PositionedObjectList<Pirate> pirates = new PositionedObjectList<Pirate>();
    private PositionedObjectList<Launcher> launchers = new PositionedObjectList<Launcher>();
    public List<Platform> platforms = new List<Platform>();
    public AnimationController()
    {
    }
    public IProcessor GetLevelContext()
    {
        return levelContext;
    }
    public void SetLevelContext( IProcessor value)
    {
        levelContext = value;
    }
    /// <summary>
    /// Static, so every controller and the static callbacks below see the same ship. While it is
    /// null, UpdateCollisions does nothing.
    /// </summary>
    static ExitMode playerShip;
    public static  ExitMode GetPlayerShip ()
    {
        return playerShip;
    }
    public static  void SetPlayerShip( ExitMode value)
    {
        playerShip = value;
    }
    public PositionedObjectList<Enemy> GetActors()
    {
        return actors;
    }
    /// <summary>
    /// Builds T through a constructor that takes a string, not through new(), so T needs such a
    /// constructor. Any exception during construction or registration is logged, and null is
    /// returned instead of throwing. One entity can land in several lists: an Actor goes into
    /// actors, fireTargets and turrets, and is given the current ship as its target. EntitySpawned
    /// is raised last, with the entity as sender and null args.
    /// </summary>
    public T SpawnEntity<T>(float x, float y, string name) where T : Enemy, new()
    {
        T entity = null;
        try
        {
            // spawnName, when not null, wins over name for every spawn.
            entity = (T)System.Activator.CreateInstance(typeof(T),  new object[]{spawnName ?? name});
            entity.X = x;
            entity.Y = y;
            entity.SetAnimationController(this);
            actors.Add(entity);
            if (entity is Platform)
            {
                platforms.Add(entity as Platform);
            }
            if (entity is IOptionTarget)
            {
                hazards.Add(entity as IOptionTarget);
            }
            if (entity is Actor || entity is Projectile)
            {
                AddFireTarget(entity);
            }
            if ( entity is Actor)
            {
                (entity as Actor).SetTarget(GetPlayerShip());
                turrets.Add(entity as Actor);
            }
            if (entity is CursorEmitter)
            {
                emitters.Add(entity as CursorEmitter);
            }
            if (entity is Launcher)
            {
                launchers.Add(entity as Launcher);
            }
            if (entity is Pirate)
            {
                pirates.Add(entity as Pirate);
            }
            if (EntitySpawned != null)
            {
                EntitySpawned(entity, null);
            }
            return entity;
        }
        catch (Exception err)
        {
            ErrorReporter.LogError(err);
        }
        return null;
    }
    public PositionedObjectList<Launcher> GetLaunchers()
    {
        return launchers;
    }
    public void AddFireTarget(Enemy value)
    {
        fireTargets.Add(value);
    }
    /// <summary>
    /// Tests every registered hazard against the given ship and lets each one that overlaps apply
    /// its effect through HitShip. ApplyHazard does the same for a single hazard against the static
    /// ship.
    /// </summary>
    public void ResolveHazardHits(ExitMode draggo)
    {
        for (int i = hazards.Count - 1; i >= 0; i--)
        {
            IOptionTarget hazard = hazards[i];
            if (draggo.CollidesWith(hazard.GetCollision()))
            {
                hazard.HitShip(draggo);
            }
        }
    }
    public void UpdateCollisions(List<AxisAlignedRectangle> boundaries, PositionedObjectList<MovingBlock> fans, PositionedObjectList<Rope> ropes, List<Polygon> polygons)
    {
        // With no ship there is nothing to collide, and the launchers' Activity further down is
        // skipped as well.
        if (GetPlayerShip () == null)
        {
            return;
        }
        // Ground flags are cleared first and set again only by what touches the ship this frame,
        // so a ship that has left a platform reads false.
        GetPlayerShip().SetOnPlatform(false);
        if (platforms != null)
        {
            foreach (Platform platform in platforms)
            {
                if (platform.CarriesShip)
                {
                    GetPlayerShip().SetOnPlatform(true);
                }
            }
        }
        GetPlayerShip().SetOnFan(false);
        CollideWithBoundaries (boundaries, polygons);
        // Ropes and fans catch the ship only while it falls (YVelocity below zero); rising through
        // them has no effect.
        if (GetPlayerShip().YVelocity < 0)
        {
            foreach (Rope rope in ropes)
            {
                rope.CollideWithShip(GetPlayerShip());
            }
            foreach (MovingBlock fan in  fans)
            {
                if (fan.GetFanCollision().CollideAgainstBounce(GetPlayerShip().GetCollision(), 1, 0, 0))
                {
                    // The ship takes the fan's horizontal speed, so it is carried along while it
                    // stands on the fan.
                    GetPlayerShip().XVelocity = fan.XVelocity;
                    GetPlayerShip().SetOnFan(true);
                }
            }
        }
        foreach (CursorEmitter emitter in emitters)
        {
            if (GetPlayerShip().CollidesWith(emitter.GetCollision()))
            {
                emitter.Emit();
            }
        }
        foreach (Launcher cannon in launchers)
        {
            // Each launcher is advanced here, inside the collision pass, before its balls are
            // tested against every turret.
            cannon.Activity();
            foreach (Sprite ball in cannon.GetBalls())
            {
                foreach (Actor turret in turrets)
                {
                    if (turret.GetCollision().CollideAgainstMove(ball.CollisionCircle, 0, 1))
                    {
                        turret.HitByCannonBall = ball;
                    }
                }
            }
        }
        foreach (Pirate pirate in pirates)
        {
            // Walks backward because caught balls are removed from AllEmittedBalls inside the
            // loop. Each ball the ship touches grants the default ammo once.
            for (int i = pirate.AllEmittedBalls.Count - 1; i > -1; i--)
            {
                Sprite ball = pirate.AllEmittedBalls[i];
                if (GetPlayerShip().CollidesWith(ball.CollisionCircle))
                {
                    AddDefaultAmmo();
                    pirate.AllEmittedBalls.Remove(ball);
                }
            }
        }
        ResolveHazardHits(GetPlayerShip());
        // Every fire particle is tested against every fire target. The Count check guards index i
        // in case the collision call shrank the list.
        foreach (Sprite particle in GetPlayerShip().GetFire())
        {
            for (int i = fireTargets.Count - 1; i > -1; i--)
            {
                Enemy target = fireTargets[i];
                if (target.CollideAgainstDraggoFire(particle.CollisionCircle))
                {
                    if (fireTargets.Count > i)
                    {
                        // Only a Pirate whose HasDied reports true after the hit gets
                        // ShouldDropTrousers set.
                        if (target.HasDied())
                        {
                            if (fireTargets[i] is Pirate)
                            {
                                (fireTargets[i] as Pirate).ShouldDropTrousers = true;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clears the boundary and polygon flags, then bounces the ship off the blocking rectangles
    /// whichever way it is moving. Floors, platforms and polygons are tested only while the ship
    /// falls, which makes them landable from above and passable from below.
    /// </summary>
    private void CollideWithBoundaries(List<AxisAlignedRectangle> boundaries, List<Polygon> polygons)
    {
        GetPlayerShip().SetOnBoundary(false);
        GetPlayerShip().SetOnPolygon(false);
        BlockingRectangles.ForEach(BounceOffBlocking);
        if (GetPlayerShip().YVelocity < 0)
        {
            boundaries.ForEach(LandOnBoundary);
            if (platforms != null)
            {
                platforms.ForEach(LandOnPlatform);
            }
            polygons.ForEach(CollideWithPolygon);
        }
    }
    public void AddDefaultAmmo()
    {
        // 25 is the amount granted for each pirate ball the ship catches in UpdateCollisions.
        // AddAmmo applies the difficulty scaling.
        AddAmmo(25);
    }
    public void AddAmmo(int percent)
    {
        // Hard difficulty multiplies by 1.5 and truncates. For example, 25 gives 37.5, which
        // becomes 37.
        if (GameSettings.Current.GetDifficulty() == GameSettings.Difficulty.Hard)
        {
            percent = (int)(percent * 1.5f);
        }
        GetPlayerShip().AddAmmo(percent);
    }
    public void ApplyHazard(IOptionTarget hazard)
    {
        if (GetPlayerShip().CollidesWith(hazard.GetCollision()))
        {
            hazard.HitShip(GetPlayerShip());
        }
    }
    public void UpdateAll(List<AxisAlignedRectangle> boundaries, PositionedObjectList<MovingBlock> fans, PositionedObjectList<Rope> ropes, List<Polygon> polygons)
    {
        // Actors act before collisions are resolved. The ship acts last, so ShipActivity sees the
        // ground, fan and platform flags just computed.
        foreach (Enemy entity in actors)
        {
            entity.Activity();
        }
        UpdateCollisions(boundaries, fans, ropes, polygons);
        if (GetPlayerShip() != null)
        {
            GetPlayerShip().ShipActivity();
        }
    }
    /// <summary>
    /// Empties every registry but keeps the static ship, the level context, BlockingRectangles and
    /// Barrels.
    /// </summary>
    public void ClearAll()
    {
        actors.Clear();
        hazards.Clear();
        fireTargets.Clear();
        emitters.Clear();
        turrets.Clear();
        pirates.Clear();
        launchers.Clear();
        platforms.Clear();
    }
    /// <summary>
    /// Static so it can be passed to List.ForEach; it reaches the ship through the static field.
    /// </summary>
    private static void BounceOffBlocking(AxisAlignedRectangle boundary)
    {
        boundary.CollideAgainstBounce(GetPlayerShip().GetCollision(), 1, 0, 0);
    }
    private static void LandOnBoundary(AxisAlignedRectangle boundary)
    {
        if (boundary.CollideAgainstBounce(GetPlayerShip().GetCollision(), 1, 0, 0))
        {
            GetPlayerShip().SetOnBoundary(true);
        }
    }
    /// <summary>
    /// A platform counts as ground only through its CarriesShip flag; there is no shape test here.
    /// </summary>
    private static void LandOnPlatform(Platform platform)
    {
        if (platform.CarriesShip)
        {
            GetPlayerShip().SetOnBoundary(true);
        }
    }
    private static void CollideWithPolygon(Polygon polygon)
    {
        if (polygon.CollideAgainstBounce(GetPlayerShip().GetCollision(), 1, 0, 0))
        {
            GetPlayerShip().SetOnPolygon(true);
        }
    }
}
