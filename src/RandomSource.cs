public enum RandomSource
{
	RngNativeDotNet,
	RngMersenneTwister,
	RngCryptoServiceProvider
}
