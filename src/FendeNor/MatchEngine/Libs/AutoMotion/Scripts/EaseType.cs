/*
 * Easing curves for Auto's motions; BackOut is served by GetEaser's default branch.
 */
namespace FendeNor.MatchEngine.Libs.AutoMotion.Scripts
{
    public enum EaseType
    {
        SineOut,
        BackIn,
        BackOut,
        MiniBackIn,
        MiniBackOut
    }
}
