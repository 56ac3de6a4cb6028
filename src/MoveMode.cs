/// <summary>
/// Three move modes, implicitly numbered BottomRight 0, Package 1 and Bottom 2.
/// </summary>
public enum MoveMode
{
	BottomRight,
	Package,
	Bottom
}
