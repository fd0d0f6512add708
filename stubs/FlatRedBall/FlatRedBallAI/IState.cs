// Stand-in for the FlatRedBallAI library (see README): a state of a finite state machine.
namespace FlatRedBallAI.FiniteStateMachine
{
    public interface IState<T>
    {
        void Enter(T owner);
        void Execute(T owner);
        void Exit(T owner);
    }
}
