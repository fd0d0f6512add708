/*
 * Drives one computer-controlled player through two state machines bound to that player, one for
 * movement and one for attacks. Update runs movement before attack, and each step swaps an initial
 * EmptyState for a real state and marks the pad connected. Movement is chosen again every frame:
 * fleeing nearby lit bombs comes first, a large bomb stock means chasing, and otherwise the player
 * collects unlit bombs, or chases when none remain.
 */
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.TileCollisions;
using FlatRedBallAI.FiniteStateMachine;
using Microsoft.Xna.Framework;
using SuperGrumpOff.AI.States;
using SuperGrumpOff.AI.States.AttackStates;
using SuperGrumpOff.AI.States.MovingStates;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.AI
{
    public class AI_1
    {
        private readonly StateMachine<Player> _movementStateMachine;
        private readonly StateMachine<Player> _attackStateMachine;
        private readonly PositionedObjectList<Player> _players;
        private readonly PositionedObjectList<Bomb> _bombs;
        private readonly NodeNetwork _nodeNetwork;
        private readonly TileShapeCollection _collision;
        /// <summary>
        /// Inventory threshold: above 20 bombs the player switches to chasing, and at 20 or fewer
        /// it goes back to collecting while unlit bombs exist.
        /// </summary>
        private const int BombCount = 20;

        private bool _debugMode;
        public AI_1(Player player, PositionedObjectList<Player> players, PositionedObjectList<Bomb> bombs, NodeNetwork nodeNetwork, TileShapeCollection collision, bool debugMode)
        {
            _players = players;
            _bombs = bombs;
            _nodeNetwork = nodeNetwork;
            _collision = collision;
            _debugMode = debugMode;
            _movementStateMachine = new StateMachine<Player>(player);
            _movementStateMachine.SetCurrentState(new EmptyState());
            _attackStateMachine = new StateMachine<Player>(player);
            _attackStateMachine.SetCurrentState(new EmptyState());
        }

        public void Update(Player player)
        {
            DoMovement(player);
            DoAttack(player);
        }

        private void DoAttack(Player player)
        {
            // ThrowBombs is only installed while the machine still holds EmptyState, so it happens
            // at most once, and a null players list leaves the attack machine idle.
            if (_attackStateMachine.CurrentState.GetType() == typeof(EmptyState) && _players != null)
                _attackStateMachine.ChangeState(new ThrowBombs(_players, _collision));
            player.GamePad.FakeIsConnected = true;

            _attackStateMachine.Update();
        }

        private void DoMovement(Player player)
        {
            if (_movementStateMachine.CurrentState.GetType() == typeof(EmptyState) && _players != null && _bombs != null && _nodeNetwork != null)
                _movementStateMachine.ChangeState(new CollectBombs(_bombs, _nodeNetwork, _debugMode));
            player.GamePad.FakeIsConnected = true;
            // unlitBomb records whether any bomb can still be picked up, and danger records
            // whether any lit or critical bomb is closer than RunFromBomb.PanicDistance (60
            // units).
            bool unlitBomb = false;
            bool danger = false;
            if (_bombs != null)
            {
                for (int i = 0; i < _bombs.Count; i++)
                {
                    if (_bombs[i].CurrentFuseState == Bomb.Fuse.Unlit)
                    {
                        unlitBomb = true;
                    }
                    else if (_bombs[i].CurrentFuseState == Bomb.Fuse.Lit || _bombs[i].CurrentFuseState == Bomb.Fuse.Critical)
                    {
                        if (Vector3.Distance(player.Position, _bombs[i].Position) < RunFromBomb.PanicDistance)
                            danger = true;
                    }
                }
            }
            // Branches are tried in priority order, and each one changes state only when the
            // current state differs. Without danger, inventory 25 gives Chasing, inventory 10 with
            // an unlit bomb gives CollectBombs, and inventory 10 with no unlit bomb gives Chasing.
            // RunFromBomb matches none of the type checks below, so the first frame without danger
            // always leaves it.
            if (danger)
            {
                if (_movementStateMachine.CurrentState.GetType() != typeof(RunFromBomb))
                    _movementStateMachine.ChangeState(new RunFromBomb(_bombs));
            }
            else if (_movementStateMachine.CurrentState.GetType() != typeof(Chasing) && player.BombInventory > BombCount)
                _movementStateMachine.ChangeState(new Chasing(_players, _nodeNetwork, _debugMode));
            else if ((_movementStateMachine.CurrentState.GetType() != typeof(CollectBombs) && player.BombInventory <= BombCount) && unlitBomb)
                _movementStateMachine.ChangeState(new CollectBombs(_bombs, _nodeNetwork, _debugMode));
            else if (!unlitBomb && _movementStateMachine.CurrentState.GetType() != typeof(Chasing))
                _movementStateMachine.ChangeState(new Chasing(_players, _nodeNetwork, _debugMode));

            _movementStateMachine.Update();
        }
    }
}
