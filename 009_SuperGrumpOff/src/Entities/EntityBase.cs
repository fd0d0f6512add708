/*
 * Base for the positioned entities in this part. The constructor stores the content manager name,
 * runs PostInitialize, and can add the entity to the managers. The entity and any sprite made by
 * CreateSprite are registered and removed together. LayerProvidedByContainer remembers the current
 * layer so that MoveToLayer can take the sprite off it.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace SuperGrumpOff.Entities
{
    /// <summary>
    /// What the entities written for this part share, in the shape the screens call on every entity:
    /// built with (contentManagerName, addToManagers), added to a layer, Activity, Destroy. An entity
    /// that shows a picture keeps it in EntitySprite, attached to itself.
    /// </summary>
    public class EntityBase : PositionedObject, IDestroyable
    {
        protected Layer LayerProvidedByContainer = null;
        protected Sprite EntitySprite;

        /// <summary>
        /// PostInitialize runs before AddToManagers, so parts made there are registered with the
        /// entity. It runs inside the base constructor, before any subclass constructor body.
        /// </summary>
        public EntityBase(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        protected virtual void PostInitialize()
        {
        }

        protected void CreateSprite(FlatRedBall.Graphics.Animation.AnimationChainList animationChains)
        {
            EntitySprite = new Sprite();
            EntitySprite.AnimationChains = animationChains;
            EntitySprite.AttachTo(this, false);
        }

        /// <summary>
        /// Entities that never call CreateSprite register only themselves.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            if (EntitySprite != null)
            {
                SpriteManager.AddToLayer(EntitySprite, layerToAddTo);
            }
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (EntitySprite != null)
            {
                SpriteManager.RemoveSprite(EntitySprite);
            }
        }

        /// <summary>
        /// Attached children get their positions updated once before the entity stops being updated
        /// automatically.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
        }

        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
        }

        /// <summary>
        /// The sprite is taken off the old layer only if one was recorded, and the new layer is
        /// recorded even when there is no sprite.
        /// </summary>
        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (EntitySprite != null)
            {
                if (LayerProvidedByContainer != null)
                {
                    LayerProvidedByContainer.Remove(EntitySprite);
                }
                SpriteManager.AddToLayer(EntitySprite, layerToMoveTo);
            }
            LayerProvidedByContainer = layerToMoveTo;
        }

        public static void LoadStaticContent(string contentManagerName)
        {
        }
    }
}
