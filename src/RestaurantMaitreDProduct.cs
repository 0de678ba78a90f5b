/// <summary>
/// Product type for the maître d' slot; its behaviour comes from RestaurantProduct.
/// </summary>
public class RestaurantMaitreDProduct : RestaurantProduct
{
}
