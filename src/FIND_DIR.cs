/// <summary>
/// Search direction filter: ALL at zero, then horizontal only, then vertical only.
/// </summary>
public enum FIND_DIR
{
	ALL, 
	HORIZONTAL,
	VERTICAL
}
