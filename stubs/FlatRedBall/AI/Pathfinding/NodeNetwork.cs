// Stand-in for the FlatRedBall engine (see README): a network of linked nodes with shortest-path
// search (Dijkstra over the link costs). It draws nothing.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.AI.Pathfinding
{
    public class NodeNetwork
    {
        readonly List<PositionedNode> mNodes = new List<PositionedNode>();

        /// <summary>Scale of the drawn nodes in the engine; the stand-in draws nothing.</summary>
        public static float VisibleCoefficient { get; set; } = 1;

        public PositionedNode AddNode()
        {
            var node = new PositionedNode();
            mNodes.Add(node);
            return node;
        }

        public PositionedNode GetClosestNodeTo(ref Vector3 position)
        {
            PositionedNode closest = null;
            float best = float.MaxValue;
            foreach (var node in mNodes)
            {
                float distance = Vector3.DistanceSquared(node.Position, position);
                if (distance < best) { best = distance; closest = node; }
            }
            return closest;
        }

        /// <summary>The cheapest path from the node closest to startPoint to the node closest to
        /// endPoint, both included; when that node cannot be reached, the path to the reachable node
        /// closest to endPoint. Empty for an empty network.</summary>
        public List<PositionedNode> GetPathOrClosest(ref Vector3 startPoint, ref Vector3 endPoint)
        {
            var path = new List<PositionedNode>();
            var start = GetClosestNodeTo(ref startPoint);
            var goal = GetClosestNodeTo(ref endPoint);
            if (start == null) return path;
            var cost = new Dictionary<PositionedNode, float> { [start] = 0 };
            var previous = new Dictionary<PositionedNode, PositionedNode>();
            var queue = new PriorityQueue<PositionedNode, float>();
            queue.Enqueue(start, 0);
            var best = start;
            while (queue.TryDequeue(out var node, out float nodeCost))
            {
                if (nodeCost > cost[node]) continue;
                if (Vector3.DistanceSquared(node.Position, endPoint) < Vector3.DistanceSquared(best.Position, endPoint)) best = node;
                if (node == goal) { best = goal; break; }
                foreach (var link in node.Links)
                {
                    float next = nodeCost + link.Value;
                    if (cost.TryGetValue(link.Key, out float known) && known <= next) continue;
                    cost[link.Key] = next;
                    previous[link.Key] = node;
                    queue.Enqueue(link.Key, next);
                }
            }
            for (var node = best; node != null; node = previous.TryGetValue(node, out var before) ? before : null)
                path.Insert(0, node);
            return path;
        }
    }
}
