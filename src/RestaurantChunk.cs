/*
 * One two-unit slice of the restaurant. Its transforms mark where each kind of item spawns, and
 * its object fields hold what was spawned there so builders can replace it. CreateAlcove
 * rearranges the spawn points for the extra alcove slices of tier-3 themes.
 */
using UnityEngine;

public class RestaurantChunk : MonoBehaviour
{
    //  Displays
    public Transform spawnHolder;
    public Transform shellSpawn;
    public Transform floorSpawn;
    public Transform middleWallSpawn;
    public Transform middleFloorSpawn;
    public Transform middleRoofSpawn;
    public Transform backFloorSpawn;
    public Transform frontFloorSpawn;
    public Transform middleWallLightSpawn;
    public Transform lecternSpawn;
    public Transform maitraDSpawn;
    
    //  Objects
    public GameObject shellObject;
    public GameObject floorObject;
    public GameObject middleWallObject;
    public GameObject middleFloorObject;
    public GameObject middleRoofObject;
    public GameObject backFloorObject;
    public GameObject frontFloorObject;
    public GameObject middleWallLightObject;
    public GameObject lecternObject;
    public GameObject maitraDObject;
    /// <summary>
    /// Set only by CreateAlcove; the foreground and background builders skip chunks where it is
    /// true.
    /// </summary>
    public bool isAlcove = false;

    public void CreateAlcove()
    {
        this.isAlcove = true;
        // Moves the whole spawn holder 2 units along z, then offsets the wall, middle floor and
        // roof spawns within it, placing alcove content apart from a regular chunk's layout.
        this.spawnHolder.localPosition = new Vector3(0f, 0f, 2f);
        this.middleWallSpawn.localPosition = new Vector3(0f, 0f, -1f);
        this.middleFloorSpawn.localPosition = new Vector3(0f, -1f, -1.5f);
        this.middleRoofSpawn.localPosition = new Vector3(0, 1f, -1.5f);
    }

    public Vector3 ReturnAlcoveDepths(Transform transform, bool local = true)
    {
        if (local)
        {
            // The parameter hides the component's own transform, so the given transform is used;
            // only z changes, e.g. local (0, 0, 2) becomes (0, 0, 1).
            return new Vector3(transform.localPosition.x,
                               transform.localPosition.y,
                               transform.localPosition.z - 1f);
        }
        return new Vector3(transform.position.x,
                           transform.position.y,
                           transform.position.z - 1f);
    }
}
