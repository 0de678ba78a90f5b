using UnityEngine;

namespace UserInterface.Overlays
{
    /// <summary>
    /// The overlay with the player's coins and diamonds; it outlives scene loads.
    /// </summary>
    public class CurrencyBar : MonoBehaviour
    {
        public enum DisplayType
        {
            Coins,
            Diamonds,
        }

        public static CurrencyBar Instance { get; private set; }

        [SerializeField] private GameObject _bar;
        [SerializeField] private CurrencyDisplay _coins;
        [SerializeField] private CurrencyDisplay _diamonds;

        private void Awake()
        {
            Instance = this;
            Global.PremiumCurrencyDisplay = _diamonds;
            DontDestroyOnLoad(gameObject);
        }

        public void Show(bool show)
        {
            _bar.SetActive(show);
        }

        public bool IsShown()
        {
            return _bar.activeSelf;
        }

        /// <summary>Lifts a display above the rest of the screen (as the tutorial asks) or puts it back.</summary>
        public void OverrideSorting(DisplayType type, bool overrideSorting)
        {
            (type == DisplayType.Coins ? _coins : _diamonds).overrideSorting = overrideSorting;
        }
    }
}
