/*
 * Passes the inspector's bundle setting to the static asset library assistant at startup.
 */
using UnityEngine;
using LANTAVAN.AssetLibrary;
using LANTAVAN.Utilities;
using LANTAVAN.Server;

public class AssetLibraryInitialization : MonoBehaviour
{
    #region Properties
    [SerializeField]
    bool useAssetBundles;
    #endregion

	void Awake()
    {
        DontDestroyOnLoad(this);
        // Only editor builds read this flag; other builds always use bundles.
        AssetLibraryAssistant.UseAssetBundles = useAssetBundles;
    }
}
