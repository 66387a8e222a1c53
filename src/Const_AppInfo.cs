/// <summary>
/// Fixes the build's target market at compile time as MarKet.Google.
/// </summary>
public static class Const_AppInfo
{
	public const MarKet APP_MarKet = MarKet.Google;
}
