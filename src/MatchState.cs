/// <summary>
/// Match phases from PrepareGame through GameClear and GameFail, numbered zero to five.
/// </summary>
public enum MatchState
{
	PrepareGame,
	Playing,
	Shuffling,	
	
	BonusTime,
	GameClear,
	GameFail
}
