/// <summary>
/// Four line kinds, two axis lines and two crosses, numbered zero to three.
/// </summary>
public enum LineType
{
	LineX,
	LineY,
	CrossLT,
	CrossRT
}
