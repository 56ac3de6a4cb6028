using FendeNor.Amy.Core.GameHandlers;

namespace FendeNor.Amy.Core
{
    /// <summary>
    /// One level: its board and goals. A MoveGoal above zero makes a moves level; otherwise the
    /// level is timed and TimeToCompleteInSeconds is the time left.
    /// </summary>
    public class Level
    {
        public int LevelNo;
        public Board CurrentBoard;
        public int MoveGoal;
        public int TimeToCompleteInSeconds;
        public AiMoveHandler CurrentAiMoveHandler;

        public Level(int levelNo, Board board, int moveGoal, int timeToCompleteInSeconds)
        {
            LevelNo = levelNo;
            CurrentBoard = board;
            MoveGoal = moveGoal;
            TimeToCompleteInSeconds = timeToCompleteInSeconds;
            CurrentAiMoveHandler = new AiMoveHandler(this);
        }
    }
}
