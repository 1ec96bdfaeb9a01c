/// <summary>
/// idle is value zero, so a default SpinState is idle.
/// </summary>
public enum SpinState
{
	idle,
	spinning,
	snapping,
	playingwins,
	dirty,
	stopped,
	waiting,
	finished
}
