/*
 * Sends promo codes to the game server under the client's uid and opens Google Play leaderboards
 * named in The.config.
 */
using Services;

public static class Integration
{
    public static void SendPromoCode(string code)
    {
        GameServer.SendPromoCode(Auth.GetClientUid(), code);
    }

    public static bool EnabledLeaderboards()
    {
        return The.config.leaderboardsGooglePlayDict.Count > 0;
    }

    /// <summary>
    /// Opens the campaign's leaderboard, when the settings have one.
    /// </summary>
    public static void ShowLeaderboard(Campaign campaign, int index)
    {
        string leaderboard;
        // The lookup key is the campaign's name, such as "Bonus". Without an entry nothing opens.
        if (The.config.leaderboardsGooglePlayDict.TryGetValue(campaign.ToString(), out leaderboard)) Leaderboards.Show(leaderboard);
    }
}
