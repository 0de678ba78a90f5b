/*
 * Collects the left and right seats of each restaurant chunk and puts one patron under each seat
 * that still exists. It tracks the patrons so that ClearTransforms can destroy them and SeatCount
 * can count the ones still alive.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Seats a patron on each seat of the restaurant's tables.
/// </summary>
public class PatronPlacement : MonoBehaviour
{
    public static PatronPlacement Instance { get; private set; }

    public GameObject patronPrefab;
    private List<Transform> _seats = new List<Transform>();
    private List<GameObject> _patrons = new List<GameObject>();

    /// <summary>
    /// Patrons still seated (a table removed since takes its patrons with it).
    /// </summary>
    public int SeatCount
    {
        // Unity's overloaded null check makes destroyed patrons compare equal to null, so they
        // drop out of this count.
        get { return _patrons.FindAll(p => p != null).Count; }
    }

    private void Awake()
    {
        Instance = this;
    }

    public void ClearTransforms()
    {
        foreach (GameObject patron in _patrons)
        {
            Destroy(patron);
        }
        _patrons.Clear();
        _seats.Clear();
    }

    public void AdjustPatronList()
    {
        foreach (RestaurantChunk chunk in RestaurantBuilder.Instance.restaurant)
        {
            RestaurantComponentExtras extras = chunk.middleFloorObject != null
                ? chunk.middleFloorObject.GetComponent<RestaurantComponentExtras>() : null;
            if (extras != null)
            {
                _seats.Add(extras.leftSeat);
                _seats.Add(extras.rightSeat);
            }
        }
        // Seats are appended on every call, so ClearTransforms must run first, or seats that
        // already have a patron get a second one.
        foreach (Transform seat in _seats.FindAll(s => s != null))
        {
            GameObject patron = Instantiate(patronPrefab);
            patron.transform.SetParent(seat, false);
            _patrons.Add(patron);
        }
    }
}
