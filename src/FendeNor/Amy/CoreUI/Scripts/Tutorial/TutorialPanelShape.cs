/*
 * Tutorial panel shapes 0 to 3 in listed order, starting at Normal.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Tutorial
{
    public enum TutorialPanelShape
    {
        Normal,
        Long,
        Wide,
        Image
    }
}
