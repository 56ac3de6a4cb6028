/*
 * Toy goal identifiers; None is returned for non-toy block types.
 */
namespace FendeNor.Amy.Core
{
	public enum ToyGoal
	{
		ToyGoal1 = 0,
		ToyGoal2 = 1,
		ToyGoal3 = 2,
		ToyGoal4 = 3,
		ToyGoal5 = 4,
		ToyGoal6 = 5,
		ToyGoal7 = 6,
		ToyGoal8 = 7,
		ToyGoalMk = 8,
		None = 9
	}
}
