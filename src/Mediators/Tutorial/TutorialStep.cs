using System;

namespace Mediators.Tutorial
{
	/// <summary>One step of a set: runs its action at its game position once IsReady says so.</summary>
	public class TutorialStep
	{
		public GamePosition GamePosition;
		public IsReady IsReady;
		public Action action;
	}
}
