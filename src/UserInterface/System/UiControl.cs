using UnityEngine;

namespace UserInterface.System
{
    /// <summary>The script on a state's view; a back button calls Escape.</summary>
    public class UiControl : MonoBehaviour
    {
        public void Escape()
        {
            StateMachine.State.Escape();
        }
    }
}
