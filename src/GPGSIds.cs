/// <summary>
/// These are const, so their values are compiled into every caller; changing one needs callers
/// rebuilt.
/// </summary>
public static class GPGSIds {
	public const string leaderboard_hunter_cup = "YOUR_LEADERBOARD_ID_HUNTER_CUP";
	public const string achievement_amateur_collector = "YOUR_ACHIEVEMENT_ID_AMATEUR_COLLECTOR";
	public const string achievement_legend_collector = "YOUR_ACHIEVEMENT_ID_LEGEND_COLLECTOR";
	public const string achievement_novice_collector = "YOUR_ACHIEVEMENT_ID_NOVICE_COLLECTOR";
	public const string achievement_professional_collector = "YOUR_ACHIEVEMENT_ID_PROFESSIONAL_COLLECTOR";
	public const string achievement_beginner_collector = "YOUR_ACHIEVEMENT_ID_BEGINNER_COLLECTOR";

}
