/// <summary>
/// Four movement directions plus NONE, explicitly numbered 0 through 4.
/// </summary>
public enum BlockDirection
{
    NONE = 0,
    LEFT = 1,
    RIGHT = 2,
    UP = 3,
    DOWN = 4,
};
