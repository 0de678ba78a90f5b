/*
 * Previews one product in a working copy of the player's restaurant data, then either commits it
 * or restores the saved restaurant. EditItem copies the user data, puts the product into the slot
 * matching its type, rebuilds the preview and shows the panel. Place buys the product and saves
 * the preview only if the product is now owned; Place and Cancel both end by hiding the panel and
 * reverting the build. InitialiseEditor must run first, because every other method uses the
 * builder.
 */
using System;
using LANTAVAN.Server;
using Purchasing;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Previews a product in its slot of the player's restaurant, then places it (buying it first if
/// not owned) or puts the saved restaurant back.
/// </summary>
public class RestaurantEditor : MonoBehaviour
{
    /// <summary>
    /// A product type's position in this array is its index into activeProducts, so this order must
    /// match the slot order of the restaurant data.
    /// </summary>
    private static readonly Type[] Slots =
    {
        typeof(RestaurantThemeProduct), typeof(RestaurantFloorProduct), typeof(RestaurantWindowProduct),
        typeof(RestaurantLightProduct), typeof(RestaurantTableProduct), typeof(RestaurantForegroundProduct),
        typeof(RestaurantBackgroundProduct), typeof(RestaurantFeatureProduct), typeof(RestaurantMaitreDProduct)
    };

    public GameObject panel;
    public Text label;
    private RestaurantBuilder _builder;
    private RestaurantProduct _product;
    private RestaurantBuilding.RestaurantData _preview;

    public void InitialiseEditor(RestaurantBuilder builder)
    {
        _builder = builder;
        panel.SetActive(false);
    }

    public void EditItem(RestaurantProduct product, RestaurantItemButton button)
    {
        _product = product;
        _preview = _builder.GetUserData();
        _preview.activeProducts[Array.IndexOf(Slots, product.GetType())] = product;
        _builder.BuildRestaurant(_preview, false, false, true);
        label.text = product.Name;
        panel.SetActive(true);
    }

    public void Place()
    {
        Store.Purchase(_product);
        // Ownership is checked again after the purchase call, so a purchase that leaves the
        // product unowned saves nothing and only reverts.
        if (_product.IsPurchased())
        {
            RestaurantStateAssistant.Save(_preview);
            RestaurantCategoryButton shown = RestaurantCategoryButton.GetCurrentlySelected();
            if (shown != null)
            {
                shown.SelectCategory(false);
            }
        }
        Cancel();
    }

    public void Cancel()
    {
        panel.SetActive(false);
        _builder.RevertRestaurant();
    }
}
