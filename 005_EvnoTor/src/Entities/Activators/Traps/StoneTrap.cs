/*
 * A stone trap whose box body is swapped for a circle. The circle stays kinematic, held in place,
 * until activation turns it dynamic. Activation then sets both linear and angular velocity so it
 * starts rolling.
 */
using System;
using EvnoTor.Mechanics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace EvnoTor.Entities.Activators.Traps
{
    /// <summary>A stone held in place until a switch activates it; then it rolls left or right
    /// (RollLeft) at Speed.</summary>
    public class StoneTrap : Activator
    {
        public StoneTrap(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public bool RollLeft { get; set; }
        public float Speed { get; set; } = 3f;

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = 1f;
            Height = 1f;
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            AfterActivatedSet += StoneTrap_AfterActivatedSet;
        }

        protected override void initCollision()
        {
            base.initCollision();
            // Drops the base rectangle; the circle's diameter is Width.
            Physics.World.RemoveBody(collision);
            collision = BodyFactory.CreateCircle(Physics.World, Width / 2, 1f, new Vector2(X, Y), this);
            // A rebuild keeps an already activated stone dynamic.
            collision.BodyType = Activated ? BodyType.Dynamic : BodyType.Kinematic;
            collision.OnCollision += OnCollision;
            // Carries the enabled state over to the new body.
            setBodiesEnabled(!Disabled);
        }

        void StoneTrap_AfterActivatedSet(object sender, EventArgs e)
        {
            if (!Activated)
                return;
            float direction = RollLeft ? -1f : 1f;
            collision.BodyType = BodyType.Dynamic;
            collision.LinearVelocity = new Vector2(direction * Speed, 0);
            // A stone rolling right turns clockwise.
            collision.AngularVelocity = -direction * Speed / (Width / 2);
        }
    }
}
