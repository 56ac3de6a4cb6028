/*
 * Internal enums for the sign-in day kind and the per-day sign-in status.
 */
namespace FendeNor
{
    internal enum SignInDayType
    {
        Daily = 0,
        Holiday = 1,
    }

    internal enum SignInStatus
    {
        UnSigned = 0,
        Signed = 1,
        SignedSupplement = 2,
    }
}
