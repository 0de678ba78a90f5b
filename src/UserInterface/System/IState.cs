/*
 * StateMachine.LoadNewState calls BeginState, and UiControl's back key or button calls Escape.
 */
namespace UserInterface.System
{
    public interface IState
    {
        void BeginState();
        void Escape();
    }
}
