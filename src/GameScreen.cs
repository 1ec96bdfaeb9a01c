/// <summary>
/// Lists the four screens; NoInternet is zero, so it is the default value.
/// </summary>
public enum GameScreen { NoInternet, Lobby, Slots, Casino }
