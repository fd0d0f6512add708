/*
 * Attack state that, at most every half second, picks the nearest other player who is within throw
 * range and whose line of sight is not crossed by tile rectangles, aims the right stick at them
 * and forces a throw. When no target qualifies, the timer is left alone, so the search repeats on
 * the next frame.
 */
using System;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.TileCollisions;
using FlatRedBallAI.AI.SteeringAgents.Helpers;
using FlatRedBallAI.FiniteStateMachine;
using Microsoft.Xna.Framework;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.AI.States.AttackStates
{
    class ThrowBombs : IState<Player>
    {
        private readonly PositionedObjectList<Player> _players;
        private readonly TileShapeCollection _collision;
        /// <summary>
        /// A single segment is reused for every candidate, reset from this player to that candidate
        /// before it is tested.
        /// </summary>
        private readonly Line _collisionCheck = new Line();

        private const int ThrowDistance = 100;
        /// <summary>
        /// Seconds between throws; _nextRecalcTime only moves forward after a throw.
        /// </summary>
        private const double CalcInterval = 0.5;

        double _nextRecalcTime;

        public ThrowBombs(PositionedObjectList<Player> players, TileShapeCollection collision)
        {
            _players = players;
            _collision = collision;
        }

        public void Enter(Player pInput)
        {

        }

        public void Execute(Player pInput)
        {
            if (TimeManager.CurrentTime >= _nextRecalcTime)
            {
                var player = GetClosestPlayerInLos(pInput);
                if (player != null)
                {
                    // Only the direction of the seek result is kept, because normalising strips
                    // the 1000 magnitude before the vector goes to the right stick.
                    var v = SteeringHelper.Seek(pInput, player.Position, 1000);
                    v.Normalize();
                    pInput.GamePad.RightStick.Update(new Vector2(v.X, v.Y));
                    pInput.ForceBombThrow();
                    _nextRecalcTime = TimeManager.CurrentTime + CalcInterval;
                }
            }
        }

        public void Exit(Player pInput)
        {

        }

        /// <summary>
        /// Returns the nearest other player under ThrowDistance (100 units) whose segment hits no
        /// collision rectangle, or null if there is none. Players are matched by PlayerIndex, so
        /// the caller is skipped.
        /// </summary>
        private Player GetClosestPlayerInLos(Player player)
        {
            Player closest = null;
            double distance = double.MaxValue;
            for (int i = 0; i < _players.Count; i++)
            {
                if (_players[i].PlayerIndex != player.PlayerIndex)
                {
                    _collisionCheck.SetFromAbsoluteEndpoints(player.Position, _players[i].Position);

                    if (_collisionCheck.GetLength() < ThrowDistance)
                    {
                        bool blocked = false;
                        for (int j = 0; j < _collision.Rectangles.Count; j++)
                        {
                            // Any rectangle touching the segment blocks the shot.
                            if (_collisionCheck.CollideAgainst(_collision.Rectangles[j]))
                            {
                                blocked = true;
                                break;
                            }
                        }
                        if (!blocked)
                        {
                            var f = Vector3.Distance(player.Position, _players[i].Position);
                            if (distance > f)
                            {
                                closest = _players[i];
                                distance = f;
                            }
                        }
                    }
                }
            }
            return closest;
        }
    }
}
