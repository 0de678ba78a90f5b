/*
 * Drives the restaurant screen's UI. Start builds one category button per restaurant category and
 * flags the one whose name matches _tutorialCategory. Those buttons are handed this control, which
 * fills the item list through ShowItems. Awake stores the instance in a static field, so
 * PulseBackButton can reach it without a reference and does nothing when no instance exists.
 */
using UnityEngine;
using Purchasing;
using UserInterface.System;

namespace UserInterface.States
{
    /// <summary>
    /// The restaurant screen's controls: back button, stat bar, loading overlay, and the shop's
    /// category and item buttons.
    /// </summary>
    public class RestaurantControl : UiControl
    {
        private static RestaurantControl _instance;

        [SerializeField] private RestaurantStatBar _statBar;
        [SerializeField] private GameObject _loading;
        [SerializeField] private Animator _backButtonAnim;
        [SerializeField] private Transform _categoryParent;
        [SerializeField] private Transform _itemParent;
        [SerializeField] private RestaurantCategoryButton _categoryPrefab;
        [SerializeField] private RestaurantItemButton _itemPrefab;
        [SerializeField] private string _tutorialCategory;

        private void Awake()
        {
            _instance = this;
        }

        private void Start()
        {
            foreach (RestaurantCategory category in ProductList.RestaurantCatergories)
            {
                RestaurantCategoryButton button = Instantiate(_categoryPrefab);
                button.transform.SetParent(_categoryParent, false);
                // Only a category whose name equals the serialized _tutorialCategory gets the
                // tutorial flag; an unset name matches none.
                button.Setup(category, this, category.name == _tutorialCategory);
            }
        }

        public static void PulseBackButton()
        {
            if (_instance != null)
            {
                _instance._backButtonAnim.SetBool("Pulse", true);
            }
        }

        public RestaurantStatBar GetStatBar()
        {
            return _statBar;
        }

        public void ToggleLoading(bool on)
        {
            _loading.SetActive(on);
        }

        /// <summary>
        /// Lists a category's products in place of the last ones; none for null.
        /// </summary>
        public void ShowItems(RestaurantCategory category)
        {
            // Every previous item button is destroyed first, so a null category leaves the list
            // empty.
            foreach (Transform child in _itemParent)
            {
                // Unity's Destroy takes effect at the end of the frame, so old and new buttons
                // share the parent until then.
                Destroy(child.gameObject);
            }
            if (category == null)
            {
                return;
            }
            foreach (RestaurantProduct product in category.products)
            {
                RestaurantItemButton button = Instantiate(_itemPrefab);
                button.transform.SetParent(_itemParent, false);
                button.Setup(product);
            }
        }

        public void ButtonBack()
        {
            // Back always goes to the landing state; no restaurant data is saved here.
            StateMachine.LoadNewState(new LandingState());
        }
    }
}
