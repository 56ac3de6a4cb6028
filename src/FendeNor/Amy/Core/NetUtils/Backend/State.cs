/*
 * Game phases with explicit values 1 to 4, listed out of order. No member is zero, so
 * default(State) has no name.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public enum State
    {
        EndGame = 3,
        General = 4,
        InGame = 2,
        PreGame = 1,
    }
}
