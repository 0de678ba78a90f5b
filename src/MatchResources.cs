/// <summary>
/// The match's shared resources.
/// </summary>
public static class MatchResources
{
	static ChipResources _chips;

	public static ChipResources Chips {
		get { return _chips ?? (_chips = ChipResources.Load ()); }
	}
}
