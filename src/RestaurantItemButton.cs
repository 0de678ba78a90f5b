/*
 * Fills one shop entry from a product and passes taps to the restaurant builder for a preview.
 * Setup shows "owned" instead of a price for a bought product, and enables the button only in the
 * Available state. The static LockButtons flag mutes taps on every entry at once.
 */
using LANTAVAN.Localization;
using Purchasing;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A product in the shop: its name and price; a tap previews it in the restaurant.
/// </summary>
public class RestaurantItemButton : MonoBehaviour
{
    public static bool LockButtons { get; set; }

    public Text label;
    public Text price;
    public Button button;
    private RestaurantProduct _product;

    public void Setup(RestaurantProduct product)
    {
        _product = product;
        name = product.Id;
        label.text = product.Name;
        Currency currency = product.PaidIn();
        price.text = product.IsPurchased() ? LocalizationMediator.Localize("owned")
            : product.Price(currency) + " " + LocalizationMediator.Localize(currency.ToString());
        button.interactable = product.GetState() == ProductState.Available;
    }

    public void Tap()
    {
        if (LockButtons)
        {
            return;
        }
        // The analytics event is logged before the preview starts.
        AnalyticsMediator.RestaurantInteractionIndicator(_product.Id);
        RestaurantBuilder.Instance.EditRestaurantItem(_product, this);
    }
}
