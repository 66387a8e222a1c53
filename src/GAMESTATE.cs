/// <summary>
/// Top-level game states from Main to CarPort; the trailing comma after CarPort is allowed.
/// </summary>
public enum GAMESTATE
{
	Main,
	WorldMap,
	ThreeMatch,
	CarPort,
	
}
