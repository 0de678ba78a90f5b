using UnityEngine;

/// <summary>
/// The food assets of one food library ("Food_Information_N"), by table setting id.
/// </summary>
public class FoodItemInformation : MonoBehaviour
{
    public string[] foodIds;
}
