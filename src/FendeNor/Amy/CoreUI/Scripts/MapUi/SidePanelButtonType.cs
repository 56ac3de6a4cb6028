/*
 * InboxButton is 0, MapButton 1, None -1 and SettingsButton 2, so an unset value is InboxButton.
 */
namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    public enum SidePanelButtonType
    {
        InboxButton,
        MapButton,
        None = -1,
        SettingsButton = 2
    }
}
