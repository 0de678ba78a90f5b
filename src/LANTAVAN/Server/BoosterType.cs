/*
 * Booster kinds; each value's int is its index in the booster counts.
 */
namespace LANTAVAN.Server
{
    public enum BoosterType
    {
        Spatula,
        Firework,
        Pot,
        Matchbox,
        Swap,
        Airdrop,
        Multi,
        Blowtorch,
    }
}
