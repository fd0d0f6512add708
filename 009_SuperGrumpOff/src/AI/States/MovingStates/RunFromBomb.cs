/*
 * Movement state that steers away from every lit or critical bomb by summing their flee vectors.
 * It then pushes the left stick fully left or right and forces a jump every frame.
 */
using FlatRedBall.Math;
using FlatRedBallAI.AI.SteeringAgents.Helpers;
using FlatRedBallAI.FiniteStateMachine;
using Microsoft.Xna.Framework;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.AI.States.MovingStates
{
    class RunFromBomb : IState<Player>
    {
        private readonly PositionedObjectList<Bomb> _bombs;
        /// <summary>
        /// AI_1 also reads this value as the radius that triggers fleeing: 60 units.
        /// </summary>
        public const float PanicDistance = 60;

        public RunFromBomb(PositionedObjectList<Bomb> bombs)
        {
            _bombs = bombs;
        }

        public void Enter(Player pInput)
        {

        }

        public void Execute(Player pInput)
        {
            var v = Vector3.Zero;
            for (int i = 0; i < _bombs.Count; i++)
            {
                if (_bombs[i].CurrentFuseState == Bomb.Fuse.Critical || _bombs[i].CurrentFuseState == Bomb.Fuse.Lit)
                    v += SteeringHelper.Flee(pInput, _bombs[i].Position, PanicDistance, 1000);
            }
            // With no flee contribution the vector stays zero, and Move then steers left, because
            // only a positive X selects right.
            if (v != Vector3.Zero) v.Normalize();
            Move(pInput, v);
        }

        public void Exit(Player pInput)
        {
            
        }

        private void Move(Player pInput, Vector3 direction)
        {
            var d = direction.X > 0 ? 1 : -1;
            pInput.ForceJump();
            pInput.GamePad.LeftStick.Update(new Vector2(d, 0));
        }
    }
}
