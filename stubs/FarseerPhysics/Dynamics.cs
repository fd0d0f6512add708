// Stand-in for the Farseer physics library: a small working 2D physics world with only the members
// 005_EvnoTor calls. Static, kinematic and dynamic bodies with one convex polygon or circle fixture
// each, gravity, contacts found and resolved every step, OnCollision callbacks when two fixtures
// begin to touch (false cancels the contact until they part), ray casts and weld joints. Written from
// the game's callers.
using System;
using System.Collections.Generic;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public enum BodyType { Static, Kinematic, Dynamic }

    [Flags]
    public enum Category { None = 0, All = int.MaxValue }

    public delegate bool OnCollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

    public delegate float RayCastCallback(Fixture fixture, Vector2 point, Vector2 normal, float fraction);

    public class Fixture
    {
        internal float Radius;          // > 0: circle around the body origin
        internal Vector2[] Points;      // else: convex polygon in body coordinates, counter-clockwise
        internal Fixture(Body body, object userData) { Body = body; UserData = userData; }

        public Body Body { get; private set; }
        public object UserData { get; set; }

        internal Vector2[] WorldPoints()
        {
            var result = new Vector2[Points.Length];
            for (int i = 0; i < Points.Length; i++)
                result[i] = Body.ToWorld(Points[i]);
            return result;
        }
    }

    public class Body
    {
        internal readonly World World;
        internal Body WeldRoot;
        internal Vector2 WeldOffset;
        internal Vector2 Force;
        /// <summary>
        /// Fixed at 1 and not settable from outside; Farseer computes a body's mass from its
        /// fixtures' density and area.
        /// </summary>
        internal float Mass = 1f;
        Vector2 position, velocity;
        bool enabled = true;

        internal Body(World world, Vector2 position)
        {
            World = world;
            this.position = position;
            world.Bodies.Add(this);
        }

        /// <summary>
        /// One fixture per body here; a Farseer body keeps a FixtureList that can hold any number.
        /// </summary>
        public Fixture Fixture { get; internal set; }
        public BodyType BodyType { get; set; }
        public float Rotation { get; set; }
        public float AngularVelocity { get; set; }
        public float Friction { get; set; } = 0.2f;
        public Category CollidesWith { get; set; } = Category.All;
        public bool IgnoreGravity { get; set; }
        public event OnCollisionEventHandler OnCollision;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (!value) World.ForgetContacts(this); }
        }

        public Vector2 Position
        {
            get { return WeldRoot != null ? WeldRoot.Position + WeldOffset : position; }
            set { if (WeldRoot != null) WeldRoot.Position = value - WeldOffset; else position = value; }
        }

        public Vector2 LinearVelocity
        {
            get { return WeldRoot != null ? WeldRoot.LinearVelocity : velocity; }
            set { if (WeldRoot != null) WeldRoot.LinearVelocity = value; else velocity = value; }
        }

        internal Body Root { get { return WeldRoot ?? this; } }

        internal float InverseMass
        {
            get { Body r = Root; return r.BodyType == BodyType.Dynamic && r.Mass > 0 ? 1f / r.Mass : 0f; }
        }

        public void ApplyLinearImpulse(Vector2 impulse)
        {
            if (Root.BodyType == BodyType.Dynamic) LinearVelocity += impulse * InverseMass;
        }

        public void ApplyForce(Vector2 force)
        {
            Root.Force += force;
        }

        internal Vector2 ToWorld(Vector2 local)
        {
            float c = (float)Math.Cos(Rotation), s = (float)Math.Sin(Rotation);
            return Position + new Vector2(c * local.X - s * local.Y, s * local.X + c * local.Y);
        }

        internal bool RaiseCollision(Fixture own, Fixture other, Contact contact)
        {
            bool keep = true;
            if (OnCollision != null)
                foreach (OnCollisionEventHandler handler in OnCollision.GetInvocationList())
                    keep &= handler(own, other, contact);
            return keep;
        }
    }

    public class World
    {
        internal readonly List<Body> Bodies = new List<Body>();
        readonly HashSet<(Fixture, Fixture)> touching = new HashSet<(Fixture, Fixture)>();
        readonly HashSet<(Fixture, Fixture)> cancelled = new HashSet<(Fixture, Fixture)>();

        public World(Vector2 gravity) { Gravity = gravity; }

        public Vector2 Gravity { get; set; }


        public void RemoveBody(Body body)
        {
            Bodies.Remove(body);
            ForgetContacts(body);
        }

        internal void ForgetContacts(Body body)
        {
            touching.RemoveWhere(p => p.Item1.Body == body || p.Item2.Body == body);
            cancelled.RemoveWhere(p => p.Item1.Body == body || p.Item2.Body == body);
        }

        public void Step(float dt)
        {
            foreach (Body b in Bodies.ToArray())
            {
                if (!b.Enabled || b.WeldRoot != null || b.BodyType == BodyType.Static) continue;
                if (b.BodyType == BodyType.Dynamic)
                    b.LinearVelocity += ((b.IgnoreGravity ? Vector2.Zero : Gravity) + b.Force * b.InverseMass) * dt;
                b.Force = Vector2.Zero;
                b.Position += b.LinearVelocity * dt;
                b.Rotation += b.AngularVelocity * dt;
            }

            var seen = new HashSet<(Fixture, Fixture)>();
            Body[] list = Bodies.ToArray();
            for (int i = 0; i < list.Length; i++)
                for (int j = i + 1; j < list.Length; j++)
                {
                    Body a = list[i], b = list[j];
                    if (!a.Enabled || !b.Enabled || a.Root == b.Root || a.Fixture == null || b.Fixture == null) continue;
                    if (a.InverseMass == 0 && b.InverseMass == 0) continue;
                    if (a.CollidesWith == Category.None || b.CollidesWith == Category.None) continue;
                    Contact contact = FarseerPhysics.Collision.Narrowphase.Collide(a.Fixture, b.Fixture);
                    if (contact == null) continue;
                    var key = (a.Fixture, b.Fixture);
                    seen.Add(key);
                    if (!touching.Contains(key))
                    {
                        bool keepA = a.RaiseCollision(a.Fixture, b.Fixture, contact);
                        bool keepB = b.RaiseCollision(b.Fixture, a.Fixture, contact);
                        if (!a.Enabled || !b.Enabled || !Bodies.Contains(a) || !Bodies.Contains(b))
                            continue;
                        touching.Add(key);
                        if (!(keepA && keepB))
                            cancelled.Add(key);
                    }
                    if (!cancelled.Contains(key))
                        Resolve(contact);
                }
            touching.IntersectWith(seen);
            cancelled.IntersectWith(seen);
        }

        /// <summary>
        /// Contacts here only push bodies apart and cancel approaching speed, with no bounce and no
        /// change to Rotation or AngularVelocity; Farseer's solver also applies restitution and
        /// turns bodies about their contact points.
        /// </summary>
        static void Resolve(Contact c)
        {
            Body a = c.FixtureA.Body, b = c.FixtureB.Body;
            float ia = a.InverseMass, ib = b.InverseMass, sum = ia + ib;
            Vector2 n = c.Normal;
            a.Position -= n * (c.Depth * ia / sum);
            b.Position += n * (c.Depth * ib / sum);
            float vn = Vector2.Dot(b.LinearVelocity - a.LinearVelocity, n);
            if (vn < 0)
            {
                float j = -vn / sum;
                a.LinearVelocity -= n * (j * ia);
                b.LinearVelocity += n * (j * ib);
            }
            Roll(c.FixtureA, b, -n);
            Roll(c.FixtureB, a, n);
        }

        // A gripping circle rolls along the surface it stands on at its angular speed times radius;
        // a wall or ceiling bears no weight, so the wheel gets no grip there.
        static void Roll(Fixture wheel, Body surface, Vector2 normalToWheel)
        {
            Body w = wheel.Body;
            if (wheel.Radius <= 0 || w.InverseMass == 0 || w.Friction <= 0 || surface.Friction <= 0 || normalToWheel.Y < 0.1f) return;
            Vector2 t = new Vector2(normalToWheel.Y, -normalToWheel.X);
            float target = Vector2.Dot(surface.LinearVelocity, t) - w.AngularVelocity * wheel.Radius;
            Vector2 v = w.LinearVelocity;
            w.LinearVelocity = v + t * (target - Vector2.Dot(v, t));
        }

        public void RayCast(RayCastCallback callback, Vector2 point1, Vector2 point2)
        {
            var hits = new List<(float fraction, Fixture fixture, Vector2 normal)>();
            foreach (Body body in Bodies)
            {
                if (!body.Enabled || body.Fixture == null) continue;
                float fraction; Vector2 normal;
                if (FarseerPhysics.Collision.Narrowphase.RayCast(body.Fixture, point1, point2, out fraction, out normal))
                    hits.Add((fraction, body.Fixture, normal));
            }
            // Hits are handed to the callback nearest first here; Farseer reports fixtures in no
            // set order.
            hits.Sort((x, y) => x.fraction.CompareTo(y.fraction));
            float max = 1f;
            foreach (var hit in hits)
            {
                if (hit.fraction > max) break;
                float r = callback(hit.fixture, point1 + (point2 - point1) * hit.fraction, hit.normal, hit.fraction);
                if (r == 0) return;
                if (r > 0) max = Math.Min(max, r);
            }
        }
    }
}

namespace FarseerPhysics.Dynamics.Contacts
{
    public class Contact
    {
        internal Contact(Fixture a, Fixture b, Vector2 normal, float depth, Vector2 point)
        {
            FixtureA = a; FixtureB = b; Normal = normal; Depth = depth; Point = point;
        }

        internal readonly Vector2 Normal, Point;
        internal readonly float Depth;
        public Fixture FixtureA { get; private set; }
        public Fixture FixtureB { get; private set; }

        /// <summary>The normal points from FixtureA to FixtureB.</summary>
        public void GetWorldManifold(out Vector2 normal, out FixedArray2<Vector2> points)
        {
            // Both points are the same here; Farseer gives two distinct points when a manifold has
            // two.
            normal = Normal;
            points = new FixedArray2<Vector2> { Item1 = Point, Item2 = Point };
        }
    }
}
