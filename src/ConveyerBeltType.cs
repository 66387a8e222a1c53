/// <summary>
/// Three conveyer belt positions, Start, Mid and End, numbered zero to two.
/// </summary>
public enum ConveyerBeltType
{
	Start,
	Mid,
	End
}
