/// <summary>
/// Game variant that the menu and game-over popups set before starting play.
/// </summary>
public enum GameMode
{
	Normal,
	CaveMode,
}
