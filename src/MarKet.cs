/// <summary>
/// Store markets the build can target, with Google first at zero.
/// </summary>
public enum MarKet
{
	Google,
	OneStore,
	CultureLand,
	Global,
	Cacao,
	Pcmo
}
