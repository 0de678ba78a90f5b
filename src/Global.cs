/// <summary>Objects the game reaches from anywhere.</summary>
public static class Global
{
	/// <summary>The diamonds display of the currency bar.</summary>
	public static CurrencyDisplay PremiumCurrencyDisplay { get; set; }
}
