/*
 * Trigger kinds numbered 0 to 5 in listed order, starting at MagicHat.
 */
namespace FendeNor.Amy.Core.GameHandlers
{
    public enum TriggerType
    {
        MagicHat = 0,
        EasterEgg,
        Bowling,
        Gift,
        GiftExplode,
        Piggy
    }
}
