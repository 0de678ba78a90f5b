/*
 * Holds transforms for a shell's walls, roof, middle floor and alcove pieces, plus spawn points
 * for back-wall items, background objects and wall lights.
 */
using UnityEngine;

public class ShellSpawnHelper : MonoBehaviour
{
    //  Shells
	public Transform backWallTransform;
	public Transform rightWallTransform;
	public Transform leftWallTransform;
	public Transform roofTransform;
	public Transform middleFloorTransform;
	public Transform alcoveBackWall;
	public Transform alcoveSpecialFeature;

    //  Spawn Points
	public Transform backWallPoint;
    public Transform backgroundObjectsPoint;
    public Transform wallLightPoint;
}
