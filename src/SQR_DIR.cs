/// <summary>
/// Directions around a square: NONE at zero, four sides, then four diagonals.
/// </summary>
public enum SQR_DIR
{
	NONE, 
	TOP,
	BOTTOM,
	LEFT,
	RIGHT,
	TOPRIGHT,
	TOPLEFT,
	BOTTOMLEFT,
	BOTTOMRIGHT
}
