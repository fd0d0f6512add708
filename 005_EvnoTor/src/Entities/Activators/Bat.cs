/*
 * Two activators whose contacts never block: a flying bat and an invisible turn-around marker. The
 * bat moves only while activated and shown. Each frame it steers by its set direction, or towards
 * the hero when none is set, and adds to its flight time. Once that time reaches FlightTime it
 * hides. Level time changes also hide it in its destroyed era, or once spent.
 */
using System;
using EvnoTor.Mechanics;
using FarseerPhysics.Dynamics;
using FlatRedBall;
using Microsoft.Xna.Framework;

namespace EvnoTor.Entities.Activators
{
    /// <summary>A bat that a switch sends flying along (XDirection, YDirection), or at the hero when
    /// no direction is given, at Speed; it flies through everything, kills the hero it touches and
    /// is gone after FlightTime.</summary>
    public class Bat : Activator
    {
        /// <summary>
        /// Seconds of flight after which the bat hides. flown is never reset here, so a spent bat
        /// stays hidden across later time changes.
        /// </summary>
        public const float FlightTime = 5f;
        float flown;

        public Bat(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public float Speed { get; set; } = 3f;
        public float XDirection { get; set; }
        public float YDirection { get; set; }

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = 0.4f;
            Height = 0.3f;
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagers(layerToAddTo);
            // Paired with the removal in Destroy, so a destroyed bat gets no further time events.
            CurrentLevel.OnTimeChanged += Bat_TimeChanged;
        }

        void Bat_TimeChanged(WorldTime time)
        {
            if (IsDestroyedTime() || flown >= FlightTime)
                Hide();
            else
                Show();
        }

        public override void Activity()
        {
            if (!Activated || Hidden)
                return;
            Vector2 direction = new Vector2(XDirection, YDirection);
            // With no set direction the bat heads for the hero. For example, the hero 3 right and
            // 4 above gives (0.6, 0.8) after normalizing, so velocity is (1.8, 2.4) at Speed 3.
            if (direction == Vector2.Zero)
                direction = new Vector2(CurrentLevel.HeroInstance.X - X, CurrentLevel.HeroInstance.Y - Y);
            // Skips normalizing a zero vector when the bat sits on the hero; velocity is then
            // zero.
            if (direction != Vector2.Zero)
                direction.Normalize();
            collision.LinearVelocity = direction * Speed;
            // Flight time grows only while activated and visible, since the early return skips
            // this.
            flown += TimeManager.SecondDifference;
            if (flown >= FlightTime)
                Hide();
        }

        protected override bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            // Only an activated bat hurts the hero. Returning false lets every contact pass, so
            // the bat flies through walls and the hero alike.
            if (Activated && fixtureOther.UserData is EvnoTor.Entities.Character.Hero)
                (fixtureOther.UserData as EvnoTor.Entities.Character.Hero).HitHero();
            return false;
        }

        public override void Destroy()
        {
            base.Destroy();
            CurrentLevel.OnTimeChanged -= Bat_TimeChanged;
        }
    }

    /// <summary>An invisible marker; a spider whose probe meets it turns round.</summary>
    public class DirectionChange : Activator
    {
        public DirectionChange(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = 0.2f;
            Height = 0.2f;
            Sprite.Visible = false;
        }

        protected override bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            // Returning false keeps the marker from blocking anything that meets it.
            return false;
        }
    }
}
