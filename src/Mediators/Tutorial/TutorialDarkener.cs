using UnityEngine;

namespace Mediators.Tutorial
{
	/// <summary>The darkening overlay of a tutorial step, one at a time, named by its id.</summary>
	public static class TutorialDarkener
	{
		private static GameObject _current;

		public static void Create(string id)
		{
			Remove();
			_current = Object.Instantiate(Resources.Load<GameObject>("TutorialDarkener"));
			_current.name = id;
		}

		public static void Remove()
		{
			if (_current != null)
			{
				Object.Destroy(_current);
			}
			_current = null;
		}
	}
}
