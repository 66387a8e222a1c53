/// <summary>
/// Four conveyer belt directions, numbered clockwise from Left at zero.
/// </summary>
public enum ConveyerBeltDir
{
	Left, 
	Top,
	Right,
	Bottom
}
