using UnityEngine;

/// <summary>
/// The room's shell. The entrance section gets the theme's left wall and the last one its right
/// wall; tier-3 themes also build alcoves.
/// </summary>
public class RestaurantThemeProduct : RestaurantProduct
{
    public override GameObject Spawn(RestaurantChunk chunk, int index, RestaurantBuilding.RestaurantData data,
                                     RestaurantThemeProduct theme = null)
    {
        GameObject shell = base.Spawn(chunk, index, data, theme);
        ShellSpawnHelper helper = shell != null ? shell.GetComponent<ShellSpawnHelper>() : null;
        if (helper != null)
        {
            if (index == 0)
            {
                Part(Id + ".wall", helper.leftWallTransform);
            }
            if (index == data.size - 1)
            {
                Part(Id + ".wall", helper.rightWallTransform);
            }
        }
        return shell;
    }

    /// <summary>
    /// The alcove shell of the given index, with the theme's wall and feature on its anchors.
    /// </summary>
    public GameObject BuildAlcove(RestaurantChunk chunk, int index)
    {
        GameObject alcove = Load(Id + ".alcove" + index);
        ShellSpawnHelper helper = alcove != null ? alcove.GetComponent<ShellSpawnHelper>() : null;
        if (helper != null)
        {
            Part(Id + ".wall", helper.alcoveBackWall);
            Part(Id + ".feature", helper.alcoveSpecialFeature);
        }
        return alcove;
    }
}
