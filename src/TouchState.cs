/// <summary>
/// Three touch modes, with Switching as the zero default.
/// </summary>
public enum TouchState
{
	Switching,
    CashItemUse,
    JellyMonDrop
}
