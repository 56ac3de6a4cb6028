/// <summary>
/// Task states implicitly numbered none 0, running 1, complete 2 and undone 3.
/// </summary>
public enum NewPlayerTaskState
{
	none,
	running,
	complete,
	undone
}
