using System.Collections.Generic;

public class RestaurantCategory
{
    /// <summary>
    /// Creates a container which stores a category description, and its catagorical products.
    /// </summary>
    public RestaurantCategory(string categoryName, List<RestaurantProduct> categoryProducts)
    {
        name = categoryName;
        products = categoryProducts;
    }

    /// <summary>
    /// The localization key is "cat" followed by the raw category name.
    /// </summary>
    public string GetLocalizedName()
    {
        return LANTAVAN.Localization.LocalizationMediator.Localize("cat" + this.name);
    }

    public string name;
    public List<RestaurantProduct> products;
}
