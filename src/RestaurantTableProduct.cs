/*
 * Builds a table section from a copy of the base table asset. When that copy has
 * RestaurantComponentExtras, it also adds the theme's table part on the feature anchor and a food
 * part chosen by the builder's table setting for this section.
 */
using LANTAVAN.AssetLibrary;
using UnityEngine;

/// <summary>
/// Tables; the food cached for the section sits on the food anchor, and the theme's table
/// decoration on the feature anchor.
/// </summary>
public class RestaurantTableProduct : RestaurantProduct
{
    public override GameObject Spawn(RestaurantChunk chunk, int index, RestaurantBuilding.RestaurantData data,
                                     RestaurantThemeProduct theme = null)
    {
        GameObject table = base.Spawn(chunk, index, data, theme);
        RestaurantComponentExtras extras = table != null ? table.GetComponent<RestaurantComponentExtras>() : null;
        // A missing table, or one without extras, is returned bare, with no decoration and no
        // food.
        if (extras == null)
        {
            return table;
        }
        if (theme != null)
        {
            Part(theme.Id + ".table", extras.tableFeature);
        }
        int food = RestaurantBuilder.Instance.ReturnTableSettingId(index);
        if (food >= 0)
        {
            // The library suffix is the current chapter. For example, 25 completed levels at 10
            // per chapter give Food_Information_2. If that asset is missing, chapter 0's library
            // is used.
            string library = "Food_Information_" + Mediators.ProgressionMediator.GetCompletedLevels() / Mediators.ProgressionMediator.LevelsPerChapter;
            if (!AssetLibraryAssistant.AssetExists(library))
            {
                library = "Food_Information_0";
            }
            string[] foods = AssetLibraryAssistant.Load<GameObject>(library).GetComponent<FoodItemInformation>().foodIds;
            // The setting id indexes the library's array of food ids.
            Part(foods[food], extras.tableFoodPosition);
        }
        return table;
    }
}
