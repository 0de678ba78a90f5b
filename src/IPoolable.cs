/// <summary>
/// An object that an IPool hands out; its Pool property refers to that pool.
/// </summary>
public interface IPoolable
{
	IPool Pool { get; set; }
	void Begin ();
	void Return ();
}
