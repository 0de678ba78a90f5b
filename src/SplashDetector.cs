/*
 * Gives static access to the position and transform of the last instance to run Awake. An instance
 * must have woken before any accessor is called.
 */
using UnityEngine;

public class SplashDetector : MonoBehaviour {
	public static SplashDetector Detector { get; private set; }
	
	// Methods
	public static Vector3 GetPosition ()
	{
		return Detector.transform.position;
	}

	public static Transform GetTransform ()
	{
		return Detector.transform;
	}

	public static float GetY ()
	{
		return GetPosition ().y;
	}

	void Awake ()
	{
		Detector = this;
	}
}
