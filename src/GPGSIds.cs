/// <summary>
/// Holds the string identifiers for 52 achievements and 4 leaderboards as compile-time constants,
/// so the other code can pass a named constant instead of a literal id. The achievement names fall
/// into groups: food truck grades, stars collected, combo counts, stages cleared and clear scores.
/// The leaderboards cover truck grade, star collection, best stage and high score. Because the
/// members are const, their values are copied into any calling assembly when it is compiled, so a
/// changed id only takes effect after the callers are rebuilt. Declaration order is not sorted and
/// carries no meaning.
/// </summary>
public static class GPGSIds
{
	public const string achievement_food_truck_14_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_14_GRADE" ;
	public const string achievement_food_truck_26_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_26_GRADE" ;
	public const string achievement_food_truck_23_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_23_GRADE" ;
	public const string achievement_collect_700_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_700_STARS" ;
	public const string achievement_15_combo = "PLACEHOLDER_ACHIEVEMENT_15_COMBO" ;
	public const string achievement_food_truck_20_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_20_GRADE" ;
	public const string achievement_food_truck_5_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_5_GRADE" ;
	public const string achievement_stage_50_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_50_CLEAR" ;
	public const string achievement_food_truck_29_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_29_GRADE" ;
	public const string achievement_collect_200_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_200_STARS" ;
	public const string achievement_collect_600_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_600_STARS" ;
	public const string achievement_collect_300_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_300_STARS" ;
	public const string achievement_food_truck_16_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_16_GRADE" ;
	public const string achievement_food_truck_13_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_13_GRADE" ;
	public const string achievement_7_combo = "PLACEHOLDER_ACHIEVEMENT_7_COMBO" ;
	public const string achievement_clear_score_50000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_50000" ;
	public const string achievement_food_truck_10_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_10_GRADE" ;
	public const string achievement_clear_score_30000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_30000" ;
	public const string achievement_food_truck_19_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_19_GRADE" ;
	public const string achievement_collect_50_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_50_STARS" ;
	public const string achievement_food_truck_22_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_22_GRADE" ;
	public const string leaderboard_truck_grade = "PLACEHOLDER_LEADERBOARD_TRUCK_GRADE" ;
	public const string achievement_food_truck_28_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_28_GRADE" ;
	public const string achievement_food_truck_25_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_25_GRADE" ;
	public const string achievement_stage_300_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_300_CLEAR" ;
	public const string achievement_stage_250_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_250_CLEAR" ;
	public const string achievement_clear_score_25000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_25000" ;
	public const string achievement_clear_score_15000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_15000" ;
	public const string leaderboard_star_collector = "PLACEHOLDER_LEADERBOARD_STAR_COLLECTOR" ;
	public const string achievement_collect_150_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_150_STARS" ;
	public const string achievement_food_truck_18_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_18_GRADE" ;
	public const string achievement_collect_30_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_30_STARS" ;
	public const string achievement_food_truck_15_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_15_GRADE" ;
	public const string achievement_9_combo = "PLACEHOLDER_ACHIEVEMENT_9_COMBO" ;
	public const string achievement_stage_200_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_200_CLEAR" ;
	public const string achievement_food_truck_12_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_12_GRADE" ;
	public const string achievement_food_truck_24_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_24_GRADE" ;
	public const string achievement_stage_150_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_150_CLEAR" ;
	public const string achievement_food_truck_21_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_21_GRADE" ;
	public const string achievement_collect_400_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_400_STARS" ;
	public const string achievement_collect_100_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_100_STARS" ;
	public const string achievement_stage_20_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_20_CLEAR" ;
	public const string leaderboard_best_stage = "PLACEHOLDER_LEADERBOARD_BEST_STAGE" ;
	public const string achievement_food_truck_27_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_27_GRADE" ;
	public const string achievement_stage_100_clear = "PLACEHOLDER_ACHIEVEMENT_STAGE_100_CLEAR" ;
	public const string achievement_clear_score_20000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_20000" ;
	public const string achievement_food_truck_30_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_30_GRADE" ;
	public const string achievement_food_truck_11_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_11_GRADE" ;
	public const string achievement_5_combo = "PLACEHOLDER_ACHIEVEMENT_5_COMBO" ;
	public const string achievement_clear_score_5000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_5000" ;
	public const string leaderboard_high_score = "PLACEHOLDER_LEADERBOARD_HIGH_SCORE" ;
	public const string achievement_clear_score_10000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_10000" ;
	public const string achievement_12_combo = "PLACEHOLDER_ACHIEVEMENT_12_COMBO" ;
	public const string achievement_collect_500_stars = "PLACEHOLDER_ACHIEVEMENT_COLLECT_500_STARS" ;
	public const string achievement_clear_score_40000 = "PLACEHOLDER_ACHIEVEMENT_CLEAR_SCORE_40000" ;
	public const string achievement_food_truck_17_grade = "PLACEHOLDER_ACHIEVEMENT_FOOD_TRUCK_17_GRADE" ;
};
