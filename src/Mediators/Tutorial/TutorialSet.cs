using System;
using System.Collections.Generic;

namespace Mediators.Tutorial
{
	/// <summary>A named run of tutorial steps, played in order once the player has completed Level
	/// levels (-1: from the start).</summary>
	public class TutorialSet
	{
		public string Name { get; private set; }
		public List<TutorialStep> Steps { get; private set; }
		public int Level { get; private set; }
		/// <summary>What completing the set gives, run once after its last step.</summary>
		public Action OnComplete { get; private set; }
		/// <summary>Where the set's tips sit on the screen.</summary>
		public ScreenPos Position { get; private set; }

		public TutorialSet(string id, List<TutorialStep> steps, int level, Action onComplete = null, ScreenPos position = default(ScreenPos))
		{
			Name = id;
			Steps = steps;
			Level = level;
			OnComplete = onComplete;
			Position = position;
		}
	}
}
