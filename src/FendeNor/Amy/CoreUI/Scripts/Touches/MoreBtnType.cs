/*
 * More-menu button kinds 0 to 7, with None as zero.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Touches
{
    public enum MoreBtnType
    {
        None = 0,
        Setting,
        Wachat,
        Friend,
        Sign,
        Package,
        MoreBtn,
        Mail
    }
}
