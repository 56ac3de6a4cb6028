/*
 * Blend modes 0 to 3, with normal as the zero default.
 */
namespace Spine
{
	public enum BlendMode
	{
		normal,
		additive,
		multiply,
		screen
	}
}
