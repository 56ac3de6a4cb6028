/*
 * Offer image kinds 0 to 2, with None as the zero default.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public enum OfferImageType
    {
        None = 0,
        Popular,
        Best
    }
}
