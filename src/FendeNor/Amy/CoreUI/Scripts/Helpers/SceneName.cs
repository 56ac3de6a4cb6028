/*
 * Scene identifiers numbered 0 to 11 in listed order, with Splash as zero. Inserting a scene
 * renumbers every later one.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Helpers
{
    public enum SceneName
    {
        Splash = 0,
        GamePlay,
        Map,
        Loader,
        OnlineLoader,
        Loading,
        SceneLoading,
        ForcedUpdate,
        Comic,
        FestivalMapEvent,
        GiftMapEvent,
        TreasureEvent
    }
}
