/// <summary>
/// Three button colours, numbered zero to two as blue, green, red.
/// </summary>
public enum Button_Type
{
	BLUE	,
	GREEN	,
	RED
}
