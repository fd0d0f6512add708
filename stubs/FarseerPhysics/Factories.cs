// Stand-in for the Farseer physics library: the body and joint factories 005_EvnoTor calls. Each
// body holds one fixture whose UserData is the userData handed in.
using System;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Factories
{
    public static class BodyFactory
    {
        public static Body CreateRectangle(World world, float width, float height, float density, Vector2 position, object userData)
        {
            var points = new Vertices { new Vector2(-width / 2, -height / 2), new Vector2(width / 2, -height / 2),
                new Vector2(width / 2, height / 2), new Vector2(-width / 2, height / 2) };
            return Create(world, points, 0, density * width * height, position, userData);
        }

        public static Body CreateCircle(World world, float radius, float density, Vector2 position, object userData)
        {
            return Create(world, null, radius, density * MathHelper.Pi * radius * radius, position, userData);
        }

        public static Body CreatePolygon(World world, Vertices vertices, float density, object userData)
        {
            var points = new Vertices(vertices);
            if (points.GetSignedArea() < 0) points.Reverse();
            return Create(world, points, 0, density * Math.Abs(points.GetSignedArea()), Vector2.Zero, userData);
        }

        static Body Create(World world, Vertices points, float radius, float mass, Vector2 position, object userData)
        {
            var body = new Body(world, position);
            body.Mass = mass > 0 ? mass : 1f;
            body.Fixture = new Fixture(body, userData) { Radius = radius, Points = points == null ? null : points.ToArray() };
            return body;
        }
    }

    public static class JointFactory
    {
        /// <summary>Welds bodyB to bodyA so that the two move as one; they no longer collide with each other.</summary>
        public static void CreateWeldJoint(World world, Body bodyA, Body bodyB, Vector2 localAnchorA, Vector2 localAnchorB)
        {
            bodyB.WeldRoot = bodyA;
            bodyB.WeldOffset = localAnchorA - localAnchorB;
        }
    }
}
