// Stand-in for the FlatRedBall engine (see README): keeps the managed sprites, positioned objects,
// layers and cameras, and moves and animates them once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public static partial class SpriteManager
    {
        static readonly SpriteList mSprites = new SpriteList();
        static readonly List<Sprite> mManualSprites = new List<Sprite>();
        static readonly PositionedObjectList<PositionedObject> mPositionedObjects = new PositionedObjectList<PositionedObject>();
        static readonly List<Layer> mLayers = new List<Layer>();
        static readonly List<Emitter> mEmitters = new List<Emitter>();

        public static Camera Camera { get; private set; } = new Camera();
        public static PositionedObjectList<ManagedSpriteGroups.SpriteFrame> SpriteFrames { get; } = new PositionedObjectList<ManagedSpriteGroups.SpriteFrame>();
        public static List<Camera> Cameras { get; } = new List<Camera> { Camera };
        public static SpriteList AutomaticallyUpdatedSprites => mSprites;
        public static PositionedObjectList<PositionedObject> ManagedPositionedObjects => mPositionedObjects;
        public static int ManuallyUpdatedSpriteCount => mManualSprites.Count;
        public static List<Sprite> OrderedSprites => mSprites.OrderBy(s => s.Z).ToList();
        public static int LayerCount => mLayers.Count;
        public static Layer TopLayer => mLayers.Count == 0 ? null : mLayers[mLayers.Count - 1];
        /// <summary>
        /// This stub always reports zero particles, whereas FlatRedBall returns the number of
        /// particle sprites currently in use.
        /// </summary>
        public static int ParticleCount => 0;

        /// <summary>Starts from an empty engine (a new Game in the same process starts clean).</summary>
        internal static void Initialize()
        {
            mSprites.Clear(); mManualSprites.Clear(); mPositionedObjects.Clear(); mLayers.Clear(); mEmitters.Clear();
            TextManager.AutomaticallyUpdatedTexts.Clear();
            Math.Geometry.ShapeManager.Reset(); DrawableBatches.Clear();
            Instructions.InstructionManager.Reset();
            Content.ContentLoader.Reset();
            Camera = new Camera();
            Cameras.Clear();
            Cameras.Add(Camera);
        }

        /// <summary>Every object the engine moves, for pausing and instructions.</summary>
        internal static IEnumerable<PositionedObject> AllManagedObjects() =>
            mSprites.Cast<PositionedObject>().Concat(mPositionedObjects).Concat(TextManager.AutomaticallyUpdatedTexts)
                .Concat(Math.Geometry.ShapeManager.AutomaticallyUpdatedShapes).Concat(mEmitters).Concat(Cameras).ToArray();

        internal static void Update()
        {
            float dt = TimeManager.SecondDifference;
            double dt2 = TimeManager.SecondDifferenceSquaredDividedByTwo;
            foreach (var camera in Cameras.ToArray()) camera.TimedActivity(dt, dt2, TimeManager.LastSecondDifference);
            foreach (var po in mPositionedObjects.ToArray()) po.TimedActivity(dt, dt2, TimeManager.LastSecondDifference);
            foreach (var sprite in mSprites.ToArray()) sprite.TimedActivity(dt, dt2, TimeManager.LastSecondDifference);
            foreach (var emitter in mEmitters.ToArray()) emitter.TimedActivity(dt, dt2, TimeManager.LastSecondDifference);
        }

        internal static void UpdateDependencies()
        {
            foreach (var po in AllManagedObjects()) if (po.Parent != null) po.ForceUpdateDependencies();
        }

        public static Sprite AddSprite(Sprite sprite)
        {
            if (!mSprites.Contains(sprite)) mSprites.Add(sprite);
            mManualSprites.Remove(sprite);
            return sprite;
        }

        public static Sprite AddSprite(Texture2D texture) => AddSprite(new Sprite { Texture = texture, TextureScale = 0 });
        public static Sprite AddSprite(Texture2D texture, Layer layer) { var s = AddSprite(texture); AddToLayer(s, layer); return s; }
        public static Sprite AddSprite(string textureFile) => AddSprite(textureFile, FlatRedBallServices.GlobalContentManager);
        public static Sprite AddSprite(string textureFile, string contentManagerName) =>
            AddSprite(FlatRedBallServices.Load<Texture2D>(textureFile, contentManagerName));
        public static Sprite AddSprite(AnimationChainList chains) => AddSprite(new Sprite { AnimationChains = chains });
        public static Sprite AddSprite(AnimationChain chain) { var s = AddSprite(new Sprite()); s.SetAnimationChain(chain); return s; }

        public static Sprite AddManualSprite(Texture2D texture) => AddManualSprite(new Sprite { Texture = texture });
        public static Sprite AddManualSprite(Sprite sprite) { if (!mManualSprites.Contains(sprite)) mManualSprites.Add(sprite); return sprite; }
        public static void ManualUpdate(Sprite sprite) => sprite.ForceUpdateDependencies();

        public static void AddToLayer(Sprite sprite, Layer layer)
        {
            if (sprite == null) return;
            if (!mSprites.Contains(sprite) && !mManualSprites.Contains(sprite)) mSprites.Add(sprite);
            sprite.Layer?.Remove(sprite);
            layer?.Add(sprite);
        }

        public static void AddPositionedObject(PositionedObject po)
        {
            if (!mPositionedObjects.Contains(po)) mPositionedObjects.Add(po);
        }

        public static void RemovePositionedObject(PositionedObject po)
        {
            mPositionedObjects.Remove(po);
            po.RemoveSelfFromListsBelongingTo();
        }

        public static void ConvertToManuallyUpdated(PositionedObject po)
        {
            if (po is Sprite sprite) { if (mSprites.Contains(sprite)) { mSprites.RemoveOneWay(sprite); mManualSprites.Add(sprite); } }
            else mPositionedObjects.RemoveOneWay(po);
        }

        /// <summary>Takes the sprite out of the engine, its layer and every two-way list holding it; safe to call twice.</summary>
        public static void RemoveSprite(Sprite sprite)
        {
            if (sprite == null) return;
            mSprites.RemoveOneWay(sprite);
            mManualSprites.Remove(sprite);
            sprite.Layer?.Remove(sprite);
            sprite.RemoveSelfFromListsBelongingTo();
            sprite.Detach();
        }

        public static void RemoveSpriteOneWay(Sprite sprite)
        {
            mSprites.RemoveOneWay(sprite);
            mManualSprites.Remove(sprite);
            sprite.Layer?.Remove(sprite);
        }

        public static void RemoveSpriteList<T>(IList<T> list) where T : Sprite
        {
            for (int i = list.Count - 1; i >= 0; i = System.Math.Min(i - 1, list.Count - 1)) RemoveSprite(list[i]);
        }

        public static void RemoveSpriteList(SpriteList list) => RemoveSpriteList<Sprite>(list);

        public static Layer AddLayer() { var layer = new Layer(); mLayers.Add(layer); return layer; }
        public static void AddLayer(Layer layer) { if (!mLayers.Contains(layer)) mLayers.Add(layer); }
        public static void RemoveLayer(Layer layer)
        {
            foreach (var s in layer.Sprites.ToArray()) RemoveSprite(s);
            mLayers.Remove(layer);
        }

        public static Emitter AddEmitter(Emitter emitter) { if (!mEmitters.Contains(emitter)) mEmitters.Add(emitter); return emitter; }
        public static Emitter AddEmitter(Emitter emitter, Layer layer) { emitter.LayerToEmitOn = layer; return AddEmitter(emitter); }
        public static void RemoveEmitter(Emitter emitter) { mEmitters.Remove(emitter); emitter.RemoveSelfFromListsBelongingTo(); }
    }
}
