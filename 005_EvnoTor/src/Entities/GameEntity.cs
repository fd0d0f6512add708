using System;
using EvnoTor.Mechanics;
using EvnoTor.Screens;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;

namespace EvnoTor.Entities
{
    /// <summary>
    /// Base of every level object: a positioned object with one sprite and a physics body
    /// (`collision`) that is kept in step with X/Y both ways, its era (Time, DestroyedTime), and the
    /// show/hide and enable/disable switches the levels and activators use.
    /// </summary>
    public class GameEntity : PositionedObject, IDestroyable
    {
        public static new string ContentManagerName { get; set; }

        protected Sprite mSprite;
        protected Body collision;
        Vector2 syncedPosition;
        bool flipHorizontal;

        public GameEntity(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            CurrentLevel = LevelBase.CurrentLevel;
            InitializeEntity(addToManagers);
        }

        public Layer LayerProvidedByContainer { get; set; }
        public Sprite Sprite { get { return mSprite; } }

        /// <summary>The level this entity was made for.</summary>
        public LevelBase CurrentLevel { get; private set; }

        public WorldTime Time { get { return CurrentLevel.Time; } }

        public float Width { get; set; }
        public float Height { get; set; }

        public bool FlipHorizontal
        {
            get { return flipHorizontal; }
            set { flipHorizontal = value; mSprite.FlipHorizontal = value; }
        }

        /// <summary>The era in which this entity is gone (1 Present, 2 Past; -1 and 0 never).</summary>
        public float DestroyedTime { get; set; } = -1;

        public bool IsDestroyedTime()
        {
            return DestroyedTime == (int)Time;
        }

        public bool Hidden { get; private set; }
        public bool Disabled { get; private set; }

        public void Show()
        {
            Hidden = false;
            mSprite.Visible = true;
            Enable();
        }

        public void Hide()
        {
            Hidden = true;
            mSprite.Visible = false;
            Disable();
        }

        public void Enable()
        {
            Disabled = false;
            setBodiesEnabled(true);
        }

        public void Disable()
        {
            Disabled = true;
            setBodiesEnabled(false);
        }

        protected virtual void setBodiesEnabled(bool enabled)
        {
            if (collision != null)
                collision.Enabled = enabled;
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            if (mSprite == null)
                mSprite = new Sprite();
            PostInitialize();
            if (addToManagers)
                AddToManagers(null);
        }

        public virtual void PostInitialize()
        {
            if (mSprite.Parent == null)
                mSprite.AttachTo(this, false);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            initCollision();
            if (!Physics.Entities.Contains(this))
                Physics.Entities.Add(this);
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            SpriteManager.AddToLayer(mSprite, layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            Physics.Entities.Remove(this);
            if (collision != null)
                Physics.World.RemoveBody(collision);
            SpriteManager.RemoveSprite(mSprite);
            SpriteManager.RemovePositionedObject(this);
        }

        public virtual void ConvertToManuallyUpdated()
        {
        }

        public virtual void SetToIgnorePausing()
        {
        }

        /// <summary>Brings the entity back to how the checkpoint it is queued on expects it.</summary>
        public virtual void ResetEntity()
        {
        }

        /// <summary>Makes the body anew from Width, Height and the position.</summary>
        protected virtual void initCollision()
        {
            if (collision != null)
                Physics.World.RemoveBody(collision);
            collision = BodyFactory.CreateRectangle(Physics.World, Width, Height, 0f, new Vector2(X, Y), this);
            collision.BodyType = BodyType.Kinematic;
            collision.Rotation = RotationZ;
            collision.OnCollision += OnCollision;
            syncedPosition = collision.Position;
            setBodiesEnabled(!Disabled);
        }

        protected virtual bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            return true;
        }

        /// <summary>Before a physics step: a position set by the game moves the body.</summary>
        internal void PushPositionToBody()
        {
            if (collision != null && (X != syncedPosition.X || Y != syncedPosition.Y))
                collision.Position = new Vector2(X, Y);
        }

        /// <summary>After a physics step: the entity follows its body.</summary>
        internal void PullPositionFromBody()
        {
            if (collision == null)
                return;
            syncedPosition = collision.Position;
            X = syncedPosition.X;
            Y = syncedPosition.Y;
        }
    }

    /// <summary>A level object that something switches on: the hero by touch (ActivateByHero), a
    /// switch, or its own logic. Setting Activated raises AfterActivatedSet.</summary>
    public class Activator : GameEntity
    {
        bool activated;
        protected bool delivered;
        protected bool presentActivated;

        public event EventHandler AfterActivatedSet;

        public Activator(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public bool ActivateByHero { get; set; }

        public virtual bool Activated
        {
            get { return activated; }
            set
            {
                activated = value;
                if (value && CurrentLevel != null && CurrentLevel.HeroInstance != null && Time == WorldTime.Present)
                    presentActivated = true;
                if (AfterActivatedSet != null)
                    AfterActivatedSet(this, null);
            }
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        /// <summary>An activator the hero triggers lets everything pass through it; others are solid.</summary>
        protected override bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            if (!ActivateByHero)
                return true;
            if (fixtureOther.UserData is EvnoTor.Entities.Character.Hero)
                Activated = true;
            return false;
        }
    }
}
