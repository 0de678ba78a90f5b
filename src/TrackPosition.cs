using UnityEngine;

/// <summary>
/// Keeps this object on the position of another every frame, e.g. a tap hand that sits outside a
/// layout group but follows a button inside it.
/// </summary>
public class TrackPosition : MonoBehaviour
{
    public Transform tracking;

    private void LateUpdate()
    {
        if (tracking == null) { return; }

        transform.position = tracking.position;
    }
}
