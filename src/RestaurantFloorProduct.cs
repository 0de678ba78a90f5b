/// <summary>
/// Product type for the floor slot; its behaviour comes from RestaurantProduct.
/// </summary>
public class RestaurantFloorProduct : RestaurantProduct
{
}
