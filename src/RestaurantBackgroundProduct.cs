/// <summary>
/// The class ProductList creates for a category of kind Background; it adds nothing to
/// RestaurantProduct.
/// </summary>
public class RestaurantBackgroundProduct : RestaurantProduct
{
}
