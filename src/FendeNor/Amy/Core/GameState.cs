namespace FendeNor.Amy.Core
{
    /// <summary>
    /// Whether the level runs or waits paused (behind a banner or a dialog).
    /// </summary>
    public class GameState
    {
        public bool IsPaused;

        public void ResumeGame()
        {
            IsPaused = false;
        }
    }
}
