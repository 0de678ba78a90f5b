// Stand-in for the app store's billing service: nothing is charged here. A purchase stays unpaid
// unless a test's own call sets Paid.
namespace Billing
{
    public static class BillingService
    {
        public static bool Paid;

        /// <summary>
        /// The store's receipt ("store:productId:order") once paid, or null when unpaid.
        /// </summary>
        public static string Buy(string productId, string price)
        {
            UnityEngine.Debug.Log("Billing - " + productId + " for " + price + (Paid ? ": paid" : ": unpaid"));
            return Paid ? "store:" + productId + ":" + System.Guid.NewGuid().ToString("N") : null;
        }
    }
}
