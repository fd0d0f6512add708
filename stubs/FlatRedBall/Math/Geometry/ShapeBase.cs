// Stand-in for the FlatRedBall engine (see README): the common part of the four collision shapes
// (rectangle, circle, polygon, line): visibility, colour and collision. Collision is a separating
// axis test on the shapes' absolute outlines (polygons are taken as convex, circles by radius).
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public abstract class ShapeBase : PositionedObject
    {
        bool mVisible;
        public Color mColor = Color.White;

        public Color Color { get => mColor; set => mColor = value; }

        /// <summary>How far the last CollideAgainstMove/Bounce moved this shape (zero without contact).</summary>
        public Vector2 LastMoveCollisionReposition;

        /// <summary>A visible shape is listed in ShapeManager's Visible lists, unless
        /// ShapeManager.SuppressAddingOnVisibilityTrue is set when it turns visible.</summary>
        public bool Visible
        {
            get => mVisible;
            set
            {
                mVisible = value;
                if (!value || !ShapeManager.SuppressAddingOnVisibilityTrue) ShapeManager.UpdateVisibleList(this, value);
            }
        }

        internal void SetVisibleFlag(bool visible) => mVisible = visible;

        /// <summary>The absolute corners, not closed; null for a circle.</summary>
        internal abstract Vector2[] Outline();

        internal Vector2 Center => new Vector2(Position.X, Position.Y);

        public bool CollideAgainst(ShapeBase other)
        {
            ForceUpdateDependencies();
            other.ForceUpdateDependencies();
            return Separation(this, other, out _);
        }

        /// <summary>Separates the shapes: each moves (through its top parent) by the share the
        /// other's mass gives it; an infinite mass never moves.</summary>
        public bool CollideAgainstMove(ShapeBase other, float thisMass, float otherMass) =>
            Move(other, thisMass, otherMass, null);

        /// <summary>Separates the shapes as CollideAgainstMove and reflects the approaching
        /// velocity of their top parents along the contact normal, scaled by elasticity.</summary>
        public bool CollideAgainstBounce(ShapeBase other, float thisMass, float otherMass, float elasticity) =>
            Move(other, thisMass, otherMass, elasticity);

        bool Move(ShapeBase other, float thisMass, float otherMass, float? elasticity)
        {
            ForceUpdateDependencies();
            other.ForceUpdateDependencies();
            LastMoveCollisionReposition = Vector2.Zero;
            other.LastMoveCollisionReposition = Vector2.Zero;
            if (!Separation(this, other, out var push)) return false;
            float thisShare = Share(thisMass, otherMass), otherShare = Share(otherMass, thisMass);
            Shift(this, push * thisShare);
            Shift(other, -push * otherShare);
            if (elasticity.HasValue)
            {
                var normal = Vector2.Normalize(push);
                PositionedObject a = TopParent(this), b = TopParent(other);
                float approach = (a.Velocity.X - b.Velocity.X) * normal.X + (a.Velocity.Y - b.Velocity.Y) * normal.Y;
                if (approach < 0)
                {
                    float change = -(1 + elasticity.Value) * approach;
                    a.Velocity += new Vector3(normal * change * thisShare, 0);
                    b.Velocity -= new Vector3(normal * change * otherShare, 0);
                }
            }
            return true;
        }

        static float Share(float mine, float theirs) =>
            float.IsPositiveInfinity(mine) ? 0 : float.IsPositiveInfinity(theirs) ? 1 :
            mine + theirs == 0 ? .5f : theirs / (mine + theirs);

        internal static PositionedObject TopParent(PositionedObject shape)
        {
            while (shape.Parent != null) shape = shape.Parent;
            return shape;
        }

        /// <summary>Moves the shape's top parent (or the shape itself) and refreshes the shape.</summary>
        internal static void Shift(ShapeBase shape, Vector2 delta)
        {
            shape.LastMoveCollisionReposition += delta;
            if (delta == Vector2.Zero) return;
            TopParent(shape).Position += new Vector3(delta, 0);
            shape.ForceUpdateDependencies();
        }

        /// <summary>True when the shapes overlap; push is the shortest move of a out of b.</summary>
        internal static bool Separation(ShapeBase a, ShapeBase b, out Vector2 push)
        {
            push = Vector2.Zero;
            Vector2[] outlineA = a.Outline(), outlineB = b.Outline();
            var axes = new List<Vector2> { Vector2.UnitY };
            AddNormals(outlineA, axes);
            AddNormals(outlineB, axes);
            if (outlineA == null) axes.Add(a.Center - ClosestPoint(b, outlineB, a.Center));
            if (outlineB == null) axes.Add(ClosestPoint(a, outlineA, b.Center) - b.Center);
            float best = float.MaxValue;
            foreach (var raw in axes)
            {
                if (raw.LengthSquared() < 1e-12f) continue;
                var axis = Vector2.Normalize(raw);
                Project(a, outlineA, axis, out float minA, out float maxA);
                Project(b, outlineB, axis, out float minB, out float maxB);
                float forward = maxB - minA, backward = maxA - minB;
                if (forward <= 0 || backward <= 0) return false;
                if (forward < best) { best = forward; push = axis * forward; }
                if (backward < best) { best = backward; push = -axis * backward; }
            }
            return true;
        }

        static void AddNormals(Vector2[] outline, List<Vector2> axes)
        {
            if (outline == null) return;
            for (int i = 0; i < outline.Length; i++)
            {
                var edge = outline[(i + 1) % outline.Length] - outline[i];
                axes.Add(new Vector2(-edge.Y, edge.X));
            }
        }

        static void Project(ShapeBase shape, Vector2[] outline, Vector2 axis, out float min, out float max)
        {
            if (outline == null)
            {
                float center = Vector2.Dot(shape.Center, axis), radius = ((Circle)shape).Radius;
                min = center - radius; max = center + radius;
                return;
            }
            min = float.MaxValue; max = float.MinValue;
            foreach (var corner in outline)
            {
                float d = Vector2.Dot(corner, axis);
                if (d < min) min = d;
                if (d > max) max = d;
            }
        }

        static Vector2 ClosestPoint(ShapeBase shape, Vector2[] outline, Vector2 point)
        {
            if (outline == null)
            {
                var away = point - shape.Center;
                return away == Vector2.Zero ? shape.Center : shape.Center + Vector2.Normalize(away) * ((Circle)shape).Radius;
            }
            Vector2 best = outline[0];
            for (int i = 0; i < outline.Length; i++)
            {
                Vector2 start = outline[i], edge = outline[(i + 1) % outline.Length] - start;
                float t = edge == Vector2.Zero ? 0 : MathHelper.Clamp(Vector2.Dot(point - start, edge) / edge.LengthSquared(), 0, 1);
                var candidate = start + edge * t;
                if (Vector2.DistanceSquared(candidate, point) < Vector2.DistanceSquared(best, point)) best = candidate;
            }
            return best;
        }
    }
}
