namespace Purchasing
{
    /// <summary>
    /// Standard: coins; Premium: diamonds.
    /// </summary>
    public enum Currency
    {
        Standard,
        Premium,
    }
}
