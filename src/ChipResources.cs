using LANTAVAN.AssetLibrary;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Per colour id a chip sprite name and a score colour, from Resources/Chips.json.
/// </summary>
public class ChipResources
{
	public string[] sprites = new string[0];
	public float[][] scoreColors = new float[0][];

	public static ChipResources Load ()
	{
		return JsonConvert.DeserializeObject<ChipResources> (Resources.Load<TextAsset> ("Chips").text);
	}

	public Sprite GetSprite (int colorId)
	{
		return colorId < 0 || colorId >= sprites.Length ? null : AssetLibraryAssistant.Load<Sprite> (sprites [colorId]);
	}

	public Color GetScoreColor (int colorId)
	{
		if (colorId < 0 || colorId >= scoreColors.Length) {
			return Color.white;
		}
		var c = scoreColors [colorId];
		return new Color (c [0], c [1], c [2], c [3]);
	}
}
