/*
 * Movement state that pursues the nearest other player over a node network. Within 40 units it
 * drops any path and runs straight at the target. Otherwise it rebuilds a path when the target is
 * missing or gone, has strayed from its recorded node, or half a second has passed, then walks
 * that path node by node. Debug mode mirrors the path and the direct line with shapes.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBallAI.AI.SteeringAgents.Helpers;
using FlatRedBallAI.FiniteStateMachine;
using Microsoft.Xna.Framework;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.AI.States.MovingStates
{
    class Chasing : IState<Player>
    {
        private readonly PositionedObjectList<Player> _players;
        private readonly NodeNetwork _nodeNetwork;

        /// <summary>
        /// _target and _path are both null after Reset, and _targetLocation holds the node nearest
        /// the target at the time the path was built.
        /// </summary>
        private Player _target;
        private Vector3 _targetLocation;
        /// <summary>
        /// All distances are in world units: 40 for target drift and for direct chase, and 20 for
        /// reaching a node and for the jump test.
        /// </summary>
        private const double CalcInterval = 0.5;
        private const double PlayerMoveRecalcDistance = 40;
        private const double DirectChaseDistance = 40;
        private const double ReachedNodeDistance = 20;
        double _nextRecalcTime;
        private List<PositionedNode> _path;
        private readonly PositionedObjectList<Line> _debug = new PositionedObjectList<Line>();
        private Line _debugDirect;

        private bool _debugMode;
        public Chasing(PositionedObjectList<Player> players, NodeNetwork nodeNetwork, bool debugMode)
        {
            _players = players;
            _nodeNetwork = nodeNetwork;
            _debugMode = debugMode;
        }

        public void Enter(Player pInput)
        {

        }

        public void Execute(Player pInput)
        {
            // Direct chase needs a target that is still in the players list. Reset clears the path
            // and the debug lines, so the target is saved across the call.
            if (_target != null && Vector3.Distance(pInput.Position, _target.Position) < DirectChaseDistance &&
                _players.Contains(_target))
            {
                // Move in a line towards the target
                var p = _target;
                Reset();
                _target = p;
                MoveToPosition(pInput, _target.Position);
                if (_debugMode)
                {
                    if (_debugDirect == null)
                    {
                        _debugDirect = ShapeManager.AddLine();
                    }
                    _debugDirect.SetFromAbsoluteEndpoints(pInput.Position, _target.Position);
                }
            }
            else
            {
                if (_debugDirect != null)
                {
                    ShapeManager.Remove(_debugDirect);
                    _debugDirect = null;
                }

                // When no target or no node near it is found, _nextRecalcTime does not advance, so
                // the search runs again on the next frame.
                if (PathNeedsRecalculation())
                {
                    Reset();
                    _target = GetClosestPlayer(pInput);
                    if (_target != null)
                    {
                        var t = _nodeNetwork.GetClosestNodeTo(ref _target.Position);
                        if (t != null)
                        {
                            _targetLocation = t.Position;
                            _path = _nodeNetwork.GetPathOrClosest(ref pInput.Position,
                                                                  ref _target.Position);
                            _nextRecalcTime = TimeManager.CurrentTime + CalcInterval;
                            if (_debugMode)
                            {
                                var c = pInput.Position;
                                for (int i = 0; i < _path.Count; i++)
                                {
                                    var l = new Line {Visible = true};
                                    l.SetFromAbsoluteEndpoints(c, _path[i].Position);
                                    _debug.Add(l);
                                    c = _path[i].Position;
                                }
                            }
                        }
                    }
                }
                if (_path != null && _target != null)
                {
                    var newp = _path[0];
                    // Reaching a node pops it together with its debug segment, and an emptied path
                    // calls Reset, which forces a fresh search on the next frame.
                    if (Vector3.Distance(pInput.Position, newp.Position) < ReachedNodeDistance)
                    {
                        _path.RemoveAt(0);
                        if (_debugMode)
                        {
                            ShapeManager.Remove(_debug[0]);
                        }
                        if (_path.Count == 0) Reset();
                    }
                    else
                    {
                        MoveToPosition(pInput, newp.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Only the sign of the seek X is kept, so a zero X steers left. A jump fires when the
        /// point is within 20 units horizontally and more than 20 above: with the player at (100,
        /// 0) and a node at (110, 30), dx is 10 and dy is 30, so the player jumps.
        /// </summary>
        private void MoveToPosition(Player pInput, Vector3 position)
        {
            var v = SteeringHelper.Seek(pInput, position, 1000);
            v.Normalize();
            var d = v.X > 0 ? 1 : -1;
            bool jump = System.Math.Abs(pInput.Position.X - position.X) < ReachedNodeDistance && position.Y - pInput.Position.Y > ReachedNodeDistance;
            if (jump) pInput.ForceJump();
            pInput.GamePad.LeftStick.Update(new Vector2(d, 0));
        }

        /// <summary>
        /// Nearest player other than the caller, matched by PlayerIndex; null when the caller is
        /// alone.
        /// </summary>
        private Player GetClosestPlayer(Player player)
        {
            Player closest = null;
            double distance = double.MaxValue;
            for (int i = 0; i < _players.Count; i++)
            {
                if (_players[i].PlayerIndex != player.PlayerIndex)
                {
                    var f = Vector3.Distance(player.Position, _players[i].Position);
                    if (distance > f)
                    {
                        closest = _players[i];
                        distance = f;
                    } 
                }
            }
            return closest;
        }


        public void Exit(Player pInput)
        {
            Reset();
        }

        /// <summary>
        /// True when there is no target, the target has left the list, the target is more than 40
        /// units from the node in _targetLocation, or the half-second timer has run out.
        /// </summary>
        private bool PathNeedsRecalculation()
        {
            return
                (_target == null ||
                 !_players.Contains(_target) ||
                 Vector3.Distance(_targetLocation, _target.Position) > PlayerMoveRecalcDistance) ||
                TimeManager.CurrentTime >= _nextRecalcTime;
        }

        /// <summary>
        /// The loop ends only once ShapeManager.Remove takes each line out of _debug.
        /// </summary>
        private void Reset()
        {
            _path = null;
            _target = null;
            _targetLocation = Vector3.Zero;
            while (_debug.Count > 0)
            {
                ShapeManager.Remove(_debug[0]);
            }
        }
    }
}
