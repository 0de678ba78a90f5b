/// <summary>The receipt-validation service's answer on a purchase.</summary>
public enum PurchaseIntegrity
{
    Valid,
    Invalid,
    Unverified,
}
