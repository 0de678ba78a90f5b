using LANTAVAN.AssetLibrary;
using Purchasing;
using UnityEngine;

/// <summary>
/// A restaurant item. Its bundle and its asset are named by its id; its parts are assets named
/// "id.part", placed on the anchors its asset has.
/// </summary>
public class RestaurantProduct : Product
{
    public int Tier { get; set; }
    public string CatergoryCode { get; set; }

    public bool IsEmpty()
    {
        return Id.Contains("empty");
    }

    /// <summary>
    /// A copy of the product's asset, or null for an empty slot.
    /// </summary>
    public virtual GameObject Spawn(RestaurantChunk chunk, int index, RestaurantBuilding.RestaurantData data,
                                    RestaurantThemeProduct theme = null)
    {
        return IsEmpty() ? null : Load(Id);
    }

    protected static GameObject Load(string asset)
    {
        return AssetLibraryAssistant.AssetExists(asset)
            ? Object.Instantiate(AssetLibraryAssistant.Load<GameObject>(asset)) : null;
    }

    /// <summary>
    /// Places a part on an anchor, when both exist.
    /// </summary>
    protected static GameObject Part(string asset, Transform anchor)
    {
        GameObject part = anchor != null ? Load(asset) : null;
        if (part != null)
        {
            part.transform.SetParent(anchor);
            part.transform.localPosition = Vector3.zero;
        }
        return part;
    }
}
