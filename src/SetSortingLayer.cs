/*
 * Applies a sorting layer name and order at Start to a mesh renderer, a particle system's renderer
 * or a trail renderer, chosen by type. Refresh can be called again after the fields change.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour {
	public enum SortingLayerType {
		Mesh,
		Particle,
		Trail
	};
	public SortingLayerType type;
	public string sortingLayerName;
	public int sortingOrder;

	void Start ()
	{
		Refresh ();
	}

	public void Refresh ()
	{
		switch (type) {
		case SortingLayerType.Mesh:
			GetComponent<Renderer> ().sortingLayerName = sortingLayerName;
			GetComponent<Renderer> ().sortingOrder = sortingOrder;
			break;
		case SortingLayerType.Particle:
			// Reaches the renderer through the ParticleSystem, so this object must have one.
			GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = sortingLayerName;
			GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = sortingOrder;
			break;
		case SortingLayerType.Trail:
			var trail = GetComponent<TrailRenderer> ();
			trail.sortingLayerName = sortingLayerName;
			trail.sortingOrder = sortingOrder;
			break;
		}
	}
}
