using UnityEngine;

/// <summary>
/// Keeps the restaurant camera over the built sections, which sit 2 units apart along x.
/// </summary>
public class CameraDrag : MonoBehaviour
{
    public float minX;
    public float maxX;

    public void SetCameraBounds(int size, bool setMinPos = false, bool setMaxPos = false)
    {
        minX = 0f;
        maxX = (size - 1) * 2f;
        Vector3 pos = transform.position;
        pos.x = setMaxPos ? maxX : setMinPos ? minX : Mathf.Clamp(pos.x, minX, maxX);
        transform.position = pos;
    }
}
