/*
 * Builds the restaurant scene from a RestaurantData. It checks each active product's asset, sizes
 * the room from theme tiers and replaces the old scene with a row of chunk prefabs two units
 * apart. It then fills each chunk's spawn points with theme, floor, window, light, table,
 * foreground, background, feature and maitre d' objects. Each builder writes its spawned object
 * back into a field on the chunk, so SpawnItem can destroy it before the next spawn in that slot.
 * Table food picks are cached across builds, and item editing passes through a loading coroutine
 * before reaching the editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Purchasing;
using LANTAVAN.Server;
using UnityEngine;
using UserInterface.States;
using UserInterface.System;

public class RestaurantBuilder : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened builder is the one reachable here.
    /// </summary>
    public static RestaurantBuilder Instance;
    /// <summary>
    /// Prefab cloned for every regular and alcove chunk; its RestaurantChunk component supplies the
    /// spawn points.
    /// </summary>
    public RestaurantChunk chunk;
    /// <summary>
    /// Parent of every chunk in the current build, so destroying it in WipeRestaurant removes the
    /// whole scene at once.
    /// </summary>
    private GameObject restaurantHolder;
    /// <summary>
    /// Regular chunks in x order from index 0, followed by any alcove chunks BuildTheme appends, so
    /// Count can exceed the room size.
    /// </summary>
    public List<RestaurantChunk> restaurant = new List<RestaurantChunk>();
    public RestaurantEditor editor;
    public CameraDrag cameraControl;
    public RestaurantControl restaurantControl;
    /// <summary>
    /// Regular chunk count from the last SetRestaurantSize, feature slot included and alcoves
    /// excluded; camera bounds are computed from this.
    /// </summary>
    private int _displayedSize;
    /// <summary>
    /// One entry per chunk index: a food index into the chapter's foodIds, or -1 for an empty
    /// table; it only grows, so a rebuild keeps earlier picks.
    /// </summary>
    private List<int> _tableFoodCache = new List<int>();

    private void Awake()
    {
        Instance = this;
        editor.InitialiseEditor(this);
    }

    public int GetCurrentDisplaySize()
    {
        return _displayedSize;
    }

    public void SetCameraBounds(int size, bool setMinPos = false, bool setMaxPos = false)
    {
        cameraControl.SetCameraBounds(_displayedSize, setMinPos, setMaxPos);
    }

    public void WipeRestaurant()
    {
        // Chunks are only added by a build, which also creates the holder, so an empty list means
        // there is nothing to destroy.
        if (restaurant.Count <= 0)
        {
            return;
        }
        // Unity defers Destroy to the end of the frame, so the old objects remain until then while
        // the list below already starts empty.
        UnityEngine.Object.Destroy(restaurantHolder);
        restaurant = new List<RestaurantChunk>();
    }

    public RestaurantBuilding.RestaurantData GetUserData()
    {
        // Loads the player's own saved layout, which RevertRestaurant rebuilds from.
        return RestaurantStateAssistant.Load();
    }

    private void DownloadAsset(string name, Action<bool> callback)
    {
        bool assetExists = true;
        if (!name.Contains("empty"))
        {
            Debug.Log("RestaurantBuilder - DownloadAsset: Asset not in AssetLibrary. "
                      + "Attempting to download: " + name);
            assetExists = false;
        }
        // The callback runs before this method returns and receives true only when the name
        // contains "empty"; the verify methods read their flag straight after calling this.
        callback(assetExists);
    }

    public void VerifyValidAsset(string name, Action<bool> callback)
    {
        // Starts true and is cleared only inside the DownloadAsset callback, which fires
        // synchronously, so the value handed to callback already reflects it; an asset found in
        // the library never reaches DownloadAsset.
        bool assetExists = true;
        if (!LANTAVAN.AssetLibrary.AssetLibraryAssistant.BundleExists(name))
        {
            this.DownloadAsset(name, delegate(bool b)
            {
                if (!b)
                {
                    assetExists = false;
                }
            });
        }
        // A null callback is accepted; the check then only has its log output as a result.
        if (callback != null)
        {
            callback(assetExists);
        }
    }

    public void VerifyValidAsset(RestaurantProduct product, Action<bool> callback)
    {
        // Same check as the string overload, keyed on the product's Id.
        bool assetExists = true;
        if (!LANTAVAN.AssetLibrary.AssetLibraryAssistant.BundleExists(product.Id))
        {
            this.DownloadAsset(product.Id, delegate(bool b)
            {
                if (!b)
                {
                    assetExists = false;
                }
            });
        }
        if (callback != null)
        {
            callback(assetExists);
        }
    }

    public void VerifyValidAssets(RestaurantBuilding.RestaurantData data, Action<bool> callback)
    {
        // One missing asset makes the result false, but the loop keeps going, so each missing Id
        // still goes through DownloadAsset.
        bool assetsExist = true;
        for (int i = 0; i < data.activeProducts.Count; i++)
        {
            if (!LANTAVAN.AssetLibrary.AssetLibraryAssistant.BundleExists(data.activeProducts[i].Id))
            {
                this.DownloadAsset(data.activeProducts[i].Id, delegate(bool b)
                {
                    if (!b)
                    {
                        assetsExist = false;
                    }
                });
            }
        }
        if (callback != null)
        {
            callback(assetsExist);
        }
    }

    public void BuildRestaurant(RestaurantBuilding.RestaurantData restState, bool forceCameraUpdate = false,
                                bool setMaxXPos = false, bool useThemeForSize = false)
    {
        // VerifyValidAssets invokes this delegate synchronously, so the whole build completes
        // before BuildRestaurant returns.
        this.VerifyValidAssets(restState, delegate(bool b)
        {
            if (b)
            {
                // SetRestaurantSize writes the new size into restState and _displayedSize itself;
                // restState is only replaced when it returns a non-null value.
                RestaurantBuilding.RestaurantData data = this.SetRestaurantSize(restState, useThemeForSize);
                if (data != null)
                {
                    restState = data;
                }
                // The old scene is removed after sizing and before new chunks spawn, so the list
                // holds only this build's chunks.
                this.WipeRestaurant();
                this.restaurantHolder = new GameObject("RestaurantHolder");
                for (int i = 0; i < restState.size; i++)
                {
                    // Chunks sit two units apart along x: a size of 4 gives x = 0, 2, 4 and 6.
                    GameObject shell = UnityEngine.Object.Instantiate(
                        this.chunk.gameObject,
                        new Vector3(0 + i * 2, 0f, 0f),
                        Quaternion.identity) as GameObject;
                    shell.transform.SetParent(this.restaurantHolder.transform);
                    RestaurantChunk chunkRef = shell.GetComponent<RestaurantChunk>();
                    this.restaurant.Add(chunkRef);
                }
                // Theme runs first because it appends the alcove chunks that the following
                // builders also iterate over; SetLightingScheme only tints renderers that exist
                // when it runs.
                this.BuildTheme(restState);
                this.BuildFloor(restState);
                this.BuildWindows(restState);
                this.BuildLights(restState);
                this.BuildTables(restState);
                this.BuildForeground(restState);
                this.BuildBackground(restState);
                this.BuildFeature(restState);
                this.SetLightingScheme(restState);
                this.BuildMaitreD(restState);
                // ViewFriendRestaurant passes true; RevertRestaurant leaves it false and sets the
                // bounds itself afterwards.
                if (forceCameraUpdate)
                {
                    this.SetCameraBounds(_displayedSize, true, setMaxXPos);
                }
                // Refreshes restaurantControl from the current state so loading toggles reach the
                // live control.
                this.GetRestaurantControl();
            }
            else
            {
                Debug.LogError("RestaurantBuilder - BuildRestaurant: Failed to load restaurant, "
                               + "missing assets.");
                // Because WipeRestaurant has not run on this path, the old scene stays in place
                // while the landing state loads.
                StateMachine.LoadNewState(new LandingState());
            }
        });
    }

    public void CenterOnTable()
    {
        // Reapplies the bounds for the current size with neither position flag set.
        this.SetCameraBounds(this._displayedSize, setMinPos: false, setMaxPos: false);
    }

    private RestaurantBuilding.RestaurantData SetRestaurantSize(RestaurantBuilding.RestaurantData restState,
                                                                bool themeForSize = false)
    {
        // Tier ids index this table, so a Tier outside 0..3 throws; tier 0 gives two chunks and
        // tier 3 gives five.
        int[] sizeTiers = new int[] { 2, 3, 4, 5 };
        int sizeTierId = 0;
        // ViewFriendRestaurant passes true, so the viewed restaurant's own theme tier is the
        // starting tier.
        if (themeForSize)
        {
            Debug.Log("Using the theme for the size! " + restState.Theme.Name);
            RestaurantProduct theme = restState.Theme;
            sizeTierId = theme.Tier;
        }
        if (StateMachine.State is RestaurantState)
        {
            var restaurant = StateMachine.State as RestaurantState;
            // For the player's own restaurant, the tier rises to the highest tier among owned
            // durable purchases in category "thm" and never drops below the starting tier.
            if (!restaurant.IsViewingFriend)
            {
                foreach (string pId in WalletAssistant.DurablePurchases)
                {
                    RestaurantProduct p = ProductList.GetProduct<RestaurantProduct>(pId);
                    if (p != null)
                    {
                        switch (p.CatergoryCode)
                        {
                            case "thm":
                                if (sizeTierId < p.Tier)
                                {
                                    sizeTierId = p.Tier;
                                }
                                break;
                        }
                    }
                }
            }
        }
        int offset = 0;
        // A non-empty feature adds one chunk to hold it; for example, an owned theme of tier 2
        // plus a feature gives 4 + 1 = 5 chunks.
        if (!restState.Feature.IsEmpty())
        {
            offset = 1;
        }
        // Both the data and the builder keep the size; BuildFeature and PlayCurrentFeatureSound
        // treat restState.size - 1 as the feature chunk.
        restState.size = sizeTiers[sizeTierId] + offset;
        _displayedSize = sizeTiers[sizeTierId] + offset;
        return null;
    }

    public void BuildTheme(RestaurantBuilding.RestaurantData restState)
    {
        // If the theme is not a RestaurantThemeProduct, the method returns before shells, alcoves
        // and lectern are built.
        RestaurantThemeProduct themeProduct = restState.Theme as RestaurantThemeProduct;
        if (themeProduct != null)
        {
            for (int i = 0; i < this.restaurant.Count; i++)
            {
                this.restaurant[i].shellObject =
                    this.SpawnItem(this.restaurant[i], i, themeProduct, restState,
                                   this.restaurant[i].shellSpawn, this.restaurant[i].shellObject);
            }
        }
        else
        {
            return;
        }
        // Themes whose id contains ".t3" append two alcove chunks at x = (size-1)*2 and
        // (size-2)*2, the positions of the last two regular chunks; for size 5 that is x = 8 and
        // 6.
        if (themeProduct.Id.Contains(".t3"))
        {
            for (int k = 0; k < 2; k++)
            {
                GameObject alcove = UnityEngine.Object.Instantiate(
                    this.chunk.gameObject,
                    new Vector3((restState.size - 1) * 2 - k * 2, 0f, 0f),
                    Quaternion.identity) as GameObject;
                alcove.transform.SetParent(this.restaurantHolder.transform);
                RestaurantChunk chunkRef = alcove.GetComponent<RestaurantChunk>();
                // CreateAlcove shifts this chunk's spawn points and sets isAlcove, which the
                // foreground and background builders check.
                chunkRef.CreateAlcove();
                this.restaurant.Add(chunkRef);
                // BuildAlcove receives k (0 or 1) to tell the two alcoves apart, and its result is
                // then parented to the shifted shellSpawn.
                chunkRef.shellObject = themeProduct.BuildAlcove(chunkRef, k);
                ZeroPosition(chunkRef.shellObject, chunkRef.shellSpawn);
            }
        }
        // Only the first chunk carries a lectern, placed at its lecternSpawn.
        if (this.restaurant[0].lecternObject != null)
        {
            UnityEngine.Object.Destroy(this.restaurant[0].lecternObject);
            this.restaurant[0].lecternObject = null;
        }
        GameObject lectern = null;
        // The lectern model is chosen by substring of the theme id: ".t0" and ".t1" share the
        // tier-1 model, and an id matching none of the three gets no lectern.
        if (themeProduct.Id.Contains(".t1") || themeProduct.Id.Contains(".t0"))
        {
            lectern = UnityEngine.Object.Instantiate(
                LANTAVAN.AssetLibrary.AssetLibraryAssistant.Load<GameObject>("hb.r.lectern.t1"),
                Vector3.zero,
                Quaternion.identity) as GameObject;
        }
        else if (themeProduct.Id.Contains(".t2"))
        {
            lectern = UnityEngine.Object.Instantiate(
                LANTAVAN.AssetLibrary.AssetLibraryAssistant.Load<GameObject>("hb.r.lectern.t2"),
                Vector3.zero,
                Quaternion.identity) as GameObject;
        }
        else if (themeProduct.Id.Contains(".t3"))
        {
            lectern = UnityEngine.Object.Instantiate(
                LANTAVAN.AssetLibrary.AssetLibraryAssistant.Load<GameObject>("hb.r.lectern.t3"),
                Vector3.zero,
                Quaternion.identity) as GameObject;
        }
        if (lectern != null)
        {
            // Parenting to the spawn and zeroing local position and rotation puts the lectern
            // exactly on the spawn point, as ZeroPosition does for other items.
            lectern.transform.SetParent(this.restaurant[0].lecternSpawn);
            lectern.transform.localPosition = Vector3.zero;
            lectern.transform.localEulerAngles = Vector3.zero;
        }
    }

    public void BuildFloor(RestaurantBuilding.RestaurantData restState)
    {
        // Every chunk, alcoves included, gets its own floor at its floorSpawn.
        RestaurantProduct floorProduct = restState.Floor as RestaurantFloorProduct;
        if (floorProduct != null)
        {
            for (int i = 0; i < this.restaurant.Count; i++)
            {
                this.restaurant[i].floorObject =
                    this.SpawnItem(this.restaurant[i], i, floorProduct, restState,
                                   this.restaurant[i].floorSpawn, this.restaurant[i].floorObject);
            }
        }
    }

    public void BuildMaitreD(RestaurantBuilding.RestaurantData restState)
    {
        // Only chunk 0 gets a maitre d'.
        RestaurantProduct maitreDProduct = restState.MaitreD as RestaurantMaitreDProduct;
        if (maitreDProduct != null)
        {
                this.restaurant[0].maitraDObject =
                    this.SpawnItem(this.restaurant[0], 0, maitreDProduct, restState,
                                   this.restaurant[0].maitraDSpawn, this.restaurant[0].maitraDObject);
        }
    }

    public void BuildWindows(RestaurantBuilding.RestaurantData restState)
    {
        RestaurantProduct windowProduct = restState.Windows as RestaurantWindowProduct;
        if (windowProduct != null)
        {
            // Windows use the theme-aware Spawn overload, but the theme actually passed is taken
            // from restState inside SpawnItem.
            RestaurantThemeProduct themeProduct = restState.Theme as RestaurantThemeProduct;
            for (int i = 0; i < this.restaurant.Count; i++)
            {
                this.restaurant[i].middleWallObject =
                    this.SpawnItem(this.restaurant[i], i, windowProduct, restState,
                                   this.restaurant[i].middleWallSpawn, this.restaurant[i].middleWallObject,
                                   themeProduct);
            }
        }
    }

    public void BuildLights(RestaurantBuilding.RestaurantData restState)
    {
        RestaurantProduct lightProduct = restState.Lights as RestaurantLightProduct;
        if (lightProduct != null)
        {
            RestaurantThemeProduct themeProduct = restState.Theme as RestaurantThemeProduct;
            // Starts at 1, so the first chunk gets no roof light; every later chunk loses its wall
            // light object before its roof light spawns.
            for (int i = 1; i < this.restaurant.Count; i++)
            {
                if (this.restaurant[i].middleWallLightObject != null)
                {
                    UnityEngine.Object.Destroy(this.restaurant[i].middleWallLightObject);
                    this.restaurant[i].middleWallLightObject = null;
                }

                this.restaurant[i].middleRoofObject =
                    this.SpawnItem(this.restaurant[i], i, lightProduct, restState,
                                   this.restaurant[i].middleRoofSpawn, this.restaurant[i].middleRoofObject,
                                   themeProduct);
                
            }
        }
    }

    public void SetLightingScheme(RestaurantBuilding.RestaurantData restState)
    {
        List<Material> mats = new List<Material>();
        // Gathers the shared materials that use either lightmap shader from every renderer under
        // the holder, so anything spawned after this call is not included.
        MeshRenderer[] renderers = this.restaurantHolder.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mr in renderers)
        {
            for (int i = 0; i < mr.sharedMaterials.Length; i++)
            {
                // Renderers can have empty material slots, which are skipped.
                if (mr.sharedMaterials[i] != null)
                {
                    if (mr.sharedMaterials[i].shader.name == "Custom/HalfBakedLightmap"
                     || mr.sharedMaterials[i].shader.name == "Custom/HalfBakedLightmapAlpha")
                    {
                        mats.Add(mr.sharedMaterials[i]);
                    }
                }
            }
        }

        // Without a light product, the collected materials keep whatever colours they already had.
        RestaurantLightProduct lighting = restState.Lights as RestaurantLightProduct;
        if (lighting == null)
        {
            return;
        }
        var lightColour = lighting.lightColor;
        var ambientColour = lighting.ambientColor;

        for (int matIndex = 0; matIndex < mats.Count; matIndex++)
        {
            // These are shared materials, so the colours change on every renderer using them,
            // inside or outside this scene.
            mats[matIndex].SetColor("_LightCol", lightColour);
            mats[matIndex].SetColor("_AmbientCol", ambientColour);
        }
    }

    public void BuildTables(RestaurantBuilding.RestaurantData restState)
    {
        // PatronPlacement is cleared here and adjusted again at the end, bracketing every table
        // respawn.
        PatronPlacement.Instance.ClearTransforms();
        RestaurantProduct tableProduct = restState.Tables as RestaurantTableProduct;
        // The food cache is grown to the chunk count first, so an entry exists for every chunk
        // index by the time tables spawn.
        this.UpdateTableCache(this.restaurant.Count);
        if (tableProduct != null && !tableProduct.IsEmpty())
        {
            for (int i = 0; i < this.restaurant.Count; i++)
            {
                this.restaurant[i].middleFloorObject = this.SpawnItem(this.restaurant[i], i, tableProduct, restState,
                                                                      this.restaurant[i].middleFloorSpawn,
                                                                      this.restaurant[i].middleFloorObject,
                                                                      restState.Theme as RestaurantThemeProduct);
            }
        }
        else if (tableProduct != null && tableProduct.IsEmpty())
        {
            // An empty table product clears every middle floor slot instead of spawning anything
            // there.
            for (int j = 0; j < this.restaurant.Count; j++)
            {
                UnityEngine.Object.Destroy(this.restaurant[j].middleFloorObject);
                this.restaurant[j].middleFloorObject = null;
            }
        }
        PatronPlacement.Instance.AdjustPatronList();
    }

    private void UpdateTableCache(int size)
    {
        //  This will update the food settings cache to make sure that visited restaurants are
        //  visually attractive.
        if (this._tableFoodCache.Count < size)
        {
            while (this._tableFoodCache.Count < size)
            {
                // Chapter index from progress: 25 completed levels at 10 per chapter gives 2,
                // which loads "Food_Information_2"; a missing asset falls back to category 0.
                int categoryId = Mathf.FloorToInt(Mediators.ProgressionMediator.GetCompletedLevels() / Mediators.ProgressionMediator.LevelsPerChapter);
                if (!LANTAVAN.AssetLibrary.AssetLibraryAssistant.AssetExists(
                        "Food_Information_" + categoryId))
                {
                    categoryId = 0;
                }
                GameObject lib = LANTAVAN.AssetLibrary.AssetLibraryAssistant.Load<GameObject>(
                    "Food_Information_" + categoryId);
                FoodItemInformation foods = lib.GetComponent<FoodItemInformation>();
                string[] food = foods.foodIds;
                // Random.Range(0, 100) yields 0..99, so values 51..99 (49 of 100) give the table a
                // random food index, and the rest mark it -1 for no food.
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    // The int overload excludes the upper bound, so the index stays within
                    // foodIds.
                    this._tableFoodCache.Add(UnityEngine.Random.Range(0, food.Length));
                }
                else
                {
                    this._tableFoodCache.Add(-1);
                }
            }
        }
    }

    public int ReturnTableSettingId(int index)
    {
        //  This will load the cached food.
        if (index < this._tableFoodCache.Count)
        {
            // An index beyond the cache returns -1, the same value that marks a table without
            // food.
            return this._tableFoodCache[index];
        }
        return -1;
    }

    public void BuildForeground(RestaurantBuilding.RestaurantData restState)
    {
        // With a foreground product, every non-alcove chunk gets one; without it, every chunk's
        // foreground object is destroyed.
        RestaurantProduct foregroundProduct = restState.Foreground as RestaurantForegroundProduct;
        for (int i = 0; i < this.restaurant.Count; i++)
        {
            if (foregroundProduct != null)
            {
                if (!this.restaurant[i].isAlcove)
                {
                    this.restaurant[i].frontFloorObject =
                        this.SpawnItem(this.restaurant[i], i, foregroundProduct, restState,
                                       this.restaurant[i].frontFloorSpawn, this.restaurant[i].frontFloorObject);
                }
            }
            else
            {
                //  Spawn empty slot
                this.MakeEmptySlot(this.restaurant[i].frontFloorObject);
            }
        }
    }

    public void BuildBackground(RestaurantBuilding.RestaurantData restState)
    {
        // Mirrors BuildForeground, using the back floor spawn and object.
        RestaurantProduct backgroundProduct = restState.Background as RestaurantBackgroundProduct;
        for (int i = 0; i < this.restaurant.Count; i++)
        {
            if (backgroundProduct != null)
            {
                if (!this.restaurant[i].isAlcove)
                {
                    this.restaurant[i].backFloorObject =
                        this.SpawnItem(this.restaurant[i], i, backgroundProduct, restState,
                                       this.restaurant[i].backFloorSpawn, this.restaurant[i].backFloorObject);
                }
            }
            else
            {
                //  Spawn empty slot
                this.MakeEmptySlot(this.restaurant[i].backFloorObject);
            }
        }
    }

    public void BuildFeature(RestaurantBuilding.RestaurantData restState)
    {
        RestaurantProduct featureProduct = restState.Feature as RestaurantFeatureProduct;
        if (featureProduct != null)
        {
            // The feature occupies the last regular chunk (index size - 1), not an alcove, and
            // replaces the table BuildTables put in that middle floor slot.
            int i = restState.size - 1;
            this.restaurant[i].middleFloorObject = this.SpawnItem(this.restaurant[i], i,
                                                                  featureProduct, restState,
                                                                  this.restaurant[i].middleFloorSpawn,
                                                                  this.restaurant[i].middleFloorObject);
            // For an empty feature, tables are rebuilt across all chunks so that slot holds a
            // table again.
            if (featureProduct.IsEmpty())
            {
                this.BuildTables(restState);
            }
            // Roof lights are respawned on every chunk from index 1 after the feature is placed.
            this.BuildLights(restState);
        }
    }

    public void PlayCurrentFeatureSound(RestaurantBuilding.RestaurantData restState)
    {
        int i = restState.size - 1;
        // Plays only when the last regular chunk's middle floor object exists and carries a
        // PlaySoundOnAwake component.
        if (!restState.Feature.IsEmpty() && this.restaurant[i].middleFloorObject != null)
        {
            PlaySoundOnAwake soundEmitter =
                this.restaurant[i].middleFloorObject.GetComponent<PlaySoundOnAwake>();
            if (soundEmitter != null)
            {
                soundEmitter.PlaySoundOnce();
            }
        }
    }

    public GameObject SpawnItem(RestaurantChunk chunkObj, int index, RestaurantProduct product,
                                RestaurantBuilding.RestaurantData restState,
                                Transform position, GameObject objectHolder,
                                RestaurantProduct themeRef = null)
    {
        // Returns null when the product is null or its Spawn returns null; callers assign the
        // result, so their slot field then becomes null.
        if (product != null)
        {
            // The previous object in the slot is destroyed before the replacement spawns, so each
            // slot holds one object.
            if (objectHolder != null)
            {
                UnityEngine.Object.Destroy(objectHolder);
                objectHolder = null;
            }
            GameObject spawnObj;
            // themeRef only selects the theme-aware overload; the theme actually passed is
            // restState.Theme.
            if (themeRef != null)
            {
                spawnObj = product.Spawn(chunkObj, index, restState, restState.Theme as RestaurantThemeProduct);
            }
            else
            {
                spawnObj = product.Spawn(chunkObj, index, restState);
            }
            if (spawnObj != null)
            {
                ZeroPosition(spawnObj, position);
                return spawnObj;
            }
        }
        return null;
    }

    private void ZeroPosition(GameObject obj, Transform targetPosition)
    {
        if (obj != null)
        {
            // Parenting to the spawn transform and zeroing local offset and rotation puts the
            // object exactly on the spawn point, so it moves with its chunk.
            obj.transform.SetParent(targetPosition);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
        }
    }

    private void MakeEmptySlot(GameObject objectHolder)
    {
        UnityEngine.Object.Destroy(objectHolder);
        objectHolder = null;
    }

    public void EditRestaurantItem(RestaurantProduct product, RestaurantItemButton button)
    {
        // The control is fetched lazily so the coroutine below has a target for its loading
        // toggles.
        if (this.restaurantControl == null)
        {
            this.GetRestaurantControl();
        }

        // The coroutine shows loading, then opens the editor a frame later.
        this.StartCoroutine(this.ToggleLoadingSceen(true, product, button));
    }

    private void EditItem(RestaurantProduct product, RestaurantItemButton button)
    {
        this.editor.EditItem(product, button);
    }

    private IEnumerator ToggleLoadingSceen(bool on, RestaurantProduct product = null,
                                           RestaurantItemButton button = null)
    {
        // With both a product and a button, the overlay is shown, one frame passes so it can
        // render, the editor opens, and then the overlay is hidden; otherwise the flag is simply
        // applied.
        if (product != null && button != null)
        {
            this.restaurantControl.ToggleLoading(on);
            yield return null;
            this.editor.EditItem(product, button);
            this.restaurantControl.ToggleLoading(!on);
            yield break;
        }
        this.restaurantControl.ToggleLoading(on);
    }

    public void ToggleLoading(bool on)
    {
        // Runs the coroutine without a product, so it only sets the overlay and finishes without
        // waiting a frame.
        this.StartCoroutine(this.ToggleLoadingSceen(on));
    }

    private void GetRestaurantControl()
    {
        // Outside a RestaurantState the previous control reference is kept.
        var restaurant = StateMachine.State as RestaurantState;
        if (restaurant != null)
        {
            this.restaurantControl = restaurant.GetControl<RestaurantControl>();
        }
    }

    public void ViewFriendRestaurant(RestaurantBuilding.RestaurantData friendState)
    {
        // A friend's restaurant is sized from its own theme tier and forces a camera update.
        this.BuildRestaurant(friendState, forceCameraUpdate: true, setMaxXPos: false, useThemeForSize: true);
    }

    public void RevertRestaurant()
    {
        RestaurantBuilding.RestaurantData data = this.GetUserData();
        this.BuildRestaurant(data);
        // BuildRestaurant finishes synchronously, so _displayedSize already holds the reverted
        // size here.
        this.cameraControl.SetCameraBounds(this._displayedSize,
                                           setMinPos: false,
                                           setMaxPos: false);
    }
}
