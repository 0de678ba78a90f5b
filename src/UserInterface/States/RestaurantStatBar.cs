using UnityEngine;
using UnityEngine.UI;

namespace UserInterface.States
{
    /// <summary>
    /// The restaurant's capacity: how many patrons its tables seat.
    /// </summary>
    public class RestaurantStatBar : MonoBehaviour
    {
        [SerializeField] private Text _capacity;
        [SerializeField] private Animator _capacityAnim;

        private void Update()
        {
            _capacity.text = PatronPlacement.Instance.SeatCount.ToString();
        }

        public void PulseCapacity(bool pulse)
        {
            _capacityAnim.SetBool("Pulse", pulse);
        }
    }
}
