// Stand-in for the Farseer physics library: overlap tests (circle and convex polygon, separating
// axes) and ray casts for the world in Dynamics.cs.
using System;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Collision
{
    /// <summary>
    /// Every contact here carries a single point and polygons have no skin; Farseer's polygon
    /// manifolds can hold two points, and its polygons keep a small radius, so real shapes touch
    /// slightly before their outlines meet.
    /// </summary>
    internal static class Narrowphase
    {
        internal static Contact Collide(Fixture a, Fixture b)
        {
            if (a.Radius > 0 && b.Radius > 0)
            {
                Vector2 d = b.Body.Position - a.Body.Position;
                float dist = d.Length(), r = a.Radius + b.Radius;
                if (dist >= r) return null;
                Vector2 n = dist > 1e-6f ? d / dist : Vector2.UnitY;
                return new Contact(a, b, n, r - dist, a.Body.Position + n * a.Radius);
            }
            if (a.Radius > 0)
            {
                Contact c = PolygonCircle(b, a);
                return c == null ? null : new Contact(a, b, -c.Normal, c.Depth, c.Point);
            }
            if (b.Radius > 0) return PolygonCircle(a, b);
            return PolygonPolygon(a, b);
        }

        static Vector2 EdgeNormal(Vector2[] p, int i)
        {
            Vector2 e = p[(i + 1) % p.Length] - p[i];
            Vector2 n = new Vector2(e.Y, -e.X);
            return n.LengthSquared() > 0 ? Vector2.Normalize(n) : Vector2.UnitY;
        }

        static Contact PolygonCircle(Fixture poly, Fixture circle)
        {
            Vector2[] p = poly.WorldPoints();
            Vector2 c = circle.Body.Position;
            float r = circle.Radius;
            float best = float.MinValue; int bestEdge = 0;
            for (int i = 0; i < p.Length; i++)
            {
                float s = Vector2.Dot(EdgeNormal(p, i), c - p[i]);
                if (s > r) return null;
                if (s > best) { best = s; bestEdge = i; }
            }
            if (best <= 0)
            {
                Vector2 n = EdgeNormal(p, bestEdge);
                return new Contact(poly, circle, n, r - best, c - n * r);
            }
            Vector2 closest = p[0]; float closestDist = float.MaxValue;
            for (int i = 0; i < p.Length; i++)
            {
                Vector2 a = p[i], b = p[(i + 1) % p.Length], e = b - a;
                float t = e.LengthSquared() > 0 ? MathHelper.Clamp(Vector2.Dot(c - a, e) / e.LengthSquared(), 0, 1) : 0;
                Vector2 q = a + e * t;
                float d = Vector2.Distance(q, c);
                if (d < closestDist) { closestDist = d; closest = q; }
            }
            if (closestDist >= r) return null;
            Vector2 normal = closestDist > 1e-6f ? (c - closest) / closestDist : EdgeNormal(p, bestEdge);
            return new Contact(poly, circle, normal, r - closestDist, closest);
        }

        static Contact PolygonPolygon(Fixture fa, Fixture fb)
        {
            Vector2[] a = fa.WorldPoints(), b = fb.WorldPoints();
            float depth = float.MaxValue; Vector2 normal = Vector2.UnitY;
            if (!Axes(a, b, ref depth, ref normal) || !Axes(b, a, ref depth, ref normal)) return null;
            if (Vector2.Dot(Center(b) - Center(a), normal) < 0) normal = -normal;
            // The contact point is the vertex of B that reaches deepest into A.
            Vector2 point = b[0]; float min = float.MaxValue;
            foreach (Vector2 v in b)
            {
                float d = Vector2.Dot(v, normal);
                if (d < min) { min = d; point = v; }
            }
            return new Contact(fa, fb, normal, depth, point);
        }

        static bool Axes(Vector2[] p, Vector2[] q, ref float depth, ref Vector2 normal)
        {
            for (int i = 0; i < p.Length; i++)
            {
                Vector2 n = EdgeNormal(p, i);
                float minP = float.MaxValue, maxP = float.MinValue, minQ = float.MaxValue, maxQ = float.MinValue;
                foreach (Vector2 v in p) { float d = Vector2.Dot(v, n); minP = Math.Min(minP, d); maxP = Math.Max(maxP, d); }
                foreach (Vector2 v in q) { float d = Vector2.Dot(v, n); minQ = Math.Min(minQ, d); maxQ = Math.Max(maxQ, d); }
                float overlap = Math.Min(maxP, maxQ) - Math.Max(minP, minQ);
                if (overlap <= 0) return false;
                if (overlap < depth) { depth = overlap; normal = n; }
            }
            return true;
        }

        static Vector2 Center(Vector2[] p)
        {
            Vector2 c = Vector2.Zero;
            foreach (Vector2 v in p) c += v;
            return c / p.Length;
        }

        internal static bool RayCast(Fixture f, Vector2 p1, Vector2 p2, out float fraction, out Vector2 normal)
        {
            fraction = 0; normal = Vector2.Zero;
            Vector2 d = p2 - p1;
            if (f.Radius > 0)
            {
                Vector2 s = p1 - f.Body.Position;
                float b = Vector2.Dot(s, s) - f.Radius * f.Radius, c = Vector2.Dot(s, d), rr = Vector2.Dot(d, d);
                float sigma = c * c - rr * b;
                // Farseer rejects only a negative discriminant, so there a ray touching the circle
                // at one point counts as a hit.
                if (sigma <= 0 || rr < 1e-12f) return false; // a ray grazing the circle misses it
                float t = -(c + (float)Math.Sqrt(sigma));
                if (t < 0 || t > rr) return false;
                fraction = t / rr;
                normal = Vector2.Normalize(s + d * fraction);
                return true;
            }
            Vector2[] p = f.WorldPoints();
            float lower = 0, upper = 1; int index = -1;
            for (int i = 0; i < p.Length; i++)
            {
                Vector2 n = EdgeNormal(p, i);
                float numerator = Vector2.Dot(n, p[i] - p1), denominator = Vector2.Dot(n, d);
                if (denominator == 0) { if (numerator < 0) return false; }
                else if (denominator < 0 && numerator < lower * denominator) { lower = numerator / denominator; index = i; }
                else if (denominator > 0 && numerator < upper * denominator) { upper = numerator / denominator; }
                if (upper < lower) return false;
            }
            if (index < 0) return false;
            fraction = lower;
            normal = EdgeNormal(p, index);
            return true;
        }
    }
}
