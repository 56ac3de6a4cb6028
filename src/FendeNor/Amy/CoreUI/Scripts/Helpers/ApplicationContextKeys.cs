/*
 * Application-wide context keys numbered 0 to 2 in listed order.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Helpers
{
    public enum ApplicationContextKeys
    {
        ReplayRequested = 0,
        LoadedLevel,
        KontagentLoaderScene
    }
}
