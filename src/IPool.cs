/// <summary>
/// A pool of IPoolable objects; GetObject hands one out and ReturnObject takes one back.
/// </summary>
public interface IPool
{
	IPoolable GetObject ();
	void ReturnObject (IPoolable obj);
	void Preload ();
}
