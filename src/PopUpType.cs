/// <summary>
/// Pop-up roles with explicit values: parents is zero and child is one.
/// </summary>
public enum  PopUpType
{
    parents = 0, child =1 
}
