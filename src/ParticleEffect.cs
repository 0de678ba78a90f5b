/*
 * Sets up a particle system at start. It can apply a sorting layer and order, destroy itself
 * later, and parent itself to the "Slots" object when it has no parent.
 */
using System;
using System.Collections;
using UnityEngine;

public class ParticleEffect : MonoBehaviour {
	private ParticleSystem ps;

	public string sortingLayer;
	public int sortingOrder;

	public bool randomSeed;

	public bool killAfterLifetime = true;

	IEnumerator Kill() {      
		// Waits for the emitter duration plus one start lifetime before destroying the object. A
		// duration of 1 s and a lifetime of 0.5 s give 1.5 s.
		yield return new WaitForSeconds (ps.duration +ps.startLifetime);
		Destroy(gameObject);
	}

	void Awake()
	{
		if (ps == null) 
		{
			ps = GetComponent<ParticleSystem>();
		}
		if (randomSeed) {
			ps.randomSeed = 0;
		}
	}
	// Use this for initialization
	void Start () 
	{
		if (ps == null) 
		{
			ps = GetComponent<ParticleSystem>();
		}
		if (!String.IsNullOrEmpty(sortingLayer))
		{
			ps.GetComponent<Renderer>().sortingLayerName = sortingLayer;
			ps.GetComponent<Renderer>().sortingOrder = sortingOrder;
		}
		if (killAfterLifetime)
		{
			StartCoroutine("Kill");
		}
		if (transform.parent == null)
		{
			transform.parent = GameObject.Find("Slots").transform;
		}
	}
}
