/*
 * Do-nothing state that every AI_1 machine starts in; AI_1 checks for this type to know when to
 * install a real state.
 */
using FlatRedBallAI.FiniteStateMachine;
using SuperGrumpOff.Entities;

namespace SuperGrumpOff.AI.States
{
    class EmptyState : IState<Player>
    {
        public void Enter(Player pInput)
        {
            
        }

        public void Execute(Player pInput)
        {
            
        }

        public void Exit(Player pInput)
        {
            
        }
    }
}
