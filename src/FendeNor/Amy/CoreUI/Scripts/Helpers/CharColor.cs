/*
 * Colour names 0 to 8 in order. defaultColor is 8, so an unset value is red, not defaultColor.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Helpers
{
    public enum CharColor
    {
        red = 0,
        blue,
        green,
        yellow,
        purple,
        orange,
        gray
        ,darkBlue
        ,defaultColor
    }
}
