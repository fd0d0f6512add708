using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace MarchToTheMoon.Entities
{
    /// <summary>
    /// The lifecycle the game's entities share (as their generated halves expect it): construction
    /// runs InitializeEntity, AddToManagers puts the entity (and, in overrides, its sprites) on a
    /// layer, Destroy takes it out of the engine and out of every list that holds it.
    /// </summary>
    public abstract class Entity : PositionedObject, IDestroyable
    {
        protected Layer LayerProvidedByContainer;

        protected Entity(string contentManagerName, bool addToManagers)
        {
            base.ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            SpriteManager.AddPositionedObject(this);
        }

        public virtual void PostInitialize()
        {
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
        }

        public virtual void ConvertToManuallyUpdated()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
        }

        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
        }
    }
}
