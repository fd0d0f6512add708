// Stand-in for the FlatRedBall engine (see README): a circle of Radius around Position.
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class Circle : ShapeBase
    {
        public float Radius { get; set; } = 1;

        internal override Vector2[] Outline() => null;
    }
}
