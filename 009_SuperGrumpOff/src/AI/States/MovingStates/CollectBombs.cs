/*
 * Movement state that walks the player to the nearest unlit bomb over a node network, using the
 * same structure as Chasing. Within 40 units it moves straight at the bomb; otherwise it follows a
 * path, rebuilt on a half-second timer or when the target changes, node by node. Steering only
 * sets the left stick to full left or right and forces jumps toward points nearly overhead. In
 * debug mode each path segment and the direct line are drawn as shapes.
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
    public class CollectBombs : IState<Player>
    {
        private readonly PositionedObjectList<Bomb> _bombs;
        private readonly NodeNetwork _nodeNetwork;

        /// <summary>
        /// _target is only chosen while it is unlit, and _targetLocation is the node nearest it at
        /// the time the path was built.
        /// </summary>
        private Bomb _target;
        private Vector3 _targetLocation;
        private const double CalcInterval = 0.5;
        private const double BombMoveRecalcDistance = 40;
        private const double DirectChaseDistance = 40;
        private const double ReachedNodeDistance = 20;
        double _nextRecalcTime;
        private List<PositionedNode> _path;
        private readonly PositionedObjectList<Line> _debug = new PositionedObjectList<Line>();
        private Line _debugDirect;

        private bool _debugMode;
        public CollectBombs(PositionedObjectList<Bomb> bombs, NodeNetwork nodeNetwork, bool debugMode)
        {
            _bombs = bombs;
            _nodeNetwork = nodeNetwork;
            _debugMode = debugMode;
        }

        public void Enter(Player pInput)
        {
            
        }

        public void Execute(Player pInput)
        {
            // This branch checks only distance and list membership, not fuse state, so a bomb that
            // is lit after being chosen is still approached directly within 40 units.
            if (_target != null && Vector3.Distance(pInput.Position, _target.Position) < DirectChaseDistance &&
                _bombs.Contains(_target))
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
                if (_debugDirect !=  null)
                {
                    ShapeManager.Remove(_debugDirect);
                    _debugDirect = null;
                }
                
                // A missing target or node leaves _nextRecalcTime unchanged, so the search repeats
                // every frame until a reachable unlit bomb appears.
                if (PathNeedsRecalculation())
                {
                    Reset();
                    _target = GetClosestBomb(pInput);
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
                    // Within 20 units of the head node, that node is popped along with its debug
                    // line. Once the path is empty, Reset clears the target and the next frame
                    // searches again.
                    if (Vector3.Distance(pInput.Position, newp.Position) < ReachedNodeDistance)
                    {
                        _path.RemoveAt(0);
                        if (_debugMode)
                            ShapeManager.Remove(_debug[0]);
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
        /// Example: with the player at (0, 0) and the point at (-15, 40), |dx| is 15 &lt; 20 and dy
        /// is 40 &gt; 20, so the player jumps. The stick X is +1 only for a positive seek X, and -1
        /// otherwise.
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
        /// Scans every bomb and keeps the closest unlit one; returns null when no bomb is unlit or
        /// the list is empty.
        /// </summary>
        private Bomb GetClosestBomb(Player player)
        {
            Bomb closest = null;
            double distance = double.MaxValue;
            for (int i = 0; i < _bombs.Count; i++)
            {
                if (_bombs[i].CurrentFuseState == Bomb.Fuse.Unlit)
                {
                    var f = Vector3.Distance(player.Position, _bombs[i].Position);
                    if (distance > f)
                    {
                        closest = _bombs[i];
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
        /// Rebuild when the target is null or gone from the list, lies more than 40 units from its
        /// recorded node, or the timer set after the last path has expired.
        /// </summary>
        private bool PathNeedsRecalculation()
        {
            return (_target == null || !_bombs.Contains(_target) ||
                    Vector3.Distance(_targetLocation, _target.Position) > BombMoveRecalcDistance) ||
                   TimeManager.CurrentTime >= _nextRecalcTime;
        }

        /// <summary>
        /// Clears the target and path and removes every path debug segment; Exit calls it, so
        /// leaving the state also removes those lines.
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
