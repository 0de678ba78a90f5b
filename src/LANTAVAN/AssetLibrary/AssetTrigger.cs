using LANTAVAN.Server.Core.LocalData;
using Purchasing;

namespace LANTAVAN.AssetLibrary
{
    /// <summary>
    /// Decides whether a bundle is needed now. A bundle named after a product is needed once the
    /// player owns that product (or, unless purchasedOnly, once it is available to buy); any other
    /// bundle is always required.
    /// </summary>
    public static class AssetTrigger
    {
        public enum TriggerCondition
        {
            Required,
            Purchased,
            Available,
        }

        public static bool IsBundleRequired(AssetMetaData metaData)
        {
            string triggerProductId = string.Empty;
            TriggerCondition triggerCondition = TriggerCondition.Required;

            return IsBundleRequired(metaData, true, ref triggerProductId, ref triggerCondition);
        }

        public static bool IsBundleRequired(AssetMetaData metaData, bool purchasedOnly, ref string triggerProductId, ref TriggerCondition triggerCondition)
        {
            Product product = ProductList.GetProduct(metaData.Name);

            if (product == null)
            {
                triggerCondition = TriggerCondition.Required;
                return true;
            }

            if (product.IsPurchased())
                triggerCondition = TriggerCondition.Purchased;
            else if (!purchasedOnly && product.GetState() == ProductState.Available)
                triggerCondition = TriggerCondition.Available;
            else
                return false;

            triggerProductId = product.Id;
            return true;
        }
    }
}
