/*
 * Scales this object each frame by the camera's orthographic size, floored at minSize, times
 * multiplier.
 */
using UnityEngine;

public class BackgroundScaler : MonoBehaviour {
	public Camera targetCamera;
	public float minSize = 5.0f;
	public float multiplier = 0.2f;

	void LateUpdate ()
	{
		transform.localScale = Vector3.one * Mathf.Max (minSize, targetCamera.orthographicSize) * multiplier;
	}
}
