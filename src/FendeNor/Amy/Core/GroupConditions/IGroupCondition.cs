/*
 * CanFallFromColumn answers, for a board and a column number, whether items may fall from that
 * column.
 */
namespace FendeNor.Amy.Core.GroupConditions
{
    public interface IGroupCondition
    {
        bool CanFallFromColumn(Board board, int colNo);
    }
}
