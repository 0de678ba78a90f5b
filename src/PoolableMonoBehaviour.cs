using UnityEngine;

/// <summary>
/// A pooled object: Begin takes it out of its pool, Return hides it and gives it back.
/// </summary>
public abstract class PoolableMonoBehaviour : MonoBehaviour, IPoolable
{
	public IPool Pool { get; set; }

	public virtual void Begin ()
	{
		gameObject.SetActive (true);
	}

	public virtual void Return ()
	{
		gameObject.SetActive (false);
		if (Pool != null) {
			Pool.ReturnObject (this);
		}
	}
}
