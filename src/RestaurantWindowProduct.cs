/// <summary>
/// Product type for the window slot; its behaviour comes from RestaurantProduct.
/// </summary>
public class RestaurantWindowProduct : RestaurantProduct
{
}
