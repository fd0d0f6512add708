// Stand-in for the FlatRedBallAI library (see README): a finite state machine that runs the current
// state of its owner each update.
namespace FlatRedBallAI.FiniteStateMachine
{
    public class StateMachine<T>
    {
        readonly T mOwner;

        public IState<T> CurrentState { get; private set; }

        public StateMachine(T owner) { mOwner = owner; }

        /// <summary>Sets the state without calling Enter (the starting state).</summary>
        public void SetCurrentState(IState<T> state) => CurrentState = state;

        /// <summary>Leaves the current state (Exit) and enters the new one (Enter).</summary>
        public void ChangeState(IState<T> state)
        {
            CurrentState?.Exit(mOwner);
            CurrentState = state;
            CurrentState?.Enter(mOwner);
        }

        public void Update() => CurrentState?.Execute(mOwner);
    }
}
