/*
 * Negative cell effects numbered 0 to 3, with None as the zero default.
 */
namespace FendeNor.Amy.Core
{
	public enum NegativeEffect
	{
		None = 0,
		Waffle = 1,
		Waffle2 = 2,
		Cinnamon = 3
	}
}
