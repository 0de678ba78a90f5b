/*
 * Holds a table's feature, food and left and right seat anchors.
 */
using UnityEngine;

public class RestaurantComponentExtras : MonoBehaviour
{
    public Transform tableFeature;
    public Transform tableFoodPosition;
    public Transform leftSeat;
    public Transform rightSeat;
}
