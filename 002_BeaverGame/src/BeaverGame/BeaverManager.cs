/*
 * Spawns, updates and removes the game's beavers, and keeps a grid path finder's blockades in step
 * with them. In UpdateBeavers a spawn timer adds a beaver of a random class at intervals, with at
 * most five alive at once. Each spawn runs AddBeaver and then ResetSpawnTimer. Each update also
 * rebuilds the blockades, applies overseer auras and repair ticks, and calls every beaver's
 * Activity. KillBeavers marks beavers caught in a blast as dead and resets the same timer. Those
 * beavers leave the list later, in UpdateBeavers.
 */
using System.Collections.Generic;
using BeaverGame.Entities;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Audio;
using Microsoft.Xna.Framework;
using System;
using TelvoVan;

namespace BeaverGame
{
  public class BeaverManager
  {
    public const bool Debug = true;
    private const int MIN_SPAWN_INTERVAL = 7000;
    private const int MAX_SPAWN_INTERVAL = 12000;
    private const int MAX_BEAVERS = 5;
    private const float SPAWN_POINT_Y = -80;

    public List<BeaverGame.Entities.BeaverGlue> BeaverList
    {
      get;
      private set;
    }

    /// <summary>
    /// Target in milliseconds for SpawnTime. It starts at 0, so the first update spawns a beaver at
    /// once unless the game is over.
    /// </summary>
    private int NextSpawnTime;
    /// <summary>
    /// Milliseconds since the last reset. A value of -1 freezes it, and because NextSpawnTime is at
    /// least 7000 after any reset, nothing spawns while it is frozen.
    /// </summary>
    private int SpawnTime;

    public GamePathFinder pathing;

    public BeaverManager()
    {
      this.BeaverList = new List<BeaverGame.Entities.BeaverGlue>();
      this.pathing = new GamePathFinder(GlobalData.Options.BorderBound.Left, GlobalData.Options.BorderBound.Right,
        GlobalData.Options.BorderBound.Bottom, GlobalData.Options.BorderBound.Top);
    }

    public void AddBeaver(BeaverClass SkillClass)
    {
      var b = new BeaverGame.Entities.BeaverGlue(BeaverGame.Entities.BeaverGlue.ContentManagerName, true)
      {
        SkillClass = SkillClass
      };
      this.BeaverList.Add(b);
      // Circle range on Overseers.
      if (SkillClass == BeaverClass.OVERSEER && GlobalData.Debug)
      {
        Circle c = ShapeManager.AddCircle();
        c.Radius = BeaverStats.OVERSEER_RANGE;
        c.AttachTo(b, true);
      }
      // The beaver enters on one side, chosen with equal odds: x is 90, or 1190 at the default
      // 1280 width.
      int spawnX = (GlobalData.RandomGenerator.Next(2) == 0) ? 90 : GlobalData.Options.ScreenWidth - 90;

      b.Position = new Microsoft.Xna.Framework.Vector3(spawnX, 100, b.Z);
      // Picks a random target inside BorderBound. Next(n) excludes n, so with the default bounds x
      // falls in 100..1149 and y in 125..574.
      b.Destination = new Vector2(
        GlobalData.RandomGenerator.Next(GlobalData.Options.BorderBound.Right - GlobalData.Options.BorderBound.Left) + GlobalData.Options.BorderBound.Left,
        GlobalData.RandomGenerator.Next(GlobalData.Options.BorderBound.Top - GlobalData.Options.BorderBound.Bottom) + GlobalData.Options.BorderBound.Bottom);
    }

