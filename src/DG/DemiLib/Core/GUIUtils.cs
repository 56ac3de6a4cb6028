/*
 * Holds one internal static flag, isProSkin, shared across the assembly.
 */
namespace DG.DemiLib.Core
{
    internal static class GUIUtils
    {
        internal static bool isProSkin;
    }
}
