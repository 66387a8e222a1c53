/// <summary>
/// Three token kinds, Comma, Quote and Value, numbered zero to two.
/// </summary>
public enum TokenType
{
	Comma,
	Quote,
	Value
}
