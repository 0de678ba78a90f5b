using System.Collections.Generic;

/// <summary>
/// Counts the running level's explosions by bomb type.
/// </summary>
public static class ExplosionTracker
{
	static Dictionary<int, int> _counts = new Dictionary<int, int> ();

	public static void Clear ()
	{
		_counts.Clear ();
	}

	public static void Track (int type)
	{
		_counts [type] = GetByIndex (type) + 1;
	}

	public static int GetByIndex (int index)
	{
		int count;
		return _counts.TryGetValue (index, out count) ? count : 0;
	}
}
