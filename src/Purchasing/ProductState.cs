/*
 * Whether a product can be bought yet or is still locked by level.
 */
namespace Purchasing
{
    public enum ProductState
    {
        Available,
        Locked,
    }
}
