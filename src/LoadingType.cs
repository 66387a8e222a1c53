/// <summary>
/// Two loading indicator styles, Circle at zero and Icon at one.
/// </summary>
public enum LoadingType
{
    Circle,
    Icon,
}
