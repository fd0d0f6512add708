using System.Collections.Generic;
using EvnoTor.Entities;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace EvnoTor.Mechanics
{
    /// <summary>
    /// Holds the one physics world the levels and entities share. LoadingScreen recreates it when
    /// asked (resetPhysics); StateGamePlay steps it.
    /// </summary>
    public static class Physics
    {
        public static World World = new World(new Vector2(0, -9.82f));

        internal static readonly List<GameEntity> Entities = new List<GameEntity>();

        public static void Reset()
        {
            World = new World(new Vector2(0, -9.82f));
            Entities.Clear();
        }

        /// <summary>Steps the world in slices of at most 1/60 s, keeping each entity's X/Y and
        /// its collision body in step both ways.</summary>
        public static void Step(float seconds)
        {
            while (seconds > 0)
            {
                float dt = System.Math.Min(seconds, 1 / 60f);
                seconds -= dt;
                foreach (GameEntity entity in Entities.ToArray())
                    entity.PushPositionToBody();
                World.Step(dt);
                foreach (GameEntity entity in Entities.ToArray())
                    entity.PullPositionFromBody();
            }
        }
    }
}
