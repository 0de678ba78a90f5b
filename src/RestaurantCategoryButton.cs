using UnityEngine;
using UnityEngine.UI;
using UserInterface.States;

/// <summary>
/// A shop category tab. The selected tab lists its items; the tutorial points at the tracked one.
/// </summary>
public class RestaurantCategoryButton : MonoBehaviour
{
    private static RestaurantCategoryButton _selected;
    private static RestaurantCategoryButton _tracked;

    public Text label;
    private RestaurantCategory _category;
    private RestaurantControl _control;

    public static RestaurantCategoryButton GetTutorialTracked()
    {
        return _tracked;
    }

    public static RestaurantCategoryButton GetCurrentlySelected()
    {
        return _selected;
    }

    public void Setup(RestaurantCategory category, RestaurantControl control, bool tracked)
    {
        _category = category;
        _control = control;
        name = category.name;
        label.text = category.GetLocalizedName();
        if (tracked)
        {
            _tracked = this;
        }
    }

    public void Tap()
    {
        SelectCategory(true);
    }

    /// <summary>
    /// Selects this tab; with toggle, a tap on the selected tab closes it.
    /// </summary>
    public void SelectCategory(bool toggle)
    {
        bool close = toggle && _selected == this;
        _selected = close ? null : this;
        _control.ShowItems(close ? null : _category);
    }
}
