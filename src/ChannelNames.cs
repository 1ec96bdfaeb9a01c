/// <summary>
/// String identifiers for the casino, game and push channels.
/// </summary>
public class ChannelNames 
{
	public const string CasinoChannel = "CASINO";
	public const string GameChannel = "GAME";
	public const string PushChannel = "PUSH";
}
