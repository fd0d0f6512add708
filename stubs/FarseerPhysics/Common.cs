// Stand-in for the Farseer physics library: vertex lists, a two-item array and the polygon
// decomposer that 005_EvnoTor calls. Written from the game's callers.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Common
{
    public class Vertices : List<Vector2>
    {
        public Vertices() { }
        public Vertices(IEnumerable<Vector2> points) : base(points) { }

        public float GetSignedArea()
        {
            float area = 0;
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = this[i], b = this[(i + 1) % Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2f;
        }

        public Vector2 GetCentroid()
        {
            Vector2 c = Vector2.Zero;
            float area = 0;
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = this[i], b = this[(i + 1) % Count];
                float cross = a.X * b.Y - b.X * a.Y;
                area += cross;
                c += (a + b) * cross;
            }
            return area == 0 ? (Count > 0 ? this[0] : c) : c / (3f * area);
        }
    }

    public struct FixedArray2<T>
    {
        public T Item1, Item2;
        public T this[int index]
        {
            // Any index other than 0 reads or writes Item2 here; Farseer's FixedArray2 throws for
            // an index outside 0 and 1.
            get { return index == 0 ? Item1 : Item2; }
            set { if (index == 0) Item1 = value; else Item2 = value; }
        }
    }
}

namespace FarseerPhysics.Common.Decomposition
{
    /// <summary>Splits a simple polygon into triangles by ear clipping (each one convex).</summary>
    public static class EarclipDecomposer
    {
        public static List<Vertices> ConvexPartition(Vertices vertices)
        {
            var result = new List<Vertices>();
            var poly = new List<Vector2>(vertices);
            if (new Vertices(poly).GetSignedArea() < 0) poly.Reverse();
            int guard = poly.Count * poly.Count + 10;
            while (poly.Count > 3 && guard-- > 0)
            {
                for (int i = 0; i < poly.Count; i++)
                {
                    Vector2 a = poly[(i + poly.Count - 1) % poly.Count], b = poly[i], c = poly[(i + 1) % poly.Count];
                    if (Cross(b - a, c - b) <= 0) continue; // reflex or flat corner
                    bool ear = true;
                    foreach (Vector2 p in poly)
                        if (p != a && p != b && p != c && Inside(p, a, b, c)) { ear = false; break; }
                    if (!ear) continue;
                    result.Add(new Vertices { a, b, c });
                    poly.RemoveAt(i);
                    break;
                }
            }
            if (poly.Count == 3) result.Add(new Vertices(poly));
            return result;
        }

        static float Cross(Vector2 u, Vector2 v) { return u.X * v.Y - u.Y * v.X; }

        static bool Inside(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
        {
            return Cross(b - a, p - a) >= 0 && Cross(c - b, p - b) >= 0 && Cross(a - c, p - c) >= 0;
        }
    }
}
