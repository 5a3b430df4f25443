// NOTE: Generated code. 
public static class GPGSIds {
	/// <summary>
	/// Each value must equal the id registered with the game service for that achievement or
	/// leaderboard; the trailing comments are display names.
	/// </summary>
	public const string achievement_12_energy_balls = "ACHIEVEMENT_ID_PLACEHOLDER_12"; //12 Energy Balls!
	public const string achievement_11_energy_balls = "ACHIEVEMENT_ID_PLACEHOLDER_11"; //11 Energy Balls!
	public const string leaderboard_valentines_day = "LEADERBOARD_ID_PLACEHOLDER_VALENTINES"; //Valentine's Day
	public const string leaderboard_fashion_new_york = "LEADERBOARD_ID_PLACEHOLDER_NEW_YORK"; //Fashion New York
	public const string leaderboard_romantic_tokyo = "LEADERBOARD_ID_PLACEHOLDER_TOKYO"; //Romantic Tokyo
	public const string achievement_13_energy_balls = "ACHIEVEMENT_ID_PLACEHOLDER_13"; //13 Energy Balls!
	public const string leaderboard_merry_christmas = "LEADERBOARD_ID_PLACEHOLDER_CHRISTMAS"; //Merry Christmas
	public const string achievement_10_energy_balls = "ACHIEVEMENT_ID_PLACEHOLDER_10"; //10 Energy Balls!
	public const string achievement_14_energy_balls = "ACHIEVEMENT_ID_PLACEHOLDER_14"; //14 Energy Balls!
	public const string leaderboard_european_town = "LEADERBOARD_ID_PLACEHOLDER_EUROPE"; //European Town
}
