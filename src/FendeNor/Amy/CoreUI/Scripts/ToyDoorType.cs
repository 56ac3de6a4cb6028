/*
 * Door states numbered 0 to 2, with Close as the zero default.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public enum ToyDoorType
    {
        Close = 0,
        Acitve = 1,
        Inactive = 2
    }
}
