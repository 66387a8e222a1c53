/// <summary>
/// Two component kinds, Item at zero and Panel at one.
/// </summary>
public enum CompType
{
	Item 	,
	Panel
}
