/*
 * Three kinds of block space, explicitly numbered 0 to 2.
 */
namespace FendeNor.Amy.Core
{
    public enum BlockSpaceType
    {
        Normal = 0,
        Blocking = 1,
        Ghost = 2,
    }
}
