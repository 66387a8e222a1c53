/// <summary>
/// Failure reasons, with None as the zero default and three specific causes after it.
/// </summary>
public enum FailType
{
	None,
	Limit_Move,
	TimeBombOver,
	ShufflingOver
}
