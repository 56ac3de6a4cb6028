/*
 * Explosion colours 1 to 6, with None as the zero default.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public enum CubeExplodeColor
    {
        None = 0,
        Red = 1,
        Purple = 2,
        Green = 3,
        Yellow = 4,
        Blue = 5,
        Orange = 6
    }
}
