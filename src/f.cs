public enum RandomSource
{
	RngNativeDotNet,
	RngMersenneTwister,
	RngCryptoServiceProvider
}

/// <summary>
/// ready is value zero, so a default SpinState is ready.
/// </summary>
public enum SpinState
{
	ready,
	spinning,
	snapping,
	playingwins,
	dirty
}