    public void UpdateBeavers(WallSection.WallStatus WoodpeckerTargetDamage, float Seconds)
    {
      // Blockades are rebuilt from scratch on every update, so a wall that leaves Greater_Spray,
      // or a beaver that has moved, stops blocking.
      pathing.ClearMapBlockades();
      foreach(var wall in GlobalData.Map.Walls)
      {
        if(wall.State == BeaverGame.Entities.WallSection.WallStatus.Greater_Spray)
        {
          // Is Greater_Spray on so it's impassable right now.
          pathing.AddMapBlockade(new Microsoft.Xna.Framework.Vector2(wall.X,wall.Y));
        }
      }
      foreach (var beaver in BeaverList)
      {
        // The comparisons are strict, so a beaver on an edge or outside the area adds no blockade,
        // including a fresh spawn at x 90.
        if (beaver.Position2.X > GlobalData.Options.BorderBound.Left && beaver.Position2.X < GlobalData.Options.BorderBound.Right && beaver.Position2.Y > GlobalData.Options.BorderBound.Bottom
          && beaver.Position2.Y < GlobalData.Options.BorderBound.Top)
        {
          // If the location is within the borders of the gameplay area.
          pathing.AddMapBlockade(beaver.Position2);
        }
      }
      if (SpawnTime > -1)
      {
        SpawnTime += (int)(Seconds * 1000);
      }

      float d = 1f;// Half timer until the second beaver.
      // With fewer than two beavers the wait is halved. For example, a NextSpawnTime of 9000 gives
      // a spawn after 4500 ms.
      if (BeaverList.Count < 2) d = 0.5f;

      if (SpawnTime >= NextSpawnTime * d && BeaverList.Count < MAX_BEAVERS && !GlobalData.GameOver)
      {
        // Next(9) yields 0..8: 0-1 gives an overseer (2 in 9), 2-4 a repair beaver (3 in 9) and
        // 5-8 a soldier (4 in 9).
        int c = GlobalData.RandomGenerator.Next(9);
        if (c < 2)
          AddBeaver(BeaverClass.OVERSEER);
        else
          if (c < 5)
            AddBeaver(BeaverClass.REPAIR);
          else
            AddBeaver(BeaverClass.SOLDIER);
        ResetSpawnTimer(false);
      }

      BeaverGlue Dead = null;
      foreach (var b in this.BeaverList)
      {
        // NearestOverseer skips the beaver itself and returns 5000 when there is no other
        // overseer, so a lone overseer gets no aura. Out of range, the aura drops by the frame
        // time cut to whole milliseconds.
        if (NearestOverseer(b) <= BeaverStats.OVERSEER_RANGE)
          b.OverseerAura = 1;
        else
          b.OverseerAura -= (int)(Seconds*1000)/1000f;
          
        if (b.MyTask == BeaverGame.Entities.BeaverGlue.Task.Repair && !b.Transit)
        {
          // Repair applies in 500 ms ticks. Subtracting 500 keeps the remainder, but at most one
          // tick is applied per update.
          b.RepairTime += (int)(Seconds*1000);
          if (b.RepairTime >= 500)
          {
            b.RepairTime -= 500;
            b.TargetSector.Damage -= (int)b.RepairSpeed;
            b.TargetSector.Damage = Math.Max(b.TargetSector.Damage, 0);
          }
        }

        // Only one beaver below y -100 is removed per call: the last one found. Any others go on
        // later calls. Removal waits until after the loop because changing a List during foreach
        // throws.
        if (b.Position.Y < -100)
          Dead = b;

        b.Activity();
      }

      if (Dead != null)
      {
        Dead.Destroy();
        this.BeaverList.Remove(Dead);
      }
    }

    public void KillBeavers(Vector2 Position, float RadiusComposite, bool permaDeath)
    {
      // Hits are tested with a temporary circle at Position. A hit beaver stays in BeaverList
      // until UpdateBeavers finds its Y below -100. The spawn timer is reset once for each hit.
      Circle bang = new Circle();
      bang.Radius = RadiusComposite;
      bang.Position.X = Position.X;
      bang.Position.Y = Position.Y;

      foreach (var b in this.BeaverList)
      {
        if (bang.CollideAgainst(b.CollisionSolid))
        {
          b.Dead = true;
          b.Z = 4;
          AudioManager.PlaySound("Dying");
          ResetSpawnTimer(permaDeath);
          b.CollisionSolid.Detach();
          ShapeManager.Remove(b.CollisionSolid);
        }
      }
    }

    public void ResetSpawnTimer(bool permaDeath)
    {
      // Next(5000) gives 0..4999, so the next interval is 7000..11999 ms.
      this.NextSpawnTime = BeaverManager.MIN_SPAWN_INTERVAL + GlobalData.RandomGenerator.Next(5000);
      if (permaDeath)
        this.SpawnTime = -1;
      else
        this.SpawnTime = 0;
    }

    public int AttackBeaverCount()
    {
      int count = 0;
      foreach (var b in this.BeaverList)
      {
        if (b.MyTask == Entities.BeaverGlue.Task.Attack)
        {
          ++count;
        }
      }
      return count;
    }

    public float NearestOverseer(BeaverGlue b)
    {
      // Starting at 5000 squared makes the result 5000 when no other overseer is found.
      float hold = 5000 * 5000;
      float current = 0;
      foreach (var s in BeaverList)
      {
        // Only beavers of the OVERSEER class other than b are measured.
        if (!(s.SkillClass != BeaverClass.OVERSEER || s.Equals(b)))
        {
          current = Vector2.DistanceSquared(b.Position2, s.Position2);
          if (current < hold)
            hold = current;
        }
      }
      return (float)Math.Sqrt(hold);
    }
  }
}
