/*
 * Moves one shot through its life. AddToManagers must run first, because initCollision builds the
 * body that initProjectile then places and sets moving. The base's kinematic rectangle is swapped
 * for a dynamic, gravity-free circle. OnCollision only raises Impact, and Activity destroys the
 * shot once Impact is set, so removal happens in Activity rather than inside the physics step.
 */
using EvnoTor.Entities.Activators;
using EvnoTor.Entities.Activators.StateChanger;
using EvnoTor.Mechanics;
using EvnoTor.Screens;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FlatRedBall;
using Microsoft.Xna.Framework;

namespace EvnoTor.Entities
{
    /// <summary>
    /// A shot (the hero's fireball, arrows, spider spit, the statue's laser). It flies straight,
    /// passes through whoever shot it, other shots and triggers, and ends on the first wall, character
    /// or solid object it touches (Impact), or when its time is up.
    /// </summary>
    public class Projectile : GameEntity
    {
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            JohnAttack,
            StatueAttack,
            Arrow,
            Fly,
            FlyPresent,
            SpiderSpit
        }

        public const float LaserSpeed = 10f;
        float lifeTime;

        public Projectile(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        public VariableState CurrentState { get; set; }
        public GameEntity Emitter { get; private set; }
        public bool Impact { get; private set; }

        public override void PostInitialize()
        {
            base.PostInitialize();
            Width = Height = 0.3f;
        }

        /// <summary>Sends the shot from position along direction at speed; a lifeTime of 0 lets it
        /// fly until it hits something.</summary>
        public void initProjectile(VariableState state, GameEntity emitter, Vector2 direction, Vector2 position, float speed, float lifeTime)
        {
            CurrentState = state;
            Emitter = emitter;
            this.lifeTime = lifeTime;
            // Normalizing would divide by a zero length, so a zero direction stays zero and the
            // shot does not move.
            if (direction != Vector2.Zero)
                direction.Normalize();
            X = position.X;
            Y = position.Y;
            // Moving the body as well places it at once, without waiting for PushPositionToBody.
            collision.Position = position;
            collision.LinearVelocity = direction * speed;
            // The shot faces its flight; direction (0, 1) gives π/2.
            RotationZ = (float)System.Math.Atan2(direction.Y, direction.X);
        }

        public void initLaserProjectile(VariableState state, Activators.Traps.Statue emitter, Vector2 direction, Vector2 position, float lifeTime)
        {
            initProjectile(state, emitter, direction, position, LaserSpeed, lifeTime);
        }

        protected override void initCollision()
        {
            base.initCollision();
            // The base call still removes any older body; its rectangle is then dropped for a
            // circle whose diameter is Width (0.3 from PostInitialize).
            Physics.World.RemoveBody(collision);
            collision = BodyFactory.CreateCircle(Physics.World, Width / 2, 1f, new Vector2(X, Y), this);
            collision.BodyType = BodyType.Dynamic;
            collision.IgnoreGravity = true;
            collision.OnCollision += OnCollision;
        }

        protected override bool OnCollision(Fixture fixtureThis, Fixture fixtureOther, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {
            object other = fixtureOther.UserData;
            // Returning false makes the physics engine ignore every contact, so a shot never
            // bounces or pushes anything; only the listed kinds also leave Impact unset.
            if (other == Emitter || other is Projectile || other is Portal || other is DirectionChange || other is Bat
                || (other is Activator && (other as Activator).ActivateByHero))
                return false;
            Impact = true;
            return false;
        }

        public override void Activity()
        {
            // A lifeTime of 0 or less skips the countdown; 0.5 s at 60 frames a second sets Impact
            // after 30 frames.
            if (lifeTime > 0)
            {
                lifeTime -= TimeManager.SecondDifference;
                if (lifeTime <= 0)
                    Impact = true;
            }
            if (Impact)
                Destroy();
        }
    }
}
