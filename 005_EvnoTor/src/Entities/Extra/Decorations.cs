/*
 * Decorative swarms of sprites attached to a parent object, with no physics bodies. Bats creates
 * NumberOfBats sprites when added to managers and moves them each frame along a figure-eight. Bugs
 * sets that count from IsBugPack before the base creates sprites, and replaces the motion with
 * random jitter.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;

namespace EvnoTor.Entities.Extra
{
    /// <summary>Background bats circling about their place; they touch nothing.</summary>
    public class Bats : PositionedObject, IDestroyable
    {
        protected readonly List<Sprite> sprites = new List<Sprite>();
        float time;

        public Bats(string contentManagerName, bool addToManagers)
        {
            if (addToManagers)
                AddToManagers(null);
        }

        /// <summary>
        /// Read only when AddToManagers creates sprites; changing it afterwards does not alter an
        /// existing swarm.
        /// </summary>
        public int NumberOfBats { get; set; } = 3;

        public static void LoadStaticContent(string contentManagerName)
        {
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            SpriteManager.AddPositionedObject(this);
            for (int i = 0; i < NumberOfBats; i++)
            {
                var sprite = new Sprite();
                sprite.AttachTo(this, false);
                SpriteManager.AddToLayer(sprite, layerToAddTo);
                sprites.Add(sprite);
            }
        }

        public virtual void Activity()
        {
            time += TimeManager.SecondDifference;
            for (int i = 0; i < sprites.Count; i++)
            {
                // Sprites are spaced evenly in phase; with 3 bats at time 0 the angles are 0, 2.09
                // and 4.19 radians. X swings ±1.5 and Y ±0.5 at twice the rate, tracing a
                // figure-eight.
                float angle = time + i * MathF.Tau / sprites.Count;
                sprites[i].RelativeX = 1.5f * MathF.Cos(angle);
                sprites[i].RelativeY = 0.5f * MathF.Sin(2 * angle);
            }
        }

        public void Destroy()
        {
            foreach (Sprite sprite in sprites)
                SpriteManager.RemoveSprite(sprite);
            // Cleared so Activity afterwards loops over nothing.
            sprites.Clear();
            SpriteManager.RemovePositionedObject(this);
        }

        public void ConvertToManuallyUpdated()
        {
        }
    }

    /// <summary>Insects buzzing about their place: one, or a swarm of five (IsBugPack).</summary>
    public class Bugs : Bats
    {
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            Mosquito
        }

        public Bugs(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public bool IsBugPack { get; set; }
        public VariableState CurrentState { get; set; }

        public override void AddToManagers(Layer layerToAddTo)
        {
            // Must be set before base.AddToManagers, which creates that many sprites.
            NumberOfBats = IsBugPack ? 5 : 1;
            base.AddToManagers(layerToAddTo);
        }

        public override void Activity()
        {
            foreach (Sprite sprite in sprites)
            {
                // Each frame every sprite jumps to a random offset within ±0.15 of the centre; no
                // time is kept.
                sprite.RelativeX = (float)(FlatRedBallServices.Random.NextDouble() - 0.5) * 0.3f;
                sprite.RelativeY = (float)(FlatRedBallServices.Random.NextDouble() - 0.5) * 0.3f;
            }
        }
    }
}
