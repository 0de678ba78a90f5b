using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The running level's board: its slots with their jelly and plates.
/// </summary>
public class FieldAssistant : MonoBehaviour
{
	public class Slot
	{
		public int x;
		public int y;
		public bool jelly;
		public bool plate;
	}

	public static FieldAssistant main;
	public List<Slot> slots = new List<Slot> ();

	void Awake ()
	{
		main = this;
	}

	void OnDestroy ()
	{
		if (main == this) {
			main = null;
		}
	}

	/// <summary>
	/// Rows top first: ' ' no slot, '.' plain, 'j' jelly, 'p' plate, 'b' both.
	/// </summary>
	public void Build (string[] rows)
	{
		slots.Clear ();
		for (int y = 0; y < rows.Length; y++) {
			for (int x = 0; x < rows [y].Length; x++) {
				var c = rows [y] [x];
				if (c == ' ') {
					continue;
				}
				slots.Add (new Slot { x = x, y = y, jelly = c == 'j' || c == 'b', plate = c == 'p' || c == 'b' });
			}
		}
	}

	public int GetJellyCount ()
	{
		return slots.FindAll (s => s.jelly).Count;
	}

	public int GetPlateCount ()
	{
		return slots.FindAll (s => s.plate).Count;
	}
}
