/// <summary>
/// Ten mystery settings numbered zero to nine, from Mystery_Basic to Mystery_Last_Test.
/// </summary>
public enum MysterySettingType
{
	Mystery_Basic,
	Mystery_Easy,
	Mystery_Normal,
	Mystery_Hard,
	Mystery_Candy,
	Mystery_Special,
	Mystery_Icecream,
	Mystery_IceCreamCreator,
	Mystery_Bear,
	Mystery_Last_Test
}
