/*
 * Relive options 0 to 4, with none as the zero default.
 */
namespace FendeNor.MatchEngine.Amy.GameHandlers
{
	public enum enumReliveType
	{
		none = 0,
		shareType = 1,
		videoType = 2,
		FavorableRelive = 3,
		fullFree = 4
	}
}
