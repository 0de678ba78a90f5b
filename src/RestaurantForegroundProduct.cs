/// <summary>
/// Product type for the foreground slot; its behaviour comes from RestaurantProduct.
/// </summary>
public class RestaurantForegroundProduct : RestaurantProduct
{
}
