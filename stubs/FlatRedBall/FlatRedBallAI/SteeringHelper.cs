// Stand-in for the FlatRedBallAI library (see README): steering forces, each the desired velocity
// less the agent's current velocity.
using FlatRedBall;
using Microsoft.Xna.Framework;

namespace FlatRedBallAI.AI.SteeringAgents.Helpers
{
    public static class SteeringHelper
    {
        /// <summary>Steers the agent towards the target at maxSpeed.</summary>
        public static Vector3 Seek(PositionedObject agent, Vector3 target, float maxSpeed)
        {
            var toTarget = target - agent.Position;
            if (toTarget == Vector3.Zero) return -agent.Velocity;
            return Vector3.Normalize(toTarget) * maxSpeed - agent.Velocity;
        }

        /// <summary>Steers the agent away from the target at maxSpeed while it is nearer than
        /// panicDistance; zero beyond it.</summary>
        public static Vector3 Flee(PositionedObject agent, Vector3 target, float panicDistance, float maxSpeed)
        {
            var fromTarget = agent.Position - target;
            if (fromTarget.Length() > panicDistance) return Vector3.Zero;
            if (fromTarget == Vector3.Zero) return -agent.Velocity;
            return Vector3.Normalize(fromTarget) * maxSpeed - agent.Velocity;
        }
    }
}
