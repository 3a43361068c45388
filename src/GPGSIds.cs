/// <summary>
/// Holds the Google Play Games achievement and leaderboard IDs as named constants, so callers use
/// names instead of raw strings. Because they are const, their values are copied into the calling
/// code at compile time, so changing one needs a rebuild of every assembly that uses it.
/// </summary>
public static class GPGSIds
{
    public const string achievement_bang_bang = "YOUR_ACHIEVEMENT_ID_BANG_BANG";
    public const string achievement_wild_theif = "YOUR_ACHIEVEMENT_ID_WILD_THEIF";
    public const string achievement_strom_creator = "YOUR_ACHIEVEMENT_ID_STROM_CREATOR";
    public const string achievement_black_hawk = "YOUR_ACHIEVEMENT_ID_BLACK_HAWK";
    public const string achievement_sorcerer = "YOUR_ACHIEVEMENT_ID_SORCERER";
    public const string achievement_braver_heart = "YOUR_ACHIEVEMENT_ID_BRAVER_HEART";
    public const string achievement_dynamiter_chest = "YOUR_ACHIEVEMENT_ID_DYNAMITER_CHEST";
    public const string achievement_timer_lord = "YOUR_ACHIEVEMENT_ID_TIMER_LORD";
    public const string achievement_reporker = "YOUR_ACHIEVEMENT_ID_REPORKER";
    public const string achievement_cake_cutter = "YOUR_ACHIEVEMENT_ID_CAKE_CUTTER";
    public const string leaderboard_best_score = "YOUR_LEADERBOARD_ID_BEST_SCORE";
}
