/// <summary>
/// Product type for the feature slot; its behaviour comes from RestaurantProduct.
/// </summary>
public class RestaurantFeatureProduct : RestaurantProduct
{
}
