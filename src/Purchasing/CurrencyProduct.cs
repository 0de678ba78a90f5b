namespace Purchasing
{
    /// <summary>
    /// A pack of coins or diamonds, bought with real money.
    /// </summary>
    public class CurrencyProduct : Product
    {
        public Currency Currency { get; set; }
        public int Amount { get; set; }
    }
}
