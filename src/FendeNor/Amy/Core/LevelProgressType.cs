/*
 * Level progress modes with explicit values 0 to 3; Default is zero.
 */
namespace FendeNor.Amy.Core
{
	public enum LevelProgressType
	{
		Default = 0,
		MapEvent = 1,
		TreasureEvent = 2,
		SPRewardEvent = 3
	}
}
