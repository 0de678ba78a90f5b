using System.Collections.Generic;
using LANTAVAN.Utilities;

namespace Mediators.Tutorial
{
	/// <summary>
	/// Runs TutorialData's sets. The linear sets go one at a time, in their order; each non-linear
	/// set goes on its own. A set's steps run in order, each at its position once it is ready.
	/// </summary>
	public static class TutorialMediator
	{
		private const string FILENAME = "TutorialCheckPoints";

		private static List<string> _checkPointsCleared;
		private static Dictionary<string, int> _nextStep = new Dictionary<string, int>();

		/// <summary>The names of the sets completed on this install, kept on disk.</summary>
		public static List<string> CheckPointsCleared
		{
			get
			{
				return _checkPointsCleared ?? (_checkPointsCleared = FileIO.RetrieveFile(FILENAME, new List<string>()));
			}
		}

		public static void CheckForStep(GamePosition position)
		{
			TutorialSet current = TutorialData.LinearSets.Find(IsCurrent);
			if (current != null)
			{
				TryStep(current, position);
			}
			foreach (TutorialSet set in TutorialData.NonLinearSets)
			{
				if (IsCurrent(set))
				{
					TryStep(set, position);
				}
			}
		}

		private static bool IsCurrent(TutorialSet set)
		{
			return !CheckPointsCleared.Contains(set.Name) && (set.Level < 0 || ProgressionMediator.GetCompletedLevels() >= set.Level);
		}

		/// <summary>Runs the set's next step if it is for this position and ready. The set moves on
		/// first, so a step that asks for the next one gets it; after the last one the set is cleared
		/// and its completion action runs.</summary>
		private static void TryStep(TutorialSet set, GamePosition position)
		{
			int index;
			_nextStep.TryGetValue(set.Name, out index);
			TutorialStep step = set.Steps[index];
			if (step.GamePosition != position || !step.IsReady())
			{
				return;
			}
			_nextStep[set.Name] = index + 1;
			bool last = index + 1 == set.Steps.Count;
			if (last)
			{
				CheckPointsCleared.Add(set.Name);
				FileIO.WriteToDisk(CheckPointsCleared, FILENAME);
			}
			step.action();
			if (last && set.OnComplete != null)
			{
				set.OnComplete();
			}
		}
	}
}
