/*
 * Delegate for focus changes that passes the new focus state as a bool.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public delegate void onHandleFocus(bool value);
}
