/// <summary>
/// Holds the string identifiers for one leaderboard and two achievements as compile-time constants.
/// </summary>
public static class GPGSIds{
	
	
	public const string leaderboard_ballers                 = "LEADERBOARD_BALLERS_ID_PLACEHOLDER";
    public const string achievement_officially_a_baller    = "ACHIEVEMENT_OFFICIALLY_A_BALLER_ID_PLACEHOLDER"; 
    public const string achievement_rookie                 = "ACHIEVEMENT_ROOKIE_ID_PLACEHOLDER";

}
