/*
 * Banner kinds 0 to 2 in order: goal, win, lost.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    public enum SimpleBannerType
    {
        GoalBanner = 0,
        WinBanner,
        LostBanner
    }
}
