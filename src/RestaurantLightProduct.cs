using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Roof lights, a wall light on the theme shell's light point, and the colours of the lit materials.
/// </summary>
public class RestaurantLightProduct : RestaurantProduct
{
    public Color lightColor;
    public Color ambientColor;

    [JsonProperty]
    private float[] light
    {
        set { lightColor = new Color(value[0], value[1], value[2], value[3]); }
    }

    [JsonProperty]
    private float[] ambient
    {
        set { ambientColor = new Color(value[0], value[1], value[2], value[3]); }
    }

    public override GameObject Spawn(RestaurantChunk chunk, int index, RestaurantBuilding.RestaurantData data,
                                     RestaurantThemeProduct theme = null)
    {
        ShellSpawnHelper helper = theme != null && chunk.shellObject != null
            ? chunk.shellObject.GetComponent<ShellSpawnHelper>() : null;
        if (helper != null)
        {
            chunk.middleWallLightObject = Part(Id + ".wall", helper.wallLightPoint);
        }
        return base.Spawn(chunk, index, data, theme);
    }
}
