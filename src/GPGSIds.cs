/// <summary>
/// Play Games resource ids.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_global_rankings = "leaderboard_global_rankings";
}
