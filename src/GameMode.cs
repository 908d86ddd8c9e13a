/// <summary>
/// Lists the game's modes; CareerMode is the only one declared.
/// </summary>
public enum GameMode {
	CareerMode
}
