using UnityEngine;

namespace UserInterface.System
{
    /// <summary>The script on a state's view; a back button, or the device's back key, calls Escape.</summary>
    public class UiControl : MonoBehaviour
    {
        private void LateUpdate()
        {
            UiState state = StateMachine.State as UiState;
            if (Input.GetKeyDown(KeyCode.Escape) && state != null && state.GetControl<UiControl>() == this)
            {
                Escape();
            }
        }

        public void Escape()
        {
            StateMachine.State.Escape();
        }
    }
}
