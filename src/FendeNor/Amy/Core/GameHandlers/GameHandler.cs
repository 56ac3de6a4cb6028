namespace FendeNor.Amy.Core.GameHandlers
{
    /// <summary>
    /// One step of a turn; returns whether the turn goes on.
    /// </summary>
    public abstract class GameHandler
    {
        public abstract bool HandleGame(Board board, TurnSessionContext context);
    }
}
