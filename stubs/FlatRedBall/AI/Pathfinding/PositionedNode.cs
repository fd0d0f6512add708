// Stand-in for the FlatRedBall engine (see README): a node of a path-finding network, with one-way
// links that each carry a travel cost.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.AI.Pathfinding
{
    public class PositionedNode
    {
        public Vector3 Position;

        public float Y { get => Position.Y; set => Position.Y = value; }

        internal Dictionary<PositionedNode, float> Links { get; } = new Dictionary<PositionedNode, float>();

        /// <summary>Links this node to another at the given cost (linking again changes the cost).</summary>
        public void LinkTo(PositionedNode nodeToLinkTo, float costTo) => Links[nodeToLinkTo] = costTo;
    }
}
