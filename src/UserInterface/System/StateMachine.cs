namespace UserInterface.System
{
    public static class StateMachine
    {
        public static IState State { get; private set; }

        /// <summary>Raised with the state that ends, before the new one begins.</summary>
        public static event global::System.Action<IState> OnStateEnding;

        public static void LoadNewState(IState state)
        {
            if (State != null && OnStateEnding != null)
            {
                OnStateEnding(State);
            }

            State = state;
            state.BeginState();
        }
    }
}
