/*
 * Physics characters made of two bodies, a box and a wheel welded below it. initCollision rebuilds
 * both together, and they are enabled, disabled and removed together. Movement goes through
 * XVelocity, which spins the wheel. Enemy adds hit points, a walking side and a hand-off of
 * effects to the level.
 */
using EvnoTor.Mechanics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace EvnoTor.Entities.Character
{
    /// <summary>
    /// A walking body: the `collision` box with a `wheel` welded under it. XVelocity turns the
    /// wheel (radians per second); on ground it grips, the character moves at XVelocity * Width / 2.
    /// </summary>
    public class Character : GameEntity
    {
        protected Body wheel;
        protected Vector2 resetPosition;
        float xVelocity;

        public Character(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public float Speed { get; set; }

        public new float XVelocity
        {
            get { return xVelocity; }
            set
            {
                xVelocity = value;
                // The value is stored even with no wheel, so initCollision can apply it to a new
                // one. The minus sign makes a positive value turn the wheel clockwise, rolling it
                // right.
                if (wheel != null)
                    wheel.AngularVelocity = -value;
            }
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        protected override void initCollision()
        {
            // The old wheel goes first so a rebuild leaves no stray body.
            if (wheel != null)
                Physics.World.RemoveBody(wheel);
            // Example with Width 1 and Height 2: radius 0.5 and a 1 by 1.5 box with density 1/1.5,
            // giving the box mass 1. The wheel centre is at Y - 0.5, its bottom at the character's
            // foot.
            float radius = Width / 2;
            float boxHeight = Height - radius;
            base.initCollision();
            Physics.World.RemoveBody(collision);
            collision = BodyFactory.CreateRectangle(Physics.World, Width, boxHeight, 1f / (Width * boxHeight), new Vector2(X, Y), this);
            collision.BodyType = BodyType.Dynamic;
            collision.OnCollision += OnCollision;
            wheel = BodyFactory.CreateCircle(Physics.World, radius, 0f, new Vector2(X, Y - Height / 2 + radius), this);
            wheel.BodyType = BodyType.Dynamic;
            // The box anchor is the local offset down to the wheel centre; the wheel anchor is its
            // own centre.
            JointFactory.CreateWeldJoint(Physics.World, collision, wheel, new Vector2(0, -Height / 2 + radius), Vector2.Zero);
            // Reapplies the stored spin to the new wheel.
            XVelocity = xVelocity;
            // A disabled character stays disabled after a rebuild.
            setBodiesEnabled(!Disabled);
        }

        protected override void setBodiesEnabled(bool enabled)
        {
            base.setBodiesEnabled(enabled);
            if (wheel != null)
                wheel.Enabled = enabled;
        }

        public override void Destroy()
        {
            base.Destroy();
            // The base removes only collision, so the wheel is removed here.
            if (wheel != null)
                Physics.World.RemoveBody(wheel);
        }
    }

    /// <summary>A character that hurts the hero: hit points, walking direction, hit effects.</summary>
    public class Enemy : Character
    {
        public Enemy(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public int HP { get; set; }
        public bool WalkLeft { get; set; }

        public void AddEffect(EvnoTor.Mechanics.Fx.Fx effect)
        {
            // The effect is handed to the level; the enemy keeps no reference to it.
            CurrentLevel.addEffect(effect);
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }
    }
}
